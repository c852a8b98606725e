using System.Diagnostics;

namespace WPFCommon.Helpers;

public static class FileHelper
{
    /// <summary>
    /// Opens Explorer with the path selected. Returns the exception met, or null on success.
    /// </summary>
    public static Exception? ShowInExplorer(string path) => Start(new ProcessStartInfo("explorer.exe", $"/select,\"{path}\""));

    /// <summary>
    /// Opens the path with the program the system associates with it. Returns the exception met,
    /// or null on success.
    /// </summary>
    public static Exception? OpenPathInSystemDefault(string path) => Start(new ProcessStartInfo(path) { UseShellExecute = true });

    private static Exception? Start(ProcessStartInfo startInfo)
    {
        try
        {
            Process.Start(startInfo)?.Dispose();
            return null;
        }
        catch (Exception ex)
        {
            return ex;
        }
    }
}
