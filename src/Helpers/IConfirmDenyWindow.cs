using System.Windows;

namespace WPFCommon.Helpers;
/// <summary>
/// Window that records whether the user confirmed or denied.
/// </summary>
public interface IConfirmDenyWindow
{
    /// <summary>
    /// Gets the current window
    /// </summary>
    Window Self { get; }

    /// <summary>
    /// True when the user confirmed, false when the user denied.
    /// </summary>
    bool Confirm { get; set; }
}
