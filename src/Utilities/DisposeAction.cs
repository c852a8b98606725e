/*
 * Wraps an action that runs on the first Dispose only. Repeated calls do nothing, and a null
 * action is allowed.
 */
using System;

namespace WPFCommon.Utilities;

public class DisposeAction : IDisposable
{
    private bool isDisposed;

    public DisposeAction(Action action)
    {
        Action = action;
    }

    public Action? Action { get; }

    public void Dispose()
    {
        if (isDisposed) return; 

        isDisposed = true;
        Action?.Invoke(); 
        GC.SuppressFinalize(this);
    }
}
