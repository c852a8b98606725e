/*
 * Carries the sender, event arguments and command parameter of an invoked command, with typed
 * accessors that pattern-match instead of casting.
 */
using System.Diagnostics.CodeAnalysis;

namespace WPFCommon.Models;
public class CommandEventArgs(object sender, object? args, object? parameter) {
    public object Sender { get; } = sender;
    public object? EventArgs { get; } = args;
    public object? Parameter { get; } = parameter;

    public T? GetArgs<T>() {
        // Returns default both when the type does not match and when EventArgs is null; TryGetArgs
        // tells these cases apart.
        return this.EventArgs is T value ? value : default;
    }

    public bool TryGetArgs<T>([NotNullWhen(true)] out T? args) {
        if (this.EventArgs is T value) {
            args = value;
            return true;
        }

        args = default;
        return false;
    }

    public T? GetParameter<T>() {
        return this.Parameter is T value ? value : default;
    }

    public bool TryGetParameter<T>([NotNullWhen(true)] out T? parameter) {
        if (this.Parameter is T value) {
            parameter = value;
            return true;
        }

        parameter = default;
        return false;
    }
}
