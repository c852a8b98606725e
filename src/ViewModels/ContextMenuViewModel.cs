/*
 * A bindable context-menu item that is also the list of its own sub-items. Every IList member
 * delegates to the Children collection, so the item enumerates its children rather than itself,
 * while Children raises collection-change notifications for bound views. The display property
 * setters go through SetProperty from the base class.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WPFCommon.ViewModels
{
    public class ContextMenuViewModel : Models.BindModelBase, IList<ContextMenuViewModel>
    {
        private string? header;
        private object? iconGlyph;
        private ICommand? command;
        /// <summary>
        /// IsEnabled and IsVisible start false, so a new item is disabled and hidden until they are
        /// set.
        /// </summary>
        private bool isEnabled;
        private bool isVisible;
        private string? inputGestureText;
        private bool isCheckable;
        private object? tag;
        /// <summary>
        /// Reads or replaces a direct child; an out-of-range index throws from the collection.
        /// </summary>
        public ContextMenuViewModel this[int index] { get => Children[index]; set => Children[index] = value; }
        public string? Header { get => header; set => SetProperty(ref header, value); }
        public object? IconGlyph { get => iconGlyph; set => SetProperty(ref iconGlyph, value); }
        public ICommand? Command { get => command; set => SetProperty(ref command, value); }
        public bool IsEnabled { get => isEnabled; set => SetProperty(ref isEnabled, value); }
        public bool IsVisible { get => isVisible; set => SetProperty(ref isVisible, value); }
        public string? InputGestureText { get => inputGestureText; set => SetProperty(ref inputGestureText, value); }
        public bool IsCheckable { get => isCheckable; set => SetProperty(ref isCheckable, value); }
        public object? Tag { get => tag; set => SetProperty(ref tag, value); }
        public ObservableCollection<ContextMenuViewModel> Children { get; } = [];
        public int Count => Children.Count;
        /// <summary>
        /// The cast reaches Collection&lt;T&gt;'s explicitly implemented
        /// ICollection&lt;T&gt;.IsReadOnly, which is false for an ObservableCollection.
        /// </summary>
        public bool IsReadOnly => ((ICollection<ContextMenuViewModel>)Children).IsReadOnly;
        public ContextMenuViewModel() : base() { }
        public void Add(ContextMenuViewModel item) => Children.Add(item);
        public void Clear() => Children.Clear();
        public bool Contains(ContextMenuViewModel item) => Children.Contains(item);
        public void CopyTo(ContextMenuViewModel[] array, int arrayIndex) => Children.CopyTo(array, arrayIndex);
        public IEnumerator<ContextMenuViewModel> GetEnumerator() => Children.GetEnumerator();
        public int IndexOf(ContextMenuViewModel item) => Children.IndexOf(item);
        public void Insert(int index, ContextMenuViewModel item) => Children.Insert(index, item);
        public bool Remove(ContextMenuViewModel item) => Children.Remove(item);
        public void RemoveAt(int index) => Children.RemoveAt(index);
        IEnumerator IEnumerable.GetEnumerator() => Children.GetEnumerator();
    }
}
