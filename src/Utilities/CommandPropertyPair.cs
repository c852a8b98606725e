/*
 * Bundles three WPF dependency properties: command, parameter and direct parameter.
 */
using System.Windows;

namespace WPFCommon.Utilities;

public record CommandPropertyPair(
    DependencyProperty CommandProperty,
    DependencyProperty ParameterProperty,
    DependencyProperty DirectParameterProperty
);
