/*
 * Bundles the caller's inputs for AppDiagnosticsModel.Create, which deconstructs them in this
 * positional order.
 */
namespace WPFCommon.Models;
public record CreateAppDiagnosticsParameter(
    long StopWatchElapsedMilliseconds,
    bool IncludeUserName,
    string AppName,
    string PublishMode,
    VersionStruct Version,
    string FullProductString,
    string HVM,
    DateTime AppStartTime,
    Dictionary<string, string>? AddtionalInfo = null
);
