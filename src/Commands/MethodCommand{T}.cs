/*
 * Synchronous command that casts the command parameter to T and passes it to both the action and
 * the optional predicate; unlike the async variant it keeps no busy flag.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using WPFCommon.Properties;

namespace WPFCommon.Commands;

/// <summary>
/// 泛型方法命令
/// </summary>
public class MethodCommand<T> : ICommand
{
    private readonly Action<T?> execute;
    private readonly Func<T?, bool>? canExecute;

    public event EventHandler? CanExecuteChanged;

    public MethodCommand(Action<T?> execute, Func<T?, bool>? canExecute = null)
    {
        this.canExecute = canExecute;
        this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        // Construction fails for non-nullable value types such as int, since casting a null
        // parameter to them would throw; reference types and Nullable<> types pass.
        TypeInfo typeInfo = typeof(T).GetTypeInfo();
        if (typeInfo.IsValueType && (!typeInfo.IsGenericType || !typeof(Nullable<>).GetTypeInfo().IsAssignableFrom(typeInfo.GetGenericTypeDefinition().GetTypeInfo())))
        {
            throw new InvalidCastException(Resources.DelegateCommandInvalidGenericPayloadType);
        }
    }

    public bool CanExecute(object? parameter)
    {
        return this.canExecute == null || this.canExecute((T?)parameter);
    }

    public void Execute(object? parameter)
    {
        this.execute((T?)parameter);
    }

    public void RaiseCanExecuteChanged()
    {
        this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
