/*
 * Shortens tooltip delays for one element. While FastToolTip is true, FastToolTipDelay (default
 * 100 milliseconds) is written to both the initial and the between-show delays of ToolTipService.
 * Either property may be set first, because each change callback applies the delay once both
 * conditions hold.
 */
using System.Windows;
using System.Windows.Controls;

namespace WPFCommon.Extensions;

public static class ToolTipExtension
{
    public static readonly DependencyProperty FastToolTipDelayProperty =
        DependencyProperty.RegisterAttached(
            "FastToolTipDelay",
            typeof(int),
            typeof(ToolTipExtension),
            new PropertyMetadata(
                100,
                OnFastToolTipDelayChanged
            )
        );

    public static readonly DependencyProperty FastToolTipProperty =
        DependencyProperty.RegisterAttached(
            "FastToolTip",
            typeof(bool),
            typeof(ToolTipExtension),
            new PropertyMetadata(
                false,
                OnFastToolTipChanged
            )
        );


    public static int GetFastToolTipDelay(DependencyObject obj) => ( int )obj.GetValue(FastToolTipDelayProperty);

    public static void SetFastToolTipDelay(DependencyObject obj, int value) => obj.SetValue(FastToolTipDelayProperty, value);

    private static void OnFastToolTipDelayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // On an element without the flag, a delay change is only stored and is applied when the
        // flag turns on.
        if( GetFastToolTip(d) ) {
            if( e.NewValue is int delay ) {
                ToolTipService.SetBetweenShowDelay(d, delay);
                ToolTipService.SetInitialShowDelay(d, delay);
            }
        }
    }

    public static bool GetFastToolTip(DependencyObject obj) => ( bool )obj.GetValue(FastToolTipProperty);

    public static void SetFastToolTip(DependencyObject obj, bool value) => obj.SetValue(FastToolTipProperty, value);

    private static void OnFastToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Example: FastToolTipDelay 50 followed by FastToolTip true sets both delays to 50.
        // Turning the flag off writes nothing, so delays already applied stay on the element.
        if( e.NewValue is bool value && value ) {
            var delay = GetFastToolTipDelay(d);

            ToolTipService.SetBetweenShowDelay(d, delay);
            ToolTipService.SetInitialShowDelay(d, delay);
        }
    }
}
