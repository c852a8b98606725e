/*
 * Runs a callback at a fixed period using a one-shot System.Timers.Timer that is re-armed after
 * every tick. Each delay is measured against a schedule anchored at Start, so callback time and
 * timer lateness do not add up as drift. Ticks arrive on thread-pool threads. Callback exceptions
 * go to OnTickException and the schedule continues. Stop clears the running flag, which also makes
 * a tick that is already queued return without running.
 */
using System;
using System.Timers;
using Timer = System.Timers.Timer;

namespace WPFCommon.Utilities;

public class CompensatingTimer : IDisposable
{
    private readonly Timer _timer;
    private readonly TimeSpan _interval;
    private readonly Action _tickCallback;
    private DateTime _nextExpectedRunTime;
    private bool _isRunning;

    // 为异常处理添加事件
    public event Action<Exception> OnTickException;

    public CompensatingTimer(TimeSpan interval, Action tickCallback)
    {
        if (interval.TotalMilliseconds <= 0)
        {
            throw new ArgumentException("时间间隔必须大于 0 毫秒", nameof(interval));
        }
        _interval = interval;
        _tickCallback = tickCallback ?? throw new ArgumentNullException(nameof(tickCallback));

        _timer = new Timer();
        _timer.AutoReset = false;
        _timer.Elapsed += OnTimedEvent;
    }

    public void Start()
    {
        if (_isRunning) return;

        _isRunning = true;
        _nextExpectedRunTime = DateTime.UtcNow.Add(_interval);
        _timer.Interval = _interval.TotalMilliseconds;
        _timer.Start();
    }

    public void Stop()
    {
        _isRunning = false;
        _timer.Stop();
    }

    private void OnTimedEvent(object? sender, ElapsedEventArgs e)
    {
        if (!_isRunning) return;

        try
        {
            _tickCallback();
        }
        catch (Exception ex)
        {
            OnTickException?.Invoke(ex);
        }

        // Example with a 100 ms interval: Start at 0 expects 100. A tick at 100 whose callback
        // ends at 130 re-arms for 70 ms toward 200. If the callback ends at 350 instead, slots 200
        // and 300 are skipped and the timer waits 50 ms for 400.
        _nextExpectedRunTime = _nextExpectedRunTime.Add(_interval);
        var now = DateTime.UtcNow;
        double nextInterval = (_nextExpectedRunTime - now).TotalMilliseconds;

        if (nextInterval <= 0)
        {
            while (_nextExpectedRunTime <= now)
            {
                _nextExpectedRunTime = _nextExpectedRunTime.Add(_interval);
            }
            nextInterval = (_nextExpectedRunTime - now).TotalMilliseconds;
        }

        if (_isRunning)
        {
            _timer.Interval = Math.Max(1, nextInterval);
            _timer.Start();
        }
    }

    public void Dispose()
    {
        Stop();
        _timer.Dispose();
    }
}
