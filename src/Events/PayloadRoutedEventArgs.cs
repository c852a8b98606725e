/*
 * Routed event arguments that carry a read-only payload, either as an object or as a typed value,
 * fixed when the event is raised.
 */
using System.Windows;

namespace WPFCommon.Events
{
    public class PayloadRoutedEventArgs : RoutedEventArgs
    {
        public PayloadRoutedEventArgs(RoutedEvent routedEvent, object source, object payload)
    : base(routedEvent, source)
        {
            Payload = payload;
        }

        public object Payload { get; }
    }

    public class PayloadRoutedEventArgs<T> : RoutedEventArgs
    {
        public PayloadRoutedEventArgs(RoutedEvent routedEvent, object source, T payload)
    : base(routedEvent, source)
        {
            Payload = payload;
        }

        public T Payload { get; }
    }
}
