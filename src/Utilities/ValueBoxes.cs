using System.Windows;
using System.Windows.Controls.Primitives;

namespace WPFCommon.Utilities;

/// <summary>
/// Boxed values shared by dependency property defaults, so each is boxed once.
/// </summary>
internal static class ValueBoxes
{
    internal static readonly object PlacementBottomBox = PlacementMode.Bottom;
    internal static readonly object Double0Box = 0.0;
    internal static readonly object DoubleNaNBox = double.NaN;
    internal static readonly object HorizontalAlignmentLeftBox = HorizontalAlignment.Left;
    internal static readonly object VerticalAlignmentTopBox = VerticalAlignment.Top;
}
