/*
 * Checks that a path exists as a file or folder, then asks FileHelper to reveal it in the file
 * browser or open it with the default program. Any failure, whether a missing path or an exception
 * returned by FileHelper, goes to the OnException callback, and the method returns false.
 */
using System;
using System.IO;

namespace WPFCommon.Helpers
{
    public static class FileActionHelper
    {
        /// <summary>
        /// Receives each failure from both methods; when unset, failures show only as a false
        /// result.
        /// </summary>
        public static Action<Exception> OnException {  get; set; }

        public static bool ShowInExplorerWithMessage( this string filePath)
        {
            Exception exception = null;
            var fileexist = System.IO.File.Exists(filePath);
            var folderexist = System.IO.Directory.Exists(filePath);
            if (!fileexist && !folderexist)
            {
                exception = new Exception("路径不存在："+filePath);
            }
            if (exception == null)
            {
                // A null result from FileHelper is treated as success.
                exception = FileHelper.ShowInExplorer(filePath);
            }

            if (exception != null)
            {
                OnException?.Invoke(exception);
                return false;
            }
            return true;
        }

        public static bool OpenPathInSystemDefaultWithMessage(this string filePath)
        {
            Exception exception = null;
            var fileexist = System.IO.File.Exists(filePath);
            var folderexist = System.IO.Directory.Exists(filePath);
            if (!fileexist && !folderexist)
            {
                exception = new Exception("路径不存在：" + filePath);
            }
            if (exception == null)
            {
                exception = FileHelper.OpenPathInSystemDefault(filePath);
            }

            if (exception != null)
            {
                OnException?.Invoke(exception);
                return false;
            }
            return true;
        }
    }
}
