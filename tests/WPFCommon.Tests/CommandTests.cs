/*
 * Checks the plain and generic MethodCommand and AsyncMethodCommand: actions run, predicates gate
 * CanExecute, generic forms refuse non-nullable value-type arguments, and async forms refuse to
 * start again while their task runs. The async tests run inside CatchingContext. Work resumed
 * after a task completes, and any exception it throws, then lands on a pool thread where the test
 * can observe it.
 */
using WPFCommon.Commands;

namespace WPFCommon.Tests;

public class CommandTests
{
    [Fact]
    public void MethodCommandRunsItsActionAndFollowsItsPredicate()
    {
        int runs = 0;
        bool allowed = false;
        // The predicate closes over allowed, so each CanExecute call sees the local's current
        // value.
        var command = new MethodCommand(() => runs++, () => allowed);

        Assert.False(command.CanExecute(null));
        allowed = true;
        Assert.True(command.CanExecute(null));
        command.Execute(null);
        Assert.Equal(1, runs);
    }

    [Fact]
    public void GenericMethodCommandHandsOnItsParameter()
    {
        string? received = null;
        var command = new MethodCommand<string>(s => received = s, s => s == "yes");

        Assert.True(command.CanExecute("yes"));
        Assert.False(command.CanExecute("no"));
        command.Execute("yes");
        Assert.Equal("yes", received);
    }

    [Fact]
    public void GenericCommandsRefusePlainValueTypesButNotNullableOnes()
    {
        // Both constructors throw InvalidCastException for int, while int? builds and accepts a
        // null parameter.
        Assert.Throws<InvalidCastException>(() => new MethodCommand<int>(_ => { }));
        Assert.Throws<InvalidCastException>(() => new AsyncMethodCommand<int>(_ => Task.CompletedTask));

        Assert.True(new MethodCommand<int?>(_ => { }).CanExecute(null));
        Assert.True(new AsyncMethodCommand<int?>(_ => Task.CompletedTask).CanExecute(null));
    }

    [Fact]
    public void AsyncCommandRunsOnceAtATimeAndAgainAfterAFailedTask()
    {
        var context = new CatchingContext();
        context.Run(() =>
        {
            var task = new TaskCompletionSource();
            int runs = 0, changes = 0;
            var command = new AsyncMethodCommand(() => { runs++; return task.Task; });
            command.CanExecuteChanged += (_, _) => Interlocked.Increment(ref changes);

            command.Execute(null);
            // While the task is pending the command reports itself busy, and the second Execute
            // does not start the action again. CanExecuteChanged has fired once, on start.
            Assert.False(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
            Assert.Equal(1, changes);

            task.SetException(new InvalidOperationException());
            // Faulting the task ends the run. The second CanExecuteChanged arrives from a
            // continuation on a pool thread, hence the spin wait, and the exception surfaces
            // through the context's Post rather than at the Execute call.
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref changes) == 2, 10000));
            Assert.True(command.CanExecute(null));
            Assert.True(SpinWait.SpinUntil(() => context.Errors.Count == 1, 10000));
            Assert.IsType<InvalidOperationException>(context.Errors.Single());

            // A fresh source gives the next run a pending task; a run count of 2 shows that a
            // fault does not leave the command locked.
            task = new TaskCompletionSource();
            command.Execute(null);
            Assert.Equal(2, runs);
        });
    }

    [Fact]
    public void GenericAsyncCommandHandsOnItsParameterAndIsBlockedWhileRunning()
    {
        new CatchingContext().Run(() =>
        {
            var task = new TaskCompletionSource();
            string? received = null;
            var command = new AsyncMethodCommand<string>(s => { received = s; return task.Task; }, s => s == "yes");

            Assert.False(command.CanExecute("no"));
            command.Execute("yes");
            Assert.Equal("yes", received);
            Assert.False(command.CanExecute("yes"));

            task.SetResult();
            // Availability returns only after the completion's continuation has run, so the test
            // polls, giving up after 10000 ms.
            Assert.True(SpinWait.SpinUntil(() => command.CanExecute("yes"), 10000));
        });
    }

    /// <summary>
    /// Runs posted work on the thread pool and keeps what it throws, as a UI dispatcher surfaces
    /// the failure of an async void command.
    /// </summary>
    private sealed class CatchingContext : SynchronizationContext
    {
        public List<Exception> Errors { get; } = [];

        /// <summary>
        /// Runs the test body with this context current, so async void continuations come here.
        /// </summary>
        public void Run(Action body)
        {
            // Saved here and restored in finally so that this context does not outlive the test on
            // the calling thread.
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                body();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        public override void Post(SendOrPostCallback d, object? state) => ThreadPool.QueueUserWorkItem(_ =>
        {
            // Set again on the pool thread so that continuations posted from inside d also come
            // back here.
            SetSynchronizationContext(this);
            try
            {
                d(state);
            }
            catch (Exception ex)
            {
                // Errors is locked because posts may run on several pool threads at once.
                lock (Errors)
                {
                    Errors.Add(ex);
                }
            }
        });
    }
}
