/*
 * Wraps a plain event with a Raise method for three handler shapes: sender and arguments,
 * arguments only, or none. Raise does nothing when there are no subscribers.
 */
using System;

namespace WPFCommon.Events
{
    // TypedEvent helpers necessary to support multiple signatures and senders
    public class TypedEvent<TSender, TArgs>
    {
        public event TypedEventHandler<TSender, TArgs> Event;
        public void Raise(TSender sender, TArgs args) => Event?.Invoke(sender, args);
    }

    public class TypedEvent<TArgs>
    {
        public event Action<TArgs> Event;
        public void Raise(TArgs args) => Event?.Invoke(args);
    }

    public class TypedEvent
    {
        public event Action Event;
        public void Raise() => Event?.Invoke();
    }
}
