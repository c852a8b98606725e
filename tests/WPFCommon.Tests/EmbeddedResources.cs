using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using WPFCommon.Properties;

namespace WPFCommon.Tests;

/// <summary>
/// ResourceManager's constructor reads the library's assembly attributes, among them WPF's
/// ThemeInfo, whose assembly cannot be loaded off Windows. Before any test runs, this gives the
/// designer class a ResourceManager over the same embedded strings that skips that read.
/// </summary>
internal static class EmbeddedResources
{
    [ModuleInitializer]
    internal static void UseEmbeddedStrings()
    {
        var stream = typeof(Resources).Assembly.GetManifestResourceStream("WPFCommon.Properties.Resources.resources")!;
        typeof(Resources).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static)!
            .SetValue(null, new EmbeddedResourceManager(new ResourceSet(stream)));
    }

    private sealed class EmbeddedResourceManager(ResourceSet strings) : ResourceManager
    {
        public override string? GetString(string name, CultureInfo? culture) => strings.GetString(name);
    }
}
