namespace WPFCommon.Helpers;

public static class StringHelper
{
    /// <summary>
    /// Null, empty and white-space-only strings are blank.
    /// </summary>
    public static bool IsBlank(this string? str) => string.IsNullOrWhiteSpace(str);

    public static bool IsNotBlank(this string? str) => !IsBlank(str);

    public static string FormatEx(this string format, params object?[] args) => string.Format(format, args);
}
