/*
 * Debounces async work: each Invoke cancels the pending token and starts a fresh wait, so only the
 * last action in a burst runs, on a thread-pool task. With the 300 ms default, calls at 0, 100 and
 * 250 ms run only the third action, at about 550 ms.
 */
namespace WPFCommon.Utilities
{
    public class AsyncDebouncer(int delayMilliseconds = 300)
    {
        private readonly TimeSpan _delay = TimeSpan.FromMilliseconds(delayMilliseconds);
        private CancellationTokenSource? _cts;
        private readonly object _lock = new();
        public void Invoke(Func<Task> action)
        {
            CancellationToken token;
            lock (_lock)
            {
                _cts?.Cancel();
                _cts = new CancellationTokenSource();
                token = _cts.Token;
            }
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(_delay, token);
                    if (!token.IsCancellationRequested)
                        await action();
                }
                catch (OperationCanceledException) { }
                finally
                {
                    lock (_lock)
                    {
                        // Only the task whose token is still current disposes and clears the
                        // source, so an older task cannot dispose a newer call's source.
                        if (_cts != null && _cts.Token == token)
                        {
                            _cts.Dispose();
                            _cts = null;
                        }
                    }
                }
            });
        }
    }
}
