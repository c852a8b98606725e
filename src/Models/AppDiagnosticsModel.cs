/*
 * Captures a one-time snapshot of application, runtime, operating system, process, memory and
 * environment details in an immutable object. Create takes the identity and timing values the
 * caller supplies in a CreateAppDiagnosticsParameter. It fills the rest by querying Environment,
 * RuntimeInformation, GC, the current Process and the network stack at the moment of the call. All
 * properties are init-only, so a snapshot is never refreshed, and Create must be called again to
 * get new values.
 */
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Runtime;
using System.Runtime.InteropServices;
using WPFCommon.Helpers;

namespace WPFCommon.Models;
public class AppDiagnosticsModel {
    public Dictionary<string, string> AdditionalInfo { get; init; } = [];
    public string AppName                  { get; init; }
    public VersionStruct Version           { get; init; }
    public string PublishMode              { get; init; }
    public string FullProductString        { get; init; }
    public string HVM                      { get; init; }
    public DateTime AppStartTime           { get; init; }
    public DateTime RecordTime             { get; init; }
    /// <summary>
    /// Holds Environment.TickCount64, the milliseconds since the system started, not since
    /// AppStartTime.
    /// </summary>
    public long ElapsedMilliseconds        { get; init; }
    /// <summary>
    /// Caller-measured value, passed through from the parameter unchanged.
    /// </summary>
    public long StopWatchElapsedMilliseconds { get; init; }
    public string SystemDescription                               { get; init; }
    public OperatingSystem OperatingSystem                        { get; init; }
    public string DotNetFramework                                 { get; init; }
    public bool Is64BitOperatingSystem                            { get; init; }
    public string OSArchitecture                                  { get; init; }
    public int ProcessorCount                                     { get; init; }
    public int ProcessId                                          { get; init; }
    public bool Is64BitProcess                                    { get; init; }
    public string ProcessArchitecture                             { get; init; }
    public int ThreadCount                                        { get; init; }
    public int HandleCount                                        { get; init; }
    public TimeSpan CpuTime                                       { get; init; }
    /// <summary>
    /// Environment.TickCount is a 32-bit value that wraps to negative after about 24.9 days of
    /// system uptime, unlike ElapsedMilliseconds.
    /// </summary>
    public long TickCount                                         { get; init; }
    public long WorkingSet                                        { get; init; }
    public long GCMemoryAllocated                                 { get; init; }
    public long GCHeapSize                                        { get; init; }
    public long GCFragmentedBytes                                 { get; init; }
    public bool IsServerGC                                        { get; init; }
    public bool IsHardwareAccelerated                             { get; init; }
    public string MachineName                                     { get; init; }
    /// <summary>
    /// Empty string, not null, when the caller opts out of including the user name.
    /// </summary>
    public string UserName                                        { get; init; }
    public bool IsAdmin                                           { get; init; }
    public string CurrentDirectory                                { get; init; }
    public string[] CommandLineArgs                               { get; init; }
    public string[] LoadedAssemblies                              { get; init; }
    public bool NetworkAvailable                                  { get; init; }

    public static AppDiagnosticsModel Create(CreateAppDiagnosticsParameter parameter) {
        // The deconstruction is positional, so the variable order must match the record's
        // parameter order; swapping two string positions would silently swap their values.
        var (stopWatchElapsedMilliseconds, includeUserName, appName, publishMode, version, fullProductString, hvm, appStartTime, addtionalInfo) = parameter;
        // The process object is disposed when Create returns, and every value read from it is a
        // plain value stored in the result before then.
        using var p = Process.GetCurrentProcess();
        var gcMemoryInfo = GC.GetGCMemoryInfo();

        // Dynamic assemblies are skipped because they have no file location. The query is lazy and
        // runs once, when ToArray is called in the initializer below. Each entry is the name, a
        // v-prefixed version, then the location, separated by commas.
        var strList = AppDomain.CurrentDomain.GetAssemblies()
                          .Where(a => !a.IsDynamic)
                          .Select(a => $"{a.GetName().Name}, v{a.GetName().Version}, {a.Location}");

        var result = new AppDiagnosticsModel() {
            AdditionalInfo       = addtionalInfo ?? [],
            AppName              = appName,
            Version              = version,
            PublishMode          = publishMode,
            FullProductString    = fullProductString,
            HVM                  = hvm,
            AppStartTime         = appStartTime,
            RecordTime           = DateTime.Now,
            ElapsedMilliseconds  = Environment.TickCount64,
            StopWatchElapsedMilliseconds = stopWatchElapsedMilliseconds,

            SystemDescription    = RuntimeInformation.OSDescription,
            OperatingSystem      = Environment.OSVersion,
            DotNetFramework      = RuntimeInformation.FrameworkDescription,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            OSArchitecture       = RuntimeInformation.OSArchitecture.ToString(),
            ProcessorCount       = Environment.ProcessorCount,

            ProcessId            = p.Id,
            Is64BitProcess       = Environment.Is64BitProcess,
            ProcessArchitecture  = RuntimeInformation.ProcessArchitecture.ToString(),
            ThreadCount          = p.Threads.Count,
            HandleCount          = p.HandleCount,
            CpuTime              = p.TotalProcessorTime,
            TickCount            = Environment.TickCount,
            WorkingSet           = Environment.WorkingSet,
            GCMemoryAllocated    = GC.GetTotalMemory(false),
            GCHeapSize           = gcMemoryInfo.HeapSizeBytes,
            GCFragmentedBytes    = gcMemoryInfo.FragmentedBytes,
            IsHardwareAccelerated = Vector.IsHardwareAccelerated,
            IsServerGC           = GCSettings.IsServerGC,

            MachineName          = Environment.MachineName,
            UserName             = includeUserName ? Environment.UserName : string.Empty,
            IsAdmin              = SystemHelper.IsAdministratorSafe,
            CurrentDirectory     = Environment.CurrentDirectory,
            CommandLineArgs      = Environment.GetCommandLineArgs(),
            LoadedAssemblies     = strList.ToArray(),

            NetworkAvailable     = NetworkInterface.GetIsNetworkAvailable(),
        };
        return result;
    }
}
