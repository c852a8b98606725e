/*
 * Tests for the utility classes: AssignUtility copying properties marked [Assignable],
 * AsyncDebouncer, CompensatingTimer, DisposeAction and enum display text from
 * EnumDisplayManagerBase. Each test builds its own objects, and the timing tests wait with bounded
 * spins or sleeps rather than fixed delays alone.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using WPFCommon.Attributes;
using WPFCommon.Utilities;

namespace WPFCommon.Tests;

public class UtilityTests
{
    /// <summary>
    /// Mixes a public, a private, a getter-only marked property and an unmarked one, so the copy
    /// test can tell which kinds AssignTo carries over.
    /// </summary>
    private class Settings
    {
        [Assignable] public int Size { get; set; }
        [Assignable] private string? Secret { get; set; }
        /// <summary>
        /// Fixed has no setter, so the copy test also requires AssignTo to pass it by without
        /// failing.
        /// </summary>
        [Assignable] public int Fixed => 7;
        public string? Name { get; set; }

        public string? GetSecret() => Secret;
        public void SetSecret(string secret) => Secret = secret;
    }

    private class Tag
    {
        [Assignable] public int Value { get; set; }
    }

    [Fact]
    public void AssignToCopiesOnlyAssignableReadWriteProperties()
    {
        var source = new Settings { Size = 3, Name = "source" };
        source.SetSecret("hidden");
        var target = new Settings { Name = "target" };

        AssignUtility.AssignTo(source, target);

        Assert.Equal(3, target.Size);
        // Secret is private, so the copy must also reach non-public marked properties.
        Assert.Equal("hidden", target.GetSecret());
        // Name has no attribute and keeps the target's own value.
        Assert.Equal("target", target.Name);
    }

    [Fact]
    public void AssignToRefusesNullsAndTargetsOfAnotherType()
    {
        Assert.Throws<ArgumentNullException>(() => AssignUtility.AssignTo(null!, new Tag()));
        Assert.Throws<ArgumentNullException>(() => AssignUtility.AssignTo(new Tag(), null!));

        // Assert.Throws matches the exact type, so the failure must come as a plain Exception
        // naming the property and the source type, wrapping the underlying error.
        var ex = Assert.Throws<Exception>(() => AssignUtility.AssignTo(new Tag(), "other"));
        Assert.Equal("Error assigning property Value of type Tag.", ex.Message);
        Assert.NotNull(ex.InnerException);
    }

    [Fact]
    public void DebouncerRunsOnlyTheLastOfQuickCalls()
    {
        // With a 500 ms delay, all five calls in the loop fall inside one window, so only call 4
        // should run.
        var debouncer = new AsyncDebouncer(500);
        var ran = new ConcurrentQueue<int>();

        for (int i = 0; i < 5; i++)
        {
            int call = i;
            debouncer.Invoke(() => { ran.Enqueue(call); return Task.CompletedTask; });
        }

        // Waits up to 10 s for the last call, then checks that no earlier call ran as well.
        Assert.True(SpinWait.SpinUntil(() => ran.Contains(4), 10000));
        Assert.Equal([4], ran);
    }

    [Fact]
    public void DebouncerTakesACallWhileTheLastRunFinishes()
    {
        // With zero delay every Invoke must run its action, and the busy-wait blocks until it
        // does, so a dropped call hangs the test.
        var debouncer = new AsyncDebouncer(0);

        for (int i = 0; i < 10000; i++)
        {
            int ran = 0;
            debouncer.Invoke(() => { Volatile.Write(ref ran, 1); return Task.CompletedTask; });
            while (Volatile.Read(ref ran) == 0) { }
            // Spins 0 to 19 times, so the next Invoke arrives at varying points while the previous
            // run is finishing.
            Thread.SpinWait(i % 20);
        }
    }

    [Fact]
    public void TimerTicksOnThroughAnExceptionUntilStopped()
    {
        int ticks = 0;
        var errors = new ConcurrentQueue<Exception>();
        using var timer = new CompensatingTimer(TimeSpan.FromMilliseconds(20), () =>
        {
            // Only the first tick throws, so reaching three ticks shows the timer kept going after
            // the exception.
            if (Interlocked.Increment(ref ticks) == 1)
                throw new InvalidOperationException();
        });
        timer.OnTickException += errors.Enqueue;

        timer.Start();
        Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref ticks) >= 3, 10000));
        timer.Stop();
        // The first sleep lets a tick already under way finish before sampling; the second checks
        // that no tick follows.
        Thread.Sleep(200);
        int stoppedAt = Volatile.Read(ref ticks);
        Thread.Sleep(300);

        Assert.IsType<InvalidOperationException>(Assert.Single(errors));
        Assert.Equal(stoppedAt, Volatile.Read(ref ticks));
    }

    [Fact]
    public void TimerRefusesAZeroInterval()
    {
        Assert.Throws<ArgumentException>(() => new CompensatingTimer(TimeSpan.Zero, () => { }));
    }

    [Fact]
    public void DisposeActionRunsOnce()
    {
        int runs = 0;
        var action = new DisposeAction(() => runs++);

        action.Dispose();
        action.Dispose();

        Assert.Equal(1, runs);
    }

    /// <summary>
    /// Passed to the manager's base constructor, so Red is looked up here by name, while Green
    /// names OtherStrings itself.
    /// </summary>
    public static class AppStrings
    {
        public static string Red => "Rouge";
    }

    public static class OtherStrings
    {
        public static string Green => "Vert";
    }

    public enum Colour
    {
        [EnumDisplay(nameof(AppStrings.Red))] Red,
        [EnumDisplay(nameof(OtherStrings.Green), typeof(OtherStrings))] Green,
        [Description("Bright blue")] Blue,
        Plain,
    }

    private sealed class DisplayManager() : EnumDisplayManagerBase(typeof(AppStrings));

    /// <summary>
    /// Cases cover a plain enum name, a split name, lookup in either string class, a Description,
    /// an unmarked member, an undefined value shown as its number, and null as empty text.
    /// </summary>
    [Theory]
    [InlineData(DayOfWeek.Monday, "Monday")]
    [InlineData(ConsoleColor.DarkBlue, "Dark blue")]
    [InlineData(Colour.Red, "Rouge")]
    [InlineData(Colour.Green, "Vert")]
    [InlineData(Colour.Blue, "Bright blue")]
    [InlineData(Colour.Plain, "Plain")]
    [InlineData((Colour)42, "42")]
    [InlineData(null, "")]
    public void EnumDisplayTextComesFromHandlersAttributesOrNames(Enum? value, string expected)
    {
        Assert.Equal(expected, new DisplayManager().GetDisplayText(value));
    }
}
