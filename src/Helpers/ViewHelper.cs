using System.Windows;
using System.Windows.Media;

namespace WPFCommon.Helpers;

public static class ViewHelper
{
    /// <summary>
    /// Walks up the visual parents of child and returns the nearest one of type T, or null when
    /// there is none.
    /// </summary>
    public static T? FindVisualParent<T>(DependencyObject child) where T : DependencyObject
    {
        DependencyObject? parent = VisualTreeHelper.GetParent(child);
        while (parent is not null && parent is not T)
        {
            parent = VisualTreeHelper.GetParent(parent);
        }

        return parent as T;
    }
}
