/*
 * Runs an action on a dispatcher's thread. It calls the action directly when already on that
 * thread and marshals it synchronously otherwise, and a shortcut overload targets the
 * application's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace WPFCommon.Helpers
{
    public static class DispatcherHelper
    {
        /// <summary>
        /// 在指定的调度器上执行操作，支持跨线程调用
        /// </summary>
        /// <param name="dispatcher">目标调度器</param>
        /// <param name="action">要执行的操作</param>
        /// <exception cref="ArgumentNullException">参数为null时抛出</exception>
        public static void RunInDispatcher(Dispatcher dispatcher, Action action)
        {
            if (dispatcher is null)
            {
                throw new ArgumentNullException(nameof(dispatcher));
            }
            if (action is null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // CheckAccess is true only on the thread that owns the dispatcher.
            if (!dispatcher.CheckAccess())
            {
                // Invoke blocks the caller until the action finishes on the target thread, and
                // exceptions from the action surface here.
                dispatcher.Invoke(action); // 切换到目标线程执行
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 全局应用程序的默认UI调度器（通常为主线程）
        /// </summary>
        public static Dispatcher AppDispatcher => Application.Current.Dispatcher;

        /// <summary>
        /// 在默认UI调度器中执行操作（简化方法）
        /// </summary>
        public static void RunInDispatcher(Action action) => RunInDispatcher(AppDispatcher, action);
    }
}
