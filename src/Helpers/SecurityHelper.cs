using System.Security;
using System.Security.Permissions;
using System.Windows.Threading;
using System.Security.Principal;

namespace WPFCommon.Helpers;



    /// <summary>
    /// Security helper
    /// </summary>
    internal class SecurityHelper
    {
        #region UIWindow Permissions

        /// <summary>
        /// Demands an Unrestricted UI Permission. This is used by several classes
        /// that require this permission and use asserts to reduce the requirement
        /// for user's elevation of permissions.
        ///
        /// Typically used to gate an element that is asserted due to an event handler
        /// </summary>
        [SecurityCritical]
        internal static void DemandUIWindowPermission()
        {
            // The permission object is created on the first call and reused by every later demand.
            if (_allWindowsUIPermission == null)
            {
                _allWindowsUIPermission = new UIPermission(UIPermissionWindow.AllWindows);
            }

            _allWindowsUIPermission.Demand();
        }

        #region Data


        /// <summary>
        /// Null until DemandUIWindowPermission first runs; shared by all callers of this class.
        /// </summary>
        static UIPermission _allWindowsUIPermission = null;


        #endregion Data

        #endregion
    }
