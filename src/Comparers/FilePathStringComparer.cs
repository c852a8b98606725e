/*
 * Equality comparer for file path strings that resolves each path to a full path before an ordinal
 * case-insensitive comparison. Because of this, "a.txt" and ".\A.TXT" match when both are resolved
 * against the same current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace WPFCommon.Comparers;

public class FilePathStringComparer : IEqualityComparer<string>
{
    private readonly StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

    public bool Equals(string? x, string? y)
    {
        // 处理null情况
        if (x == null && y == null)
            return true;
        if (x == null || y == null)
            return false;

        try
        {
            // 标准化路径（处理相对路径和不同大小写）
            string normalizedX = Path.GetFullPath(x);
            string normalizedY = Path.GetFullPath(y);

            return _comparer.Equals(normalizedX, normalizedY);
        }
        catch (Exception)
        {
            // 如果路径无效，回退到字符串比较
            return _comparer.Equals(x, y);
        }
    }

    /// <summary>
    /// Hashes the same resolved form that Equals compares and falls back to the raw string when
    /// resolution throws, so paths that compare equal also hash alike.
    /// </summary>
    public int GetHashCode(string? obj)
    {
        if (obj == null)
            return 0;

        try
        {
            // 标准化路径后计算哈希
            string normalized = Path.GetFullPath(obj);
            return _comparer.GetHashCode(normalized);
        }
        catch (Exception)
        {
            return _comparer.GetHashCode(obj);
        }
    }
}
