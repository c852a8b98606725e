/*
 * Holds a list of async handlers behind += and -= operators. Using += on a null field creates the
 * instance. InvokeAsync awaits each handler in turn on a copy taken under the lock, so handlers
 * can subscribe or unsubscribe while an invocation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WPFCommon.Events
{
    public class AsyncEvent<TEventArgs> where TEventArgs : EventArgs
    {
        private readonly List<Func<object, TEventArgs, Task>> invocationList;

        private readonly object locker;

        /// <summary>
        /// This constructor is private, so instances come only from operator +.
        /// </summary>
        private AsyncEvent()
        {
            invocationList = new List<Func<object, TEventArgs, Task>>();
            locker = new object();
        }


        public static AsyncEvent<TEventArgs> operator +(AsyncEvent<TEventArgs> e, Func<object, TEventArgs, Task> callback)
        {
            if (callback is null)
                throw new System.NullReferenceException("callback is null");

            if (e is null)
                e = new AsyncEvent<TEventArgs>();

            lock (e.locker)
                e.invocationList.Add(callback);

            return e;
        }

        public static AsyncEvent<TEventArgs> operator -(AsyncEvent<TEventArgs> e, Func<object, TEventArgs, Task> callback)
        {
            if (callback is null)
                throw new System.NullReferenceException("callback is null");

            // Removing from a null event returns null.
            if (e is null)
                return null;

            lock (e.locker)
                e.invocationList.Remove(callback);

            return e;
        }

        public async Task InvokeAsync(object sender, TEventArgs eventArgs)
        {
            List<Func<object, TEventArgs, Task>> tempInvocationList;
            lock (locker)
            {
                // This snapshot lets the list change during the awaits without affecting the
                // current invocation.
                tempInvocationList = invocationList.ToList();
            }
            foreach (Func<object, TEventArgs, Task> callback in tempInvocationList)
            {
                // Handlers run one after another. An exception from one handler stops the rest and
                // propagates to the caller.
                await callback(sender, eventArgs);
            }
        }


    }
}
