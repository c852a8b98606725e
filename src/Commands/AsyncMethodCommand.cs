using System;
using System.Threading.Tasks;
using System.Windows.Input;
using WPFCommon.Properties;

namespace WPFCommon.Commands;

/// <summary>
/// Command exposing an <see cref="Func{T, TResult}">method returning a Task</see>
/// </summary>
public class AsyncMethodCommand : ICommand
{
    /// <summary>
    /// Occurs when changes occur that affect whether or not the command should execute.
    /// </summary>
    public event EventHandler? CanExecuteChanged;

    /// <summary>
    /// Null means the command can always run while it is not already running.
    /// </summary>
    private Func<bool>? canExecute;

    private readonly Func<Task> execute;

    /// <summary>
    /// Set while the task runs, so CanExecute returns false and the command cannot start again
    /// until it finishes.
    /// </summary>
    private bool isExecuting;

    /// <summary>
    /// Initializes a new instance of <see cref="AsyncMethodCommand"/>.
    /// </summary>
    /// <param name="execute">The execution logic.</param>
    /// <param name="canExecute">The execution status logic.</param>
    public AsyncMethodCommand(Func<Task> execute, Func<bool>? canExecute = null)
    {
        this.canExecute = canExecute;
        this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
    }

    /// <summary>
    /// Determines if this command can currently be executed.
    /// </summary>
    /// <param name="parameter">An <see cref="object"/> to use as the command's parameter.</param>
    /// <returns>True if this command can be executed; otherwise, false.</returns>
    public bool CanExecute(object? parameter)
    {
        if (this.isExecuting)
            return false;
        return this.canExecute == null || this.canExecute();
    }

    /// <summary>
    /// Handles execction of the command.
    /// </summary>
    /// <param name="parameter">An <see cref="object"/> to use as the command's parameter.</param>
    public async void Execute(object? parameter)
    {
        if (!this.CanExecute(parameter))
            return;
        try
        {
            this.isExecuting = true;
            // Raised before the await so bound controls disable while the task runs.
            this.RaiseCanExecuteChanged();
            await this.execute();
        }
        finally
        {
            this.isExecuting = false;
            // Raised after the task finishes, even when it fails, so controls enable again.
            this.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Raises the <see cref="CanExecuteChanged"/> event.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
        this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
