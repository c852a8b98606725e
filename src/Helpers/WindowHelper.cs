/*
 * Wraps setting a window's owner and closing a window so that a thrown exception becomes a false
 * result, with the exception optionally handed back through an out parameter instead of
 * propagating.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace WPFCommon.Helpers
{
    public static class WindowHelper
    {
        public static bool SetOwnerSafe(this Window window, Window owner)
        {
            // The exception is discarded, so callers get only success or failure.
            return SetOwnerSafe(window, owner, out _);
        }

        public static bool SetOwnerSafe(this Window window, Window owner, out Exception? exception)
        {
            try
            {
                // Assigning Owner can throw, for example when the owner is the window itself or
                // has not been shown yet.
                window.Owner = owner;
                exception = null;
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool CloseSafe(this Window? window)
        {
            return CloseSafe(window, out _);
        }

        public static bool CloseSafe(this Window? window, out Exception? exception)
        {
            try
            {
                // A null window closes nothing but still counts as success and returns true.
                window?.Close();
                exception = null;
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }
}
