/*
 * Synchronous command that invokes a parameterless action and ignores the command parameter; with
 * no predicate it is always executable.
 */
using System;
using System.Windows.Input;

namespace WPFCommon.Commands;

public class MethodCommand : ICommand
{
    public event EventHandler? CanExecuteChanged;

    private Func<bool>? canExecute;

    private readonly Action execute;

    public MethodCommand(Action execute, Func<bool>? canExecute = null)
    {
        this.canExecute = canExecute;
        this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
    }

    public bool CanExecute(object? parameter)
    {
        return this.canExecute == null || this.canExecute();
    }

    public void Execute(object? parameter)
    {
        this.execute();
    }

    /// <summary>
    /// CanExecuteChanged fires only when this is called, so callers must call it after any state
    /// the predicate reads has changed.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
        this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
