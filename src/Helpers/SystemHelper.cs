/*
 * Reports whether the current Windows identity is in the built-in Administrators role, with
 * wrappers that absorb exceptions.
 */
using System.Windows;

using System;
using System.Security.Principal;

namespace WPFCommon.Helpers;

public class SystemHelper
{
    #region Administrator

    /// <summary>
    /// Maps any failure to false, which callers cannot tell apart from a non-administrator.
    /// </summary>
    public static bool IsAdministratorSafe {
        get {
            try {
                return IsAdministrator;
            } catch (Exception ex) {
                return false;
            }
        }
    }

    /// <summary>
    /// Returns null on failure, so callers can tell an unknown result from false.
    /// </summary>
    public static bool? TryGetIsAdministrator
    {
        get
        {
            try
            {
                return IsAdministrator;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// <br>https://stackoverflow.com/questions/11660184/c-sharp-check-if-run-as-administrator</br>
    /// <br>test menentukan user menggunakan administrator</br>
    /// </summary>
    public static bool IsAdministrator =>
        new WindowsPrincipal(WindowsIdentity.GetCurrent())
        .IsInRole(WindowsBuiltInRole.Administrator);

    #endregion
}
