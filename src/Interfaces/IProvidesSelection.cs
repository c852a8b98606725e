using System.Collections;
using System.Collections.Generic;

namespace WPFCommon.Interfaces;

/// <summary>
/// Provides a <see cref="GetSelectedItems"/> method
/// to query the current selection in this view.
/// </summary>
public interface IProvidesSelection
{
    /// <summary>
    /// Gets the currently selected items.
    /// </summary>
    /// <returns>
    /// Returns a <see cref="IEnumerable{Object}"/>
    /// with the current selection; in case no item
    /// is selected, the collection is empty.
    /// </returns>
    IEnumerable GetSelectedItems();
}
