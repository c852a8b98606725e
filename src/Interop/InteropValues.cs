namespace WPFCommon.Interop;

internal static class InteropValues
{
    /// <summary>
    /// Offsets for GetWindowLong and SetWindowLong.
    /// </summary>
    internal static class GWL
    {
        internal const int STYLE = -16;
    }
}
