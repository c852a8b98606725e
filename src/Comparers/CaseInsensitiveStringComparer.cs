/*
 * Equality comparer for strings that ignores case under ordinal rules and treats two nulls as
 * equal.
 */
using System;
using System.Collections.Generic;

namespace WPFCommon.Comparers;

public class CaseInsensitiveStringComparer : IEqualityComparer<string>
{
    public bool Equals(string? x, string? y)
    {
        // 处理 null 情况
        if (x == null && y == null)
            return true;
        if (x == null || y == null)
            return false;

        // 不区分大小写比较
        return string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Null hashes to 0, and lowercasing first gives "ABC" and "abc" the same hash, as their
    /// equality requires.
    /// </summary>
    public int GetHashCode(string? obj)
    {
        // 处理 null 情况
        if (obj == null)
            return 0;

        // 统一转换为小写计算哈希码
        return obj.ToLowerInvariant().GetHashCode();
    }
}
