/*
 * Adds two keyboard behaviours to text boxes through attached flags: Enter moves focus to the next
 * control, and Escape restores the text the box held when it last got focus, then drops focus. The
 * Escape behaviour keeps its snapshot in a private attached property on each TextBox, written on
 * GotFocus and read on Escape. For that reason focus must arrive after the flag is enabled before
 * Escape can restore anything. Enter applies to any TextBoxBase, Escape only to TextBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFCommon.Extensions;

public static class TextBoxExtension
{
    public static readonly DependencyProperty HandleEnterToNextFocusProperty =
        DependencyProperty.RegisterAttached(
            "HandleEnterToNextFocus",
            typeof(bool),
            typeof(TextBoxExtension),
            new PropertyMetadata(
                false,
                OnHandleEnterToNextFocusChanged
            )
        );

    public static readonly DependencyProperty HandleEscapeToUndoTextProperty =
        DependencyProperty.RegisterAttached(
            "HandleEscapeToUndoText",
            typeof(bool),
            typeof(TextBoxExtension),
            new PropertyMetadata(
                false,
                OnHandleEscapeToUndoTextChanged
            )
        );

    /// <summary>
    /// Holds a per-box snapshot of Text taken on focus; null means no snapshot has been taken since
    /// the behaviour was enabled.
    /// </summary>
    private static readonly DependencyProperty EscapeTextCacheProperty =
        DependencyProperty.RegisterAttached(
            "EscapeTextCache",
            typeof(string),
            typeof(TextBoxExtension),
            new PropertyMetadata(
                null
            )
        );


    public static bool GetHandleEnterToNextFocus(DependencyObject obj) => ( bool )obj.GetValue(HandleEnterToNextFocusProperty);

    public static void SetHandleEnterToNextFocus(DependencyObject obj, bool value) => obj.SetValue(HandleEnterToNextFocusProperty, value);

    private static void OnHandleEnterToNextFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is TextBoxBase textBoxBase ) {
            if( e.NewValue is bool value && value ) {
                textBoxBase.KeyDown += KeyDown_Enter;
            } else {
                textBoxBase.KeyDown -= KeyDown_Enter;
            }
        }
    }

    private static void KeyDown_Enter(object sender, KeyEventArgs e)
    {
        if( sender is TextBoxBase textBoxBase ) {
            if( e.Key == Key.Enter ) {
                // Clearing focus first makes the box give up keyboard focus before traversal.
                // MoveFocus then goes to the next stop in tab order, starting from this box.
                Keyboard.ClearFocus();
                textBoxBase.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                if( Keyboard.FocusedElement is TextBox tb ) {
                    // Places the caret at the end of the newly focused TextBox, for example at 5
                    // for the text "12345"; null text gives 0.
                    tb.SelectionStart = tb.Text?.Length ?? 0;
                }

                e.Handled = true;
            }
        }
    }

    public static bool GetHandleEscapeToUndoText(DependencyObject obj) => ( bool )obj.GetValue(HandleEscapeToUndoTextProperty);

    public static void SetHandleEscapeToUndoText(DependencyObject obj, bool value) => obj.SetValue(HandleEscapeToUndoTextProperty, value);

    private static void OnHandleEscapeToUndoTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if( d is TextBox textBox ) {
            if( e.NewValue is bool value && value ) {
                textBox.KeyDown  += KeyDown_Escape;
                textBox.GotFocus += TextBox_GotFocus;
            } else {
                textBox.KeyDown  -= KeyDown_Escape;
                textBox.GotFocus -= TextBox_GotFocus;
            }
        }
    }

    private static string? GetEscapeTextCache(DependencyObject obj) => ( string? )obj.GetValue(EscapeTextCacheProperty);

    private static void SetEscapeTextCache(DependencyObject obj, string? value) => obj.SetValue(EscapeTextCacheProperty, value);

    private static void TextBox_GotFocus(object sender, RoutedEventArgs e)
    {
        if( sender is TextBox textBox ) {
            SetEscapeTextCache(textBox, textBox.Text);
        }
    }

    private static void KeyDown_Escape(object sender, KeyEventArgs e)
    {
        if( sender is TextBox textBox ) {
            if( e.Key == Key.Escape ) {
                // Example: the box gets focus holding "abc", the user types "abcd", and Escape
                // puts back "abc". With no snapshot the text is left as typed.
                if( GetEscapeTextCache(textBox) is string escapeText ) {
                    textBox.Text = escapeText;
                }

                // Clearing the logical focus in the box's focus scope as well as keyboard focus
                // keeps the scope from handing focus back to this box later.
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(textBox), null);
                Keyboard.ClearFocus();

                e.Handled = true;
            }
        }
    }
}
