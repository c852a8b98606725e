/*
 * Binds an ICommand to a routed event on any UIElement through three attached properties
 * registered under the given owner type: the command (the given name), its parameter (name +
 * "Parameter") and a flag (name + "DirectParameter"). Setting the command installs a handler for
 * the event that reads the parameter and flag from the sender and runs the command. Handlers are
 * tracked per element in a private attached dictionary, so replacing or clearing the command first
 * removes the previous handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFCommon.Models;

namespace WPFCommon.Utilities
{
    internal class AttachedCommandRegister(Type ownerType)
    {
        private Type ownerType = ownerType;
        /// <summary>
        /// Keyed by routed event, so two command properties registered for the same event share one
        /// slot, and setting one replaces the other's handler on that element.
        /// </summary>
        private static readonly DependencyProperty HandlerStoreProperty =
            DependencyProperty.RegisterAttached(
            "HandlerStore",
            typeof(Dictionary<RoutedEvent, RoutedEventHandler>),
            typeof(AttachedCommandRegister),
            new PropertyMetadata(null));
        public CommandPropertyPair RegisterCommandProperty(string name, RoutedEvent routedEvent)
        {
            DependencyProperty parameterProperty = DependencyProperty.RegisterAttached(
                name + "Parameter",
                typeof(object),
                ownerType,
                new PropertyMetadata(null));
            DependencyProperty directParameterProperty = DependencyProperty.RegisterAttached(
                name + "DirectParameter",
                typeof(bool),
                ownerType,
                new PropertyMetadata(ControlConfig.DefaultDirectParameter));
            DependencyProperty commandProperty = DependencyProperty.RegisterAttached(
                name,
                typeof(ICommand),
                ownerType,
                new PropertyMetadata(null, (d, e) =>
                {
                    // Setting the command on an element that is not a UIElement does nothing.
                    if (d is not UIElement element) return;
                    if (element.GetValue(HandlerStoreProperty) is not Dictionary<RoutedEvent, RoutedEventHandler> handlers)
                    {
                        handlers = [];
                        element.SetValue(HandlerStoreProperty, handlers);
                    }
                    if (handlers.TryGetValue(routedEvent, out RoutedEventHandler? oldHandler))
                    {
                        element.RemoveHandler(routedEvent, oldHandler);
                        _ = handlers.Remove(routedEvent);
                    }
                    if (e.NewValue is ICommand command)
                    {
                        RoutedEventHandler eventHandler = (sender, args) =>
                        {
                            DependencyObject source = (DependencyObject)sender;
                            var parameter = source.GetValue(parameterProperty);
                            // When the flag is true the command gets the raw parameter; otherwise
                            // it gets a CommandEventArgs wrapping sender, event args and that
                            // parameter.
                            var finalParam = (bool)source.GetValue(directParameterProperty)
                                ? parameter
                                : new CommandEventArgs(sender, args, parameter);
                            if (command.CanExecute(finalParam)) command.Execute(finalParam);
                        };
                        handlers[routedEvent] = eventHandler;
                        element.AddHandler(routedEvent, eventHandler);
                    }
                }));
            return new CommandPropertyPair(commandProperty, parameterProperty, directParameterProperty);
        }
    }
}
