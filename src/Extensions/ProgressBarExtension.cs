/*
 * Lets a nullable number drive a progress display from XAML or a binding. A value makes the
 * control determinate at that value, while null switches it to indeterminate mode with the value
 * reset to 0. A WPF ProgressBar is handled first and anything implementing IProgressControl
 * second, through the same two properties; other elements only store the value.
 */
using System.Windows;
using System.Windows.Controls;

using WPFCommon.Interfaces;

namespace WPFCommon.Extensions;

/// <summary>
///     ProgressBar 拡張クラス
/// </summary>
public static class ProgressBarExtension
{
    /// <summary>
    ///     Progress 拡張プロパティ
    /// </summary>
    public static readonly DependencyProperty ProgressProperty =
        DependencyProperty.RegisterAttached(
            "Progress",
            typeof(double?),
            typeof(ProgressBarExtension),
            new PropertyMetadata(
                null,
                OnProgressChanged
            )
        );

    /// <summary>
    ///     Progress 取得メソッド
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static double? GetProgress(DependencyObject obj) => ( double? )obj.GetValue(ProgressProperty);

    /// <summary>
    ///     Progress 設定メソッド
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetProgress(DependencyObject obj, double? value) => obj.SetValue(ProgressProperty, value);

    /// <summary>
    /// Example: Progress = 42.5 gives Value 42.5 and IsIndeterminate false, and Progress = null
    /// gives Value 0 and IsIndeterminate true.
    /// </summary>
    private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is ProgressBar bar ) {
            if( e.NewValue is double value ) {
                bar.Value             = value;
                bar.IsIndeterminate   = false;
            } else {
                bar.Value           = 0;
                bar.IsIndeterminate = true;
            }

            // Returning here means a ProgressBar that also implements IProgressControl is updated
            // only once.
            return;
        }

        if( d is IProgressControl c ) {
            if( e.NewValue is double value ) {
                c.Value             = value;
                c.IsIndeterminate   = false;
            } else {
                c.Value           = 0;
                c.IsIndeterminate = true;
            }
        }
    }
}
