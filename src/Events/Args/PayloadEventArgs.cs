/*
 * Event arguments that carry a read-only payload fixed at construction, either as an object or as
 * a typed value.
 */
using System;

namespace WPFCommon.Events.Args;
public class PayloadEventArgs : EventArgs
{
    public PayloadEventArgs(object payload)
    {
        Payload = payload;
    }

    public object Payload { get; }
}

public class PayloadEventArgs<T> : EventArgs
{
    public PayloadEventArgs(T payload)
    {
        Payload = payload;
    }

    public T Payload { get; }
}
