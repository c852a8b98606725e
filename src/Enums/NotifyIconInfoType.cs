/*
 * Four notify icon info kinds: None, Info, Warning and Error.
 */
namespace WPFCommon.Enums;

public enum NotifyIconInfoType
{
    None,
    Info,
    Warning,
    Error
}
