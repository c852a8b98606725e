/*
 * Checks AsyncEvent and TypedEvent. AsyncEvent awaits its handlers one after another in
 * subscription order, skips handlers that were removed, and stops at a handler that throws,
 * passing the exception to the caller. TypedEvent delivers a typed sender and argument, and
 * raising it with no subscribers does nothing.
 */
using WPFCommon.Events;

namespace WPFCommon.Tests;

public class EventTests
{
    [Fact]
    public async Task AsyncEventAwaitsHandlersInOrderAndSkipsRemovedOnes()
    {
        var order = new List<int>();
        Func<object, EventArgs, Task> removed = (_, _) => { order.Add(99); return Task.CompletedTask; };
        // The += and -= operators accept null as the empty event, so no construction is needed.
        AsyncEvent<EventArgs> e = null!;
        // The delay would make this handler finish after the next one unless InvokeAsync awaits it
        // first, so an order of [1, 2] proves sequential awaiting.
        e += async (_, _) => { await Task.Delay(50); order.Add(1); };
        e += removed;
        e += (_, _) => { order.Add(2); return Task.CompletedTask; };
        e -= removed;

        await e.InvokeAsync(this, EventArgs.Empty);

        Assert.Equal([1, 2], order);
    }

    [Fact]
    public async Task AsyncEventStopsAtAThrowingHandler()
    {
        var order = new List<int>();
        AsyncEvent<EventArgs> e = null!;
        e += (_, _) => throw new InvalidOperationException();
        e += (_, _) => { order.Add(1); return Task.CompletedTask; };

        await Assert.ThrowsAsync<InvalidOperationException>(() => e.InvokeAsync(this, EventArgs.Empty));
        Assert.Empty(order);
    }

    [Fact]
    public void TypedEventReachesSubscribersAndIsQuietWithNone()
    {
        var typed = new TypedEvent<string, int>();
        (string, int)? received = null;
        typed.Raise("nobody", 0);
        typed.Event += (sender, args) => received = (sender, args);

        typed.Raise("sender", 5);

        Assert.Equal(("sender", 5), received);
    }
}
