using System.Diagnostics;

namespace WPFCommon.Helpers;

public static class FileHelper
{
    /// <summary>
    /// Opens Explorer with the path selected. Returns the exception met, or null on success.
    /// </summary>
    public static Exception? ShowInExplorer(string path)
    {
        try
        {
            Process.Start("explorer.exe", $"/select,\"{path}\"")?.Dispose();
            return null;
        }
        catch (Exception ex)
        {
            return ex;
        }
    }

    /// <summary>
    /// Opens the path with the program the system associates with it. Returns the exception met,
    /// or null on success.
    /// </summary>
    public static Exception? OpenPathInSystemDefault(string path)
    {
        try
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true })?.Dispose();
            return null;
        }
        catch (Exception ex)
        {
            return ex;
        }
    }
}
