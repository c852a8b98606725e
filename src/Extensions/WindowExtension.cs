/*
 * Adds window behaviour. The EscClose attached property makes Escape close a window. Other helpers
 * clear the minimize and maximize style bits through Win32 window styles, or bring a window back
 * to the front.
 */
using System.Windows;
using System.Windows.Input;
using WPFCommon.Interop;
using static WPFCommon.Interop.InteropValues;
using WindowInteropHelper = System.Windows.Interop.WindowInteropHelper;

namespace WPFCommon.Extensions;

public static class WindowExtension
{
    public static readonly DependencyProperty EscCloseProperty =
        DependencyProperty.RegisterAttached("EscClose", typeof(bool), typeof(WindowExtension), new PropertyMetadata(false, OnEscCloseChanged));

    public static bool GetEscClose(DependencyObject obj) => (bool)obj.GetValue(EscCloseProperty);

    public static void SetEscClose(DependencyObject obj, bool value) => obj.SetValue(EscCloseProperty, value);

    /// <summary>
    /// Only a change to true on a Window acts. Setting false later removes nothing, and each change
    /// to true adds another binding pair.
    /// </summary>
    private static void OnEscCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var isClosing = e.NewValue is bool newValue && newValue;
        if (d is Window window)
        {
            if (isClosing)
                RegisterInputCommands(window);
        }
    }

    private static void RegisterInputCommands(Window window)
    {
        // A fresh command per window ties the Escape gesture to closing this particular window.
        var command = new RoutedCommand();
        window.CommandBindings.Add(new CommandBinding(command, (s, e) => { window.Close(); }));
        window.InputBindings.Add(new InputBinding(command, new KeyGesture(Key.Escape)));
    }

    /// <summary>
    /// These are the Win32 window style bits for the maximize and minimize caption buttons.
    /// </summary>
    public const int WS_MAXIMIZEBOX = 0x00010000;
    public const int WS_MINIMIZEBOX = 0x00020000;

    public static void HideMinimizeAndMaximizeButtons(this Window window)
    {
        // Handle is zero until the window's native source exists, so call this once the window has
        // been created, for example after SourceInitialized.
        var hwnd = new WindowInteropHelper(window).Handle;
        var currentStyle = InteropMethods.GetWindowLong(hwnd, GWL.STYLE);

        // Clears both bits in a single style write while keeping the other style bits.
        InteropMethods.SetWindowLong(hwnd, GWL.STYLE, (currentStyle & ~WS_MAXIMIZEBOX) & ~WS_MINIMIZEBOX);
    }
    public static void HideMinimizeButton(this Window window)
    {
        var hwnd = new WindowInteropHelper(window).Handle;
        var currentStyle = InteropMethods.GetWindowLong(hwnd, GWL.STYLE);

        InteropMethods.SetWindowLong(hwnd, GWL.STYLE, currentStyle & ~WS_MINIMIZEBOX);
    }
    public static void ShowAndActivate(this Window window)
    {
        // A minimized window is restored first so that Show and Activate bring it back on screen.
        if (window.WindowState is WindowState.Minimized)
        {
            SystemCommands.RestoreWindow(window);
        }
        window.Show();
        window.Activate();
        window.Focus();
        window.BringIntoView();
    }
}
