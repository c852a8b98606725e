/*
 * Cancelable event arguments that carry a payload, either typed and settable or as an object set
 * by the constructor.
 */
using System.ComponentModel;

namespace WPFCommon.Events.Args;
public class PayloadCancelEventArgs<T> : CancelEventArgs
{
    public T Payload { get; set; }
}
public class PayloadCancelEventArgs : PayloadCancelEventArgs<object>
{
    public PayloadCancelEventArgs(object payload)
    {
        Payload = payload;
    }
}
