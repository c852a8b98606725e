/*
 * Adds keyboard shortcuts to popup windows. Each call creates new RoutedCommands, attaches their
 * handlers through CommandBindings, and maps keys to them through InputBindings on the same
 * window, so the commands are handled within that window. Escape records a denial and closes the
 * window. Enter records a confirmation and closes, unless the optional validator rejects it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using WPFCommon.Globalization;

namespace WPFCommon.Helpers
{
    public static class WindowHotKeyActionsHelper
    {
        /// <summary>
        /// With no validator, Enter always confirms.
        /// </summary>
        public static void PopupWindowEscapeAndEnter(IConfirmDenyWindow window, Func<bool>? isConfirmValid = null)
        {
            // These commands are new on every call, so no other window has bindings for them.
            var escapeCommand = new RoutedCommand();
            var enterCommand = new RoutedCommand();

            window.Self.CommandBindings.Add(
                new CommandBinding(
                    escapeCommand,
                    (s, e) =>
                    {
                        // Confirm is set before Close, so code that reads it while the window
                        // closes, or after it has closed, sees the result.
                        window.Confirm = false;
                        window.Self.Close();
                    }));

            window.Self.InputBindings.Add(new InputBinding(escapeCommand, new KeyGesture(Key.Escape)));

            window.Self.CommandBindings.Add(
                new CommandBinding(
                    enterCommand,
                    (s, e) =>
                    {
                        // When the validator returns false, the window stays open and Confirm
                        // keeps its previous value.
                        if (isConfirmValid is not null && !isConfirmValid()) return;

                        window.Confirm = true;
                        window.Self.Close();
                    }));

            window.Self.InputBindings.Add(new InputBinding(enterCommand, new KeyGesture(Key.Enter)));
        }

        /// <summary>
        /// Works on a plain Window, which has no Confirm flag, so Escape only closes it.
        /// </summary>
        public static void PopupWindowEscape(Window window)
        {
            var escapeCommand = new RoutedCommand();

            window.CommandBindings.Add(
                new CommandBinding(
                    escapeCommand,
                    (s, e) =>
                    {
                        window.Close();
                    }));

            window.InputBindings.Add(new InputBinding(escapeCommand, new KeyGesture(Key.Escape)));
        }
    }
}
