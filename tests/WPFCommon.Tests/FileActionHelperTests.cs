/*
 * Checks the FileActionHelper extensions that show a path in Explorer or open it with the default
 * program. A path that does not exist yields false and goes to OnException. An existing file or
 * folder yields true and is passed to an external command, whose arguments the log records.
 */
using WPFCommon.Helpers;

namespace WPFCommon.Tests;

/// <summary>
/// Runs with stubs/ first on PATH (see README): the stand-ins there append what they are given
/// to the file named by STUB_LOG.
/// </summary>
public sealed class FileActionHelperTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temporary folder, which Dispose deletes with its contents.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private readonly string log;

    public FileActionHelperTests()
    {
        log = Path.Combine(folder, "stub.log");
        Environment.SetEnvironmentVariable("STUB_LOG", log);
    }

    public void Dispose()
    {
        // OnException is static, so it is reset here; otherwise one test's handler would catch
        // another test's errors.
        FileActionHelper.OnException = null!;
        Directory.Delete(folder, true);
    }

    [Fact]
    public void MissingPathGivesFalseAndPassesTheError()
    {
        var errors = new List<Exception>();
        FileActionHelper.OnException = errors.Add;
        string missing = Path.Combine(folder, "missing.txt");

        Assert.False(missing.ShowInExplorerWithMessage());
        Assert.False(missing.OpenPathInSystemDefaultWithMessage());

        Assert.Equal(2, errors.Count);
        // Each message ends with the path, and the absent log file shows that nothing was
        // launched.
        Assert.All(errors, e => Assert.EndsWith(missing, e.Message));
        Assert.False(File.Exists(log));
    }

    [Fact]
    public void ExistingFileOrFolderIsHandedOn()
    {
        string file = Path.Combine(folder, "a.txt");
        File.WriteAllText(file, "text");

        Assert.True(file.ShowInExplorerWithMessage());
        Assert.True(folder.ShowInExplorerWithMessage());
        Assert.True(file.OpenPathInSystemDefaultWithMessage());
        Assert.True(folder.OpenPathInSystemDefaultWithMessage());

        // Launches are not awaited, so the test polls until four lines exist; sorting with Order
        // removes any dependence on which launch logs first.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 4, 10000));
        Assert.Equal(
            [$"explorer.exe /select,{folder}", $"explorer.exe /select,{file}", $"xdg-open {folder}", $"xdg-open {file}"],
            File.ReadAllLines(log).Order());
    }
}
