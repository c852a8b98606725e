/*
 * Adds three opt-in behaviours to any Selector by subscribing static handlers when an attached
 * property is set. They run a command on every selection change, mirror the current selection into
 * a bound list, and move selection from left mouse-down to left mouse-up. Each handler reads the
 * attached value from the sender when the event fires, so one handler serves every control and
 * keeps no state of its own. Subscriptions depend only on whether a value is present, not on which
 * value.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using WPFCommon.Helpers;

namespace WPFCommon.Extensions;

public class SelectorExtension
{
    public static readonly DependencyProperty SelectionChangedCommandProperty =
        DependencyProperty.RegisterAttached(
            "SelectionChangedCommand",
            typeof(ICommand),
            typeof(SelectorExtension),
            new PropertyMetadata(
                null,
                OnSelectionChangedCommandChanged
            )
        );

    public static ICommand GetSelectionChangedCommand(DependencyObject obj) => ( ICommand )obj.GetValue(SelectionChangedCommandProperty);

    public static void SetSelectionChangedCommand(DependencyObject obj, ICommand value) => obj.SetValue(SelectionChangedCommandProperty, value);

    private static void OnSelectionChangedCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is Selector selector ) {
            // Handlers are swapped only when the value goes between a command and no command.
            // Replacing one command with another keeps the single subscription, because the
            // handler looks up the current command when it fires.
            if( e.OldValue is ICommand ) {
                selector.SelectionChanged -= Selector_SelectionChanged;
            }

            if( e.NewValue is ICommand ) {
                selector.SelectionChanged += Selector_SelectionChanged;
            }
        }
    }

    /// <summary>
    /// The command receives the Selector itself, not the selected item, and is executed without
    /// consulting CanExecute.
    /// </summary>
    private static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e) => GetSelectionChangedCommand(sender as DependencyObject)?.Execute(sender);


    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.RegisterAttached(
            "SelectedItems",
            typeof(IList),
            typeof(SelectorExtension),
            new PropertyMetadata(
                null,
                OnSelectedItemsChanged
            )
        );

    public static IList GetSelectedItems(DependencyObject obj) => ( IList )obj.GetValue(SelectedItemsProperty);

    public static void SetSelectedItems(DependencyObject obj, IList value) => obj.SetValue(SelectedItemsProperty, value);

    private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is Selector selector ) {
            if( e.OldValue is IList ) {
                selector.SelectionChanged -= SelectedItems_SelectionChanged;
            }

            if( e.NewValue is IList ) {
                selector.SelectionChanged += SelectedItems_SelectionChanged;
            }
        }
    }

    /// <summary>
    /// This is a one-way copy: on each selection change the bound list is emptied and refilled from
    /// the selector's current selection, skipping null entries, so edits made to the list never
    /// reach the control. A selection that is present before the first change is not copied.
    /// </summary>
    private static void SelectedItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var ary = GetSelectedItems(( DependencyObject )sender);

        if( ary == null ) {
            return;
        }

        if( sender is Selector selector ) {
            var items = SelectionHelper.GetSelectedItems(selector);

            ary.Clear();
            foreach( var item in items ) {
                if( item != null ) {
                    ary.Add(item);
                }
            }
        }
    }


    public static readonly DependencyProperty ShouldSelectItemOnMouseUpProperty =
        DependencyProperty.RegisterAttached(
            "ShouldSelectItemOnMouseUp",
            typeof(bool),
            typeof(SelectorExtension),
            new PropertyMetadata(
                default(bool),
                HandleShouldSelectItemOnMouseUpChange
            )
        );

    public static void SetShouldSelectItemOnMouseUp(DependencyObject element, bool value) => element.SetValue(ShouldSelectItemOnMouseUpProperty, value);

    public static bool GetShouldSelectItemOnMouseUp(DependencyObject element) => ( bool )element.GetValue(ShouldSelectItemOnMouseUpProperty);

    /// <summary>
    /// Both handlers are removed first so that at most one subscription exists, then added back
    /// only when the new value is true.
    /// </summary>
    private static void HandleShouldSelectItemOnMouseUpChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is Selector selector ) {
            selector.PreviewMouseDown -= HandleSelectPreviewMouseDown;
            selector.MouseUp          -= HandleSelectMouseUp;

            if( e.NewValue is bool shouldSelectItemOnMouseUp && shouldSelectItemOnMouseUp ) {
                selector.PreviewMouseDown += HandleSelectPreviewMouseDown;
                selector.MouseUp          += HandleSelectMouseUp;
            }
        }
    }

    /// <summary>
    /// Walks from the clicked element to the item container that holds it. IndexFromContainer gives
    /// -1 for elements outside any item, and that leaves the selection as it was. Setting
    /// SelectedIndex replaces the whole selection with that one item.
    /// </summary>
    private static void HandleSelectMouseUp(
        object                      sender,
        System.Windows.Input.MouseButtonEventArgs e
    )
    {
        var select = ( Selector )sender;

        if( e.ChangedButton == System.Windows.Input.MouseButton.Left ) {
            if( e.OriginalSource is Visual visual ) {
                if( select.ContainerFromElement(visual) is DependencyObject container ) {
                    var index = select.ItemContainerGenerator.IndexFromContainer(container);

                    if( index >= 0 ) {
                        select.SelectedIndex = index;
                    }
                }
            }
        }
    }

    private static void HandleSelectPreviewMouseDown(
        object                      sender,
        System.Windows.Input.MouseButtonEventArgs e
    )
    {
        // Marking a left press handled stops the Selector's own press-time selection and leaves
        // selection to the mouse-up handler. Presses inside a ScrollBar stay unhandled, so
        // scrolling with the thumb or arrows still works.
        if( ViewHelper.FindVisualParent<ScrollBar>(( DependencyObject )e.OriginalSource) == null ) {
            e.Handled = e.ChangedButton == System.Windows.Input.MouseButton.Left;
        }
    }
}
