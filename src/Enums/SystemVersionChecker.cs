/*
 * Maps Environment.OSVersion to a WindowsVersion value. Non-NT platforms and unlisted versions
 * give Unknown.
 */
using System;

namespace WPFCommon.Enums;

public class SystemVersionChecker
{
    public static WindowsVersion GetWindowsVersion()
    {
        var osVersion = Environment.OSVersion;
        var version = osVersion.Version;

        if (osVersion.Platform != PlatformID.Win32NT) return WindowsVersion.Unknown;
        return version.Major switch
        {
            6 => version.Minor switch
            {
                1 => WindowsVersion.Windows7,
                2 => WindowsVersion.Windows8,
                3 => WindowsVersion.Windows8_1,
                _ => WindowsVersion.Unknown
            },
            10 => version.Build >= 22000 
                ? WindowsVersion.Windows11
                : WindowsVersion.Windows10,
            _ => WindowsVersion.Unknown
        };
    }
}
