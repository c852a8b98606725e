using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WPFCommon.Models;
/// <summary>
/// Base for bindable models; SetProperty raises PropertyChanged only when the value changes.
/// </summary>
public abstract class BindModelBase : INotifyPropertyChanged {
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null) {
        if (EqualityComparer<T>.Default.Equals(field, value)) {
            return;
        }

        field = value;
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
