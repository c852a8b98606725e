/*
 * Contract that returns a WPF Size for a given item object.
 */
using System.Windows;

namespace WPFCommon.Virtualization;

public interface IItemSizeProvider
{
    Size GetSizeForItem(object item);
}
