/*
 * Wraps a single value for binding, raising property change through the base class and also a
 * typed ValueChanged event that carries the old and new values.
 */
using WPFCommon.Events.Args;

namespace WPFCommon.Models;
public sealed class BindObject<T> : BindModelBase {
    private T? _value;
    public event TypedEventHandler<BindObject<T>, PropertyValueUpdatedEventArgs<T>>? ValueChanged;
    public T? Value {
        get => this._value;
        set {
            var oldValue = this._value;
            this.SetProperty(ref this._value, value);
            // Raised on every assignment, even when the new value equals the old one.
            this.ValueChanged?.Invoke(this, new PropertyValueUpdatedEventArgs<T>(oldValue, value));
        }
    }

    public BindObject(T? defaultValue = default) {
        this.Value = defaultValue;
    }

    public void Set(T? value) {
        this.Value = value;
    }

    public static implicit operator BindObject<T>(T? value) {
        return new BindObject<T>(value);
    }

    public static implicit operator T?(BindObject<T> value) {
        return value.Value;
    }
}
