/*
 * Internal class with no members in the Commons namespace.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;
using WPFCommon.Helpers;

namespace WPFCommon.Commons
{
    internal class RuntimeInformation
    {
    }
}
