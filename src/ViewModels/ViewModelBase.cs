/*
 * Base for view models that react to events of one FrameworkElement view. After AssignView stores
 * the view, AssignViewEvents subscribes a private handler to a fixed set of its events. Each
 * handler forwards to a protected virtual hook whose default body is empty, so a subclass
 * overrides only the hooks it needs. A view model built with the parameterless constructor has no
 * view, and none of its hooks fire until AssignView is called.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace WPFCommon.ViewModels
{
    public abstract class ViewModelBase : Models.BindModelBase
    {
        /// <summary>
        /// Set once AssignViewEvents has subscribed. It keeps the handlers from being added twice,
        /// which would run every hook twice per event.
        /// </summary>
        private bool eventAssigned = false;
        /// <summary>
        /// Null until AssignView runs, despite its non-nullable type; the setter is reached only
        /// through AssignViewInternal.
        /// </summary>
        protected FrameworkElement ViewBase { get; private set; }
        /// <summary>
        /// Reads through ViewBase, so it works only after a view is assigned; before that it throws
        /// a NullReferenceException.
        /// </summary>
        protected Dispatcher Dispatcher => ViewBase.Dispatcher;
        /// <summary>
        /// The call here returns without subscribing because ViewBase is still null;
        /// AssignViewInternal repeats it once the view is set.
        /// </summary>
        protected ViewModelBase() : base() => AssignViewEvents();
        /// <summary>
        /// Chains to the protected constructor, then assigns the view, so events are hooked when
        /// construction ends; an overridden ViewAssigned runs before a subclass constructor body.
        /// </summary>
        public ViewModelBase(FrameworkElement view) : this() => AssignView(view);
        /// <summary>
        /// Subscribes only when a view is present and nothing is subscribed yet. After one
        /// successful run, later calls return at once, whichever view ViewBase holds by then.
        /// </summary>
        public void AssignViewEvents()
        {
            if (eventAssigned) return;
            if (ViewBase != null)
            {
                // Subscribed ahead of View_Loaded and removed by its own handler on the first
                // Loaded event, so later loads reach only Loaded().
                ViewBase.Loaded += View_LoadedOnce;
                ViewBase.Loaded += View_Loaded;
                ViewBase.Unloaded += View_Unloaded;
                // Initialized is raised once per element, so this hook runs only for a view
                // assigned before its initialization finishes.
                ViewBase.Initialized += View_Initialized;
                ViewBase.SizeChanged += View_SizeChanged;
                ViewBase.ContextMenuClosing += View_ContextMenuClosing;
                ViewBase.ContextMenuOpening += View_ContextMenuOpening;
                ViewBase.DragEnter += View_DragEnter;
                ViewBase.DragLeave += View_DragLeave;
                ViewBase.DragOver += View_DragOver;
                ViewBase.Drop += View_Drop;
                ViewBase.GotFocus += View_GotFocus;
                ViewBase.LostFocus += View_LostFocus;
                ViewBase.GotKeyboardFocus += View_GotKeyboardFocus;
                ViewBase.LostKeyboardFocus += View_LostKeyboardFocus;
                ViewBase.GotMouseCapture += View_GotMouseCapture;
                ViewBase.LostMouseCapture += View_LostMouseCapture;
                ViewBase.IsEnabledChanged += View_IsEnabledChanged;
                ViewBase.IsHitTestVisibleChanged += View_IsHitTestVisibleChanged;
                ViewBase.KeyDown += View_KeyDown;
                ViewBase.KeyUp += View_KeyUp;
                ViewBase.PreviewKeyDown += View_PreviewKeyDown;
                ViewBase.PreviewKeyUp += View_PreviewKeyUp;
                ViewBase.PreviewTextInput += View_PreviewTextInput;
                ViewBase.MouseDown += View_MouseDown;
                ViewBase.MouseEnter += View_MouseEnter;
                ViewBase.MouseLeave += View_MouseLeave;
                ViewBase.MouseMove += View_MouseMove;
                ViewBase.MouseUp += View_MouseUp;
                ViewBase.MouseWheel += View_MouseWheel;
                ViewBase.MouseLeftButtonDown += View_MouseLeftButtonDown;
                ViewBase.MouseLeftButtonUp += View_MouseLeftButtonUp;
                ViewBase.MouseRightButtonDown += View_MouseRightButtonDown;
                ViewBase.MouseRightButtonUp += View_MouseRightButtonUp;
                ViewBase.PreviewMouseDown += View_PreviewMouseDown;
                ViewBase.PreviewMouseUp += View_PreviewMouseUp;
                ViewBase.PreviewMouseMove += View_PreviewMouseMove;
                ViewBase.PreviewMouseLeftButtonDown += View_PreviewMouseLeftButtonDown;
                ViewBase.PreviewMouseLeftButtonUp += View_PreviewMouseLeftButtonUp;
                ViewBase.PreviewMouseRightButtonDown += View_PreviewMouseRightButtonDown;
                ViewBase.PreviewMouseRightButtonUp += View_PreviewMouseRightButtonUp;
                ViewBase.PreviewMouseWheel += View_PreviewMouseWheel;
                ViewBase.SourceUpdated += View_SourceUpdated;
                ViewBase.TargetUpdated += View_TargetUpdated;
                ViewBase.RequestBringIntoView += View_RequestBringIntoView;
                // Apart from View_LoadedOnce, these handlers are never removed, so the view keeps
                // this view model reachable for as long as the view itself is.
                ViewBase.LayoutUpdated += View_LayoutUpdated;
                eventAssigned = true;
            }
        }
        /// <summary>
        /// Each View_ handler drops the sender, which is ViewBase for routed events attached here,
        /// and forwards the args unchanged to the hook of the same name.
        /// </summary>
        private void View_SizeChanged(object sender, SizeChangedEventArgs e) => SizeChanged(e);
        private void View_MouseMove(object sender, MouseEventArgs e) => MouseMove(e);
        private void View_MouseLeave(object sender, MouseEventArgs e) => MouseLeave(e);
        private void View_MouseEnter(object sender, MouseEventArgs e) => MouseEnter(e);
        private void View_MouseDown(object sender, MouseButtonEventArgs e) => MouseDown(e);
        private void View_MouseUp(object sender, MouseButtonEventArgs e) => MouseUp(e);
        private void View_MouseWheel(object sender, MouseWheelEventArgs e) => MouseWheel(e);
        private void View_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => MouseLeftButtonDown(e);
        private void View_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => MouseLeftButtonUp(e);
        private void View_MouseRightButtonDown(object sender, MouseButtonEventArgs e) => MouseRightButtonDown(e);
        private void View_MouseRightButtonUp(object sender, MouseButtonEventArgs e) => MouseRightButtonUp(e);
        private void View_LostMouseCapture(object sender, MouseEventArgs e) => LostMouseCapture(e);
        private void View_GotMouseCapture(object sender, MouseEventArgs e) => GotMouseCapture(e);
        private void View_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => LostKeyboardFocus(e);
        private void View_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => GotKeyboardFocus(e);
        private void View_LostFocus(object sender, RoutedEventArgs e) => LostFocus(e);
        private void View_GotFocus(object sender, RoutedEventArgs e) => GotFocus(e);
        private void View_KeyUp(object sender, KeyEventArgs e) => KeyUp(e);
        private void View_KeyDown(object sender, KeyEventArgs e) => KeyDown(e);
        private void View_PreviewKeyDown(object sender, KeyEventArgs e) => PreviewKeyDown(e);
        private void View_PreviewKeyUp(object sender, KeyEventArgs e) => PreviewKeyUp(e);
        private void View_PreviewTextInput(object sender, TextCompositionEventArgs e) => PreviewTextInput(e);
        /// <summary>
        /// These two forward DependencyPropertyChangedEventArgs, whose OldValue and NewValue carry
        /// the previous and new bool state.
        /// </summary>
        private void View_IsHitTestVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) => IsHitTestVisibleChanged(e);
        private void View_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) => IsEnabledChanged(e);
        private void View_Initialized(object? sender, EventArgs e) => Initialized(e);
        private void View_Drop(object sender, DragEventArgs e) => Drop(e);
        private void View_DragOver(object sender, DragEventArgs e) => DragOver(e);
        private void View_DragLeave(object sender, DragEventArgs e) => DragLeave(e);
        private void View_DragEnter(object sender, DragEventArgs e) => DragEnter(e);
        private void View_ContextMenuOpening(object sender, ContextMenuEventArgs e) => ContextMenuOpening(e);
        private void View_ContextMenuClosing(object sender, ContextMenuEventArgs e) => ContextMenuClosing(e);
        private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e) => PreviewMouseDown(e);
        private void View_PreviewMouseUp(object sender, MouseButtonEventArgs e) => PreviewMouseUp(e);
        private void View_PreviewMouseMove(object sender, MouseEventArgs e) => PreviewMouseMove(e);
        private void View_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) => PreviewMouseLeftButtonDown(e);
        private void View_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PreviewMouseLeftButtonUp(e);
        private void View_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) => PreviewMouseRightButtonDown(e);
        private void View_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e) => PreviewMouseRightButtonUp(e);
        private void View_PreviewMouseWheel(object sender, MouseWheelEventArgs e) => PreviewMouseWheel(e);
        private void View_SourceUpdated(object? sender, DataTransferEventArgs e) => SourceUpdated(e);
        private void View_TargetUpdated(object? sender, DataTransferEventArgs e) => TargetUpdated(e);
        private void View_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e) => RequestBringIntoView(e);
        private void View_LayoutUpdated(object? sender, EventArgs e) => LayoutUpdated(e);
        /// <summary>
        /// Rejects null, lets AssignViewInternal store the view and subscribe, then calls
        /// ViewAssigned, so the hook sees ViewBase already set.
        /// </summary>
        public void AssignView(FrameworkElement view)
        {
            _ = view ?? throw new ArgumentNullException(nameof(view));
            AssignViewInternal(view);
            ViewAssigned(view);
        }
        /// <summary>
        /// An override must call the base implementation, or ViewBase stays unset and no events are
        /// hooked.
        /// </summary>
        protected virtual void AssignViewInternal(FrameworkElement view)
        {
            ViewBase = view;
            AssignViewEvents();
        }
        /// <summary>
        /// Runs after the view is stored and, on the first assignment, subscribed.
        /// </summary>
        protected virtual void ViewAssigned(FrameworkElement view) { }
        private void View_Loaded(object sender, RoutedEventArgs e) => Loaded();
        private void View_Unloaded(object sender, RoutedEventArgs e) => Unloaded();
        /// <summary>
        /// Detaches itself before calling LoadedOnce, so the hook runs at most once even if the
        /// view is unloaded and loaded again.
        /// </summary>
        private void View_LoadedOnce(object sender, RoutedEventArgs e)
        {
            ViewBase.Loaded -= View_LoadedOnce;
            LoadedOnce();
        }
        /// <summary>
        /// Hooks receive the same args objects the view raised, so setting e.Handled on a routed
        /// event's args marks it handled for later handlers along the route.
        /// </summary>
        protected virtual void LoadedOnce() { }
        /// <summary>
        /// Runs on every Loaded event, including the first; pair work done here with Unloaded,
        /// since a view can be loaded and unloaded repeatedly.
        /// </summary>
        protected virtual void Loaded() { }
        protected virtual void Unloaded() { }
        protected virtual void Initialized(EventArgs e) { }
        protected virtual void SizeChanged(SizeChangedEventArgs e) { }
        protected virtual void MouseMove(MouseEventArgs e) { }
        protected virtual void MouseLeave(MouseEventArgs e) { }
        protected virtual void MouseEnter(MouseEventArgs e) { }
        /// <summary>
        /// The button hooks also fire for presses on child elements, since those events bubble up
        /// to the view; e.OriginalSource names the element that was hit.
        /// </summary>
        protected virtual void MouseDown(MouseButtonEventArgs e) { }
        protected virtual void MouseUp(MouseButtonEventArgs e) { }
        protected virtual void MouseWheel(MouseWheelEventArgs e) { }
        protected virtual void MouseLeftButtonDown(MouseButtonEventArgs e) { }
        protected virtual void MouseLeftButtonUp(MouseButtonEventArgs e) { }
        protected virtual void MouseRightButtonDown(MouseButtonEventArgs e) { }
        protected virtual void MouseRightButtonUp(MouseButtonEventArgs e) { }
        protected virtual void LostMouseCapture(MouseEventArgs e) { }
        protected virtual void GotMouseCapture(MouseEventArgs e) { }
        protected virtual void KeyUp(KeyEventArgs e) { }
        protected virtual void KeyDown(KeyEventArgs e) { }
        /// <summary>
        /// The focus hooks also fire for focus changes inside the view, since these events bubble;
        /// e.OriginalSource or e.NewFocus shows which element changed.
        /// </summary>
        protected virtual void LostKeyboardFocus(KeyboardFocusChangedEventArgs e) { }
        protected virtual void GotKeyboardFocus(KeyboardFocusChangedEventArgs e) { }
        protected virtual void LostFocus(RoutedEventArgs e) { }
        protected virtual void GotFocus(RoutedEventArgs e) { }
        protected virtual void Drop(DragEventArgs e) { }
        protected virtual void DragOver(DragEventArgs e) { }
        protected virtual void DragLeave(DragEventArgs e) { }
        protected virtual void DragEnter(DragEventArgs e) { }
        protected virtual void ContextMenuOpening(ContextMenuEventArgs e) { }
        protected virtual void ContextMenuClosing(ContextMenuEventArgs e) { }
        protected virtual void IsHitTestVisibleChanged(DependencyPropertyChangedEventArgs e) { }
        protected virtual void IsEnabledChanged(DependencyPropertyChangedEventArgs e) { }
        /// <summary>
        /// Preview hooks get tunneling events before the paired bubbling hooks above; marking one
        /// handled here keeps the paired bubbling hook from running.
        /// </summary>
        protected virtual void PreviewMouseDown(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseUp(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseMove(MouseEventArgs e) { }
        protected virtual void PreviewMouseLeftButtonDown(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseLeftButtonUp(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseRightButtonDown(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseRightButtonUp(MouseButtonEventArgs e) { }
        protected virtual void PreviewMouseWheel(MouseWheelEventArgs e) { }
        protected virtual void PreviewKeyDown(KeyEventArgs e) { }
        protected virtual void PreviewKeyUp(KeyEventArgs e) { }
        protected virtual void PreviewTextInput(TextCompositionEventArgs e) { }
        /// <summary>
        /// SourceUpdated and TargetUpdated are raised only for bindings that set
        /// NotifyOnSourceUpdated or NotifyOnTargetUpdated.
        /// </summary>
        protected virtual void SourceUpdated(DataTransferEventArgs e) { }
        protected virtual void TargetUpdated(DataTransferEventArgs e) { }
        protected virtual void RequestBringIntoView(RequestBringIntoViewEventArgs e) { }
        /// <summary>
        /// LayoutUpdated follows layout passes that need not involve this element, so an override
        /// should stay cheap.
        /// </summary>
        protected virtual void LayoutUpdated(EventArgs e) { }
    }
}
