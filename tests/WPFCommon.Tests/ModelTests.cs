using WPFCommon.Models;

namespace WPFCommon.Tests;

public class ModelTests
{
    [Fact]
    public void DiagnosticsSnapshotTakesTheParameterValues()
    {
        var start = new DateTime(2026, 1, 2, 3, 4, 5);
        var parameter = new CreateAppDiagnosticsParameter(1234, true, "App", "SelfContained", new VersionStruct(1, 2, 3, 4), "App 1.2.3", "hvm", start);

        var model = AppDiagnosticsModel.Create(parameter);

        Assert.Equal("App", model.AppName);
        Assert.Equal("SelfContained", model.PublishMode);
        Assert.Equal(new VersionStruct(1, 2, 3, 4), model.Version);
        Assert.Equal("App 1.2.3", model.FullProductString);
        Assert.Equal("hvm", model.HVM);
        Assert.Equal(start, model.AppStartTime);
        Assert.Equal(1234, model.StopWatchElapsedMilliseconds);
        Assert.Equal(Environment.ProcessId, model.ProcessId);
        Assert.Empty(model.AdditionalInfo);
    }
}
