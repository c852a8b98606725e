using System.Windows.Input;

namespace WPFCommon.Commands;

/// <summary>
/// Commonly used commands in this project.
/// </summary>
public static class WpfCommands
{
    /// <summary>
    /// Initiate a new search
    /// </summary>
    public static RoutedCommand Search { get; } = new RoutedCommand("Search", typeof(WpfCommands));

    /// <summary>
    /// Clears the current content
    /// </summary>
    public static RoutedCommand Clear { get; } = new RoutedCommand("Clear", typeof(WpfCommands));

    /// <summary>
    /// Previous page or row
    /// </summary>
    public static RoutedCommand Previous { get; } = new RoutedCommand("Previous", typeof(WpfCommands));

    /// <summary>
    /// Next page or row
    /// </summary>
    public static RoutedCommand Next { get; } = new RoutedCommand("Next", typeof(WpfCommands));

    /// <summary>
    /// First page or row
    /// </summary>
    public static RoutedCommand First { get; } = new RoutedCommand("First", typeof(WpfCommands));

    /// <summary>
    /// Last page or row
    /// </summary>
    public static RoutedCommand Last { get; } = new RoutedCommand("Last", typeof(WpfCommands));

    /// <summary>
    /// Refresh the data source.
    /// </summary>
    public static RoutedCommand Refresh { get; } = new RoutedCommand("Refresh", typeof(WpfCommands));

    /// <summary>
    /// Add something
    /// </summary>
    public static RoutedCommand Add { get; } = new RoutedCommand("Add", typeof(WpfCommands));

    /// <summary>
    /// Edit something
    /// </summary>
    public static RoutedCommand Edit { get; } = new RoutedCommand("Edit", typeof(WpfCommands));

    /// <summary>
    /// Delete something
    /// </summary>
    public static RoutedCommand Delete { get; } = new RoutedCommand("Delete", typeof(WpfCommands));

    /// <summary>
    /// Submit something
    /// </summary>
    public static RoutedCommand Submit { get; } = new RoutedCommand("Submit", typeof(WpfCommands));

    /// <summary>
    /// Cancel something
    /// </summary>
    public static RoutedCommand Cancel { get; } = new RoutedCommand("Cancel", typeof(WpfCommands));

    /// <summary>
    /// Routed commands carry no behavior of their own; each window or control must add a
    /// CommandBinding to handle them.
    /// </summary>
    public static RoutedCommand ZoomIn { get; } = new RoutedCommand(nameof(ZoomIn), typeof(WpfCommands));
    public static RoutedCommand ZoomOut { get; } = new RoutedCommand(nameof(ZoomOut), typeof(WpfCommands));
    public static RoutedCommand ToggleSidebar { get; } = new RoutedCommand(nameof(ToggleSidebar), typeof(WpfCommands));
    /// <summary>
    /// Settings
    /// </summary>
    public static RoutedCommand Settings { get; } = new RoutedCommand(nameof(Settings), typeof(WpfCommands));
    /// <summary>
    /// The owner type and name identify each command; these are shared single instances.
    /// </summary>
    public static RoutedCommand Export { get; } = new RoutedCommand(nameof(Export), typeof(WpfCommands));
    public static RoutedCommand Import { get; } = new RoutedCommand(nameof(Import), typeof(WpfCommands));
}
