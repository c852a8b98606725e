/*
 * Delays an action on the calling thread's dispatcher. Each new call discards the pending timer,
 * so only the last action runs, once the delay passes without another call.
 */
using System;
using System.Windows.Threading;

namespace WPFCommon.Utilities;

public class DebounceDispatcher
{
    private DispatcherTimer timer;

    public void Debounce(TimeSpan delay, Action action)
    {
        // 停止之前的计时器（如果存在）
        timer?.Stop();

        // 创建新的计时器
        timer = new DispatcherTimer { Interval = delay };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            action();
        };
        timer.Start();
    }
}
