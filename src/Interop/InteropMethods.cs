/*
 * Imports the user32 GetWindowLong and SetWindowLong functions, which read and replace a 32-bit
 * window value at an index.
 */
using System.Runtime.InteropServices;

namespace WPFCommon.Interop;

internal static class InteropMethods
{
    [DllImport("user32.dll")]
    internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
}
