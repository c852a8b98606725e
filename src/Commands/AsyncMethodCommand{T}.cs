/*
 * Command that runs an asynchronous delegate with the command parameter cast to T, and reports
 * itself as not executable while an earlier run is still being awaited. Execute sets the busy flag
 * and raises CanExecuteChanged before awaiting. A finally block then clears the flag and raises
 * the event again, so bound controls disable and re-enable even if the task faults.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using WPFCommon.Properties;

namespace WPFCommon.Commands;

/// <summary>
/// Command exposing an <see cref="Func{T, TResult}">method returning a Task</see>
/// </summary>
public class AsyncMethodCommand<T> : ICommand
{
    private readonly Func<T?, Task> execute;
    private readonly Func<T?, bool>? canExecute;

    private bool isExecuting;

    public event EventHandler? CanExecuteChanged;

    public AsyncMethodCommand(Func<T?, Task> execute, Func<T?, bool>? canExecute = null)
    {
        this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        this.canExecute = canExecute;
        // Rejects non-nullable value types at construction, since casting a null command parameter
        // to one would throw: T = int throws here, while T = int? and reference types pass.
        TypeInfo typeInfo = typeof(T).GetTypeInfo();
        if (typeInfo.IsValueType && (!typeInfo.IsGenericType || !typeof(Nullable<>).GetTypeInfo().IsAssignableFrom(typeInfo.GetGenericTypeDefinition().GetTypeInfo())))
        {
            throw new InvalidCastException(Resources.DelegateCommandInvalidGenericPayloadType);
        }
    }

    public bool CanExecute(object? parameter)
    {
        if (this.isExecuting)
            return false;
        return canExecute == null || canExecute((T?)parameter);
    }

    public async void Execute(object? parameter)
    {
        if (!CanExecute(parameter))
            return;
        try
        {
            this.isExecuting = true;
            this.RaiseCanExecuteChanged();
            await execute((T?)parameter);
        }
        finally
        {
            this.isExecuting = false;
            this.RaiseCanExecuteChanged();
        }
    }

    public void RaiseCanExecuteChanged()
    {
        this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
