/*
 * Flags of Windows versions with one bit each from 1 upward, so sets can be combined, e.g.
 * Windows10 | Windows11 = 0x30.
 */
using System;
using System.ComponentModel;

namespace WPFCommon.Enums;

[Flags]
public enum WindowsVersion
{
    [Description("Unknown")]
    Unknown = 1,
    [Description("Windows 7")]
    Windows7 = 2,
    [Description("Windows 8")]
    Windows8 = 4,
    [Description("Windows 8.1")]
    Windows8_1 = 8,
    [Description("Windows 10")]
    Windows10 = 0x10,
    [Description("Windows 11")]
    Windows11 = 0x20
}
