/*
 * Attaches optional behaviours to a TreeView: a command run with each newly selected item,
 * clearing the selection with a left click, and selecting the item under the pointer on a right
 * click. Each behaviour subscribes a static handler when its attached property is set and reads
 * its settings from the sender when the event fires. ForceShowExpander has no change callback and
 * only stores a nullable flag on the element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WPFCommon.Extensions;

public static class TreeViewExtension
{
    public static readonly DependencyProperty ForceShowExpanderProperty =
        DependencyProperty.RegisterAttached(
            "ForceShowExpander",
            typeof(bool?),
            typeof(TreeViewExtension),
            new PropertyMetadata(
                null
            )
        );

    public static readonly DependencyProperty SelectionChangedCommandProperty =
        DependencyProperty.RegisterAttached(
            "SelectionChangedCommand",
            typeof(ICommand),
            typeof(TreeViewExtension),
            new PropertyMetadata(
                null,
                OnSelectionChangedCommandChanged
            )
        );

    public static readonly DependencyProperty ClickBlankToDeselectProperty =
        DependencyProperty.RegisterAttached(
            "ClickBlankToDeselect",
            typeof(bool),
            typeof(TreeViewExtension),
            new PropertyMetadata(
                false,
                OnClickBlankToDeselectChanged
            )
        );

    public static readonly DependencyProperty FixRightClickSelectionProperty =
        DependencyProperty.RegisterAttached(
            "FixRightClickSelection",
            typeof(bool),
            typeof(TreeViewExtension),
            new PropertyMetadata(
                false,
                OnFixRightClickSelectionChanged
            )
        );


    public static bool? GetForceShowExpander(DependencyObject obj) => ( bool? )obj.GetValue(ForceShowExpanderProperty);

    public static void SetForceShowExpander(DependencyObject obj, bool? value) => obj.SetValue(ForceShowExpanderProperty, value);


    public static ICommand? GetSelectionChangedCommand(DependencyObject obj) => ( ICommand? )obj.GetValue(SelectionChangedCommandProperty);

    public static void SetSelectionChangedCommand(DependencyObject obj, ICommand? value) => obj.SetValue(SelectionChangedCommandProperty, value);

    private static void OnSelectionChangedCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is TreeView tv ) {
            if( e.OldValue is ICommand ) {
                tv.SelectedItemChanged -= TreeView_SelectedItemChanged;
            }

            if( e.NewValue is ICommand ) {
                tv.SelectedItemChanged += TreeView_SelectedItemChanged;
            }
        }
    }

    private static void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if( sender is TreeView tv ) {
            // The command receives the newly selected data item, or null when the selection is
            // cleared, and runs without a CanExecute check.
            GetSelectionChangedCommand(tv)?.Execute(e.NewValue);
        }
    }


    public static bool GetClickBlankToDeselect(DependencyObject obj) => ( bool )obj.GetValue(ClickBlankToDeselectProperty);

    public static void SetClickBlankToDeselect(DependencyObject obj, bool value) => obj.SetValue(ClickBlankToDeselectProperty, value);

    private static void OnClickBlankToDeselectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is TreeView tv ) {
            if( e.NewValue is bool value && value ) {
                tv.MouseDown += TreeView_MouseDown;
            } else {
                tv.MouseDown -= TreeView_MouseDown;
            }
        }
    }

    /// <summary>
    /// The handler is attached with +=, so presses already marked handled on the way up never reach
    /// it.
    /// </summary>
    private static void TreeView_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if( e.ChangedButton != MouseButton.Left ) {
            return;
        }

        var self = sender as TreeView;

        // Clearing keyboard focus makes whatever element is focused give up focus. If the TreeView
        // itself cannot take focus, focus moves on to the next element instead.
        Keyboard.ClearFocus();

        if( !self!.Focus() ) {
            self.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        if( self.ItemContainerGenerator.ContainerFromIndex(0) is TreeViewItem item ) {
            // Selecting the first item and then deselecting it leaves no item selected: setting
            // IsSelected true moves the single selection to item 0, and setting it false then
            // clears it. An empty tree has no container at index 0, so nothing changes and the
            // press stays unhandled.
            item.IsSelected = true;
            item.IsSelected = false;

            e.Handled = true;
        }
    }


    public static bool GetFixRightClickSelection(DependencyObject obj) => ( bool )obj.GetValue(FixRightClickSelectionProperty);

    public static void SetFixRightClickSelection(DependencyObject obj, bool value) => obj.SetValue(FixRightClickSelectionProperty, value);

    private static void OnFixRightClickSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is TreeView treeView ) {
            if( e.NewValue is bool value && value ) {
                treeView.MouseDown += FixRightClickSelection_MouseDown;
            } else {
                treeView.MouseDown -= FixRightClickSelection_MouseDown;
            }
        }
    }

    private static void FixRightClickSelection_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if( e.ChangedButton != MouseButton.Right ) {
            return;
        }

        // Focusing the nearest enclosing item selects it, because a TreeViewItem selects itself
        // when it gets focus. Presses outside any item are left unhandled.
        if( VisualUpwardSearch(e.OriginalSource as DependencyObject) is TreeViewItem element ) {
            element.Focus();

            e.Handled = true;
        }
    }

    /// <summary>
    /// Climbs visual parents from the source until it finds a TreeViewItem; reaching the top of the
    /// tree gives null.
    /// </summary>
    private static TreeViewItem? VisualUpwardSearch(DependencyObject? source)
    {
        while( source is not null && source is not TreeViewItem ) {
            source = VisualTreeHelper.GetParent(source);
        }

        return source as TreeViewItem;
    }
}
