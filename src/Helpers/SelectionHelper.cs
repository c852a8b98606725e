/*
 * Returns the selected items of an ItemsControl as a non-generic sequence, choosing how to read
 * them from the control's runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using WPFCommon.Interfaces;
using Of = WPFCommon.Helpers.EnumerableHelper;

namespace WPFCommon.Helpers;

public static class SelectionHelper
{
    public static IEnumerable GetSelectedItems(this ItemsControl itemsControl)
    {
        // The checks run from most to least specific. ListBox is itself a Selector, so testing it
        // after the Selector fallback would lose its multi-selection.
        if (itemsControl is IProvidesSelection provides)
            return provides.GetSelectedItems();
        if (itemsControl is System.Windows.Controls.Primitives.MultiSelector multi)
            return multi.SelectedItems;
        if (itemsControl is ListBox lb)
        {
            if (lb.SelectionMode == SelectionMode.Single)
                return Of.EnumerableOf(lb.SelectedItem);
            return lb.SelectedItems;
        }
        if (itemsControl is TreeView tree) return Of.EnumerableOf(tree.SelectedItem);
        if (itemsControl is System.Windows.Controls.Primitives.Selector rest) return Of.EnumerableOf(rest.SelectedItem);
        // Controls with no recognised selection yield an empty sequence rather than null.
        return Enumerable.Empty<object>();
    }

}
