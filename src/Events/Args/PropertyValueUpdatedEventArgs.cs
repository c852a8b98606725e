namespace WPFCommon.Events.Args;

/// <summary>
/// Carries the value held before an assignment and the value assigned.
/// </summary>
public class PropertyValueUpdatedEventArgs<T> : EventArgs
{
    public PropertyValueUpdatedEventArgs(T? oldValue, T? newValue)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }

    public T? OldValue { get; }

    public T? NewValue { get; }
}
