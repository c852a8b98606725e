/*
 * While the flag is on, every DataContext change on the element that brings in a ViewModelBase
 * calls that view model's AssignView with the element.
 */
using System.Windows;

using WPFCommon.ViewModels;

namespace WPFCommon.Extensions;

public class ViewModelExtension
{
    public static readonly DependencyProperty AutoAssignViewModelProperty =
        DependencyProperty.RegisterAttached(
            "AutoAssignViewModel",
            typeof(bool),
            typeof(ViewModelExtension),
            new PropertyMetadata(
                false,
                AutoAssignViewModelChanged
            )
        );


    public static bool GetAutoAssignViewModel(DependencyObject obj) => ( bool )obj.GetValue(AutoAssignViewModelProperty);

    public static void SetAutoAssignViewModel(DependencyObject obj, bool value) => obj.SetValue(AutoAssignViewModelProperty, value);

    private static void AutoAssignViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is FrameworkElement fe ) {
            if( e.NewValue is bool value && value ) {
                fe.DataContextChanged += Fe_DataContextChanged;
            } else {
                fe.DataContextChanged -= Fe_DataContextChanged;
            }
        }
    }

    /// <summary>
    /// Other DataContext values are ignored, and the previous view model is not told anything. A
    /// DataContext already present when the flag turns on gets no call until the DataContext
    /// changes.
    /// </summary>
    private static void Fe_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if( sender is FrameworkElement fe ) {
            ( e.NewValue as ViewModelBase )?.AssignView(fe);
        }
    }
}
