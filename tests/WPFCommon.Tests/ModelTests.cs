/*
 * Checks the model types. AppDiagnosticsModel.Create must copy its parameter and add facts about
 * the process. It also covers BindObject's events and conversions, CommandEventArgs' typed
 * lookups, SimpleColor to Color conversion, VersionStruct ordering and text forms, and
 * ContextMenuViewModel's collection initializer and change notification.
 */
using WPFCommon.Models;
using WPFCommon.ViewModels;

namespace WPFCommon.Tests;

public class ModelTests
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void DiagnosticsSnapshotTakesTheParameterValues(bool includeUserName)
    {
        var start = new DateTime(2026, 1, 2, 3, 4, 5);
        // The first argument becomes the elapsed milliseconds, and the second decides whether the
        // user name is filled in.
        var parameter = new CreateAppDiagnosticsParameter(1234, includeUserName, "App", "SelfContained", new VersionStruct(1, 2, 3, 4), "App 1.2.3", "hvm", start);

        var model = AppDiagnosticsModel.Create(parameter);

        Assert.Equal("App", model.AppName);
        Assert.Equal("SelfContained", model.PublishMode);
        Assert.Equal(new VersionStruct(1, 2, 3, 4), model.Version);
        Assert.Equal("App 1.2.3", model.FullProductString);
        Assert.Equal("hvm", model.HVM);
        Assert.Equal(start, model.AppStartTime);
        Assert.Equal(1234, model.StopWatchElapsedMilliseconds);
        // The process id and user name come from the running process rather than from the
        // parameter; without the flag, the name is an empty string.
        Assert.Equal(Environment.ProcessId, model.ProcessId);
        Assert.Equal(includeUserName ? Environment.UserName : "", model.UserName);
        Assert.Empty(model.AdditionalInfo);
    }

    [Fact]
    public void BindObjectReportsEverySetButNotifiesOnlyChanges()
    {
        var bound = new BindObject<int>(1);
        var updates = new List<(int, int)>();
        var changed = new List<string?>();
        bound.ValueChanged += (_, e) => updates.Add((e.OldValue, e.NewValue));
        bound.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        bound.Value = 2;
        // ValueChanged fires for every assignment, including 2 over 2, while PropertyChanged fires
        // only for the real change from 1 to 2.
        bound.Set(2);

        Assert.Equal([(1, 2), (2, 2)], updates);
        Assert.Equal(["Value"], changed);
    }

    [Fact]
    public void BindObjectConvertsToAndFromItsValue()
    {
        // Implicit conversions run both ways between BindObject<string> and string.
        BindObject<string> bound = "text";
        string? value = bound;

        Assert.Equal("text", value);
    }

    [Fact]
    public void CommandEventArgsMatchesByType()
    {
        var args = new CommandEventArgs(this, "args", 42);
        var empty = new CommandEventArgs(this, null, null);

        Assert.Equal("args", args.GetArgs<string>());
        Assert.True(args.TryGetArgs(out string? text));
        Assert.Equal("args", text);
        // A lookup whose type does not match gives that type's default, 0 or null, and the Try
        // form returns false. Null args or a null parameter also make the Try forms return false.
        Assert.Equal(0, args.GetArgs<int>());
        Assert.False(args.TryGetArgs(out int _));
        Assert.Equal(42, args.GetParameter<int>());
        Assert.True(args.TryGetParameter(out int number));
        Assert.Equal(42, number);
        Assert.Null(args.GetParameter<string>());
        Assert.False(args.TryGetParameter(out string? _));
        Assert.Null(empty.GetArgs<object>());
        Assert.False(empty.TryGetArgs(out object? _));
        Assert.False(empty.TryGetParameter(out object? _));
    }

    [Fact]
    public void SimpleColorKeepsItsChannels()
    {
        System.Drawing.Color color = new SimpleColor(10, 20, 30, 40);
        // The three-channel constructor takes red, green and blue and sets alpha to 255; the
        // four-channel one takes alpha first.
        System.Drawing.Color opaque = new SimpleColor(20, 30, 40).ToColor();

        Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30, 40), color);
        Assert.Equal(System.Drawing.Color.FromArgb(255, 20, 30, 40), opaque);
    }

    [Fact]
    public void VersionsOrderFieldByField()
    {
        var version = VersionStruct.FromVersion(new Version(1, 2, 3, 4));

        Assert.Equal(new VersionStruct(1, 2, 3, 4), version);
        Assert.True(version < new VersionStruct(1, 2, 4, 0));
        Assert.True(version > new VersionStruct(1, 1, 9, 9));
        Assert.True(version >= new VersionStruct(1, 2, 3, 4));
        Assert.True(version <= new VersionStruct(1, 2, 3, 5));
        // The three text forms keep four, three and two fields.
        Assert.Equal("1.2.3.4", version.FullVersion);
        Assert.Equal("1.2.3", version.ShortVersion);
        Assert.Equal("1.2", version.ShorterVersion);
    }

    [Fact]
    public void ContextMenuItemsAddedToTheMenuLandInChildren()
    {
        var open = new ContextMenuViewModel { Header = "Open" };
        // The collection initializer adds to Children, and the indexer reads from it.
        var menu = new ContextMenuViewModel { open };
        var changed = new List<string?>();
        menu.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        menu.Header = "File";
        // Assigning the same header a second time raises no second notification.
        menu.Header = "File";

        Assert.Same(open, Assert.Single(menu.Children));
        Assert.Same(open, menu[0]);
        Assert.Equal(["Header"], changed);
    }
}
