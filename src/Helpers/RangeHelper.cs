/*
 * Intersects integer ranges and measures or validates int and double ranges, treating both
 * endpoints as inclusive.
 */
using System;
using System.Linq;
using WPFCommon.Models;

namespace WPFCommon.Helpers;

public static class RangeHelper
{
    public static IntRange? GetOverlap(IntRange i1, IntRange i2)
    {
        int begin = Math.Max(i1.From, i2.From);
        int end = Math.Min(i1.To, i2.To);
        // [1,5] and [3,8] give [3,5]; touching ranges [1,3] and [3,5] give [3,3]; disjoint ranges
        // yield null.
        return begin <= end ? new IntRange(begin, end) : (IntRange?)null;
    }

    public static int GetDistance(this IntRange range)
        => Math.Abs(range.To - range.From);

    public static double GetDistance(this DoubleRange range)
        => Math.Abs(range.To - range.From);

    public static bool IsValid(this IntRange range)
        => range.To >= range.From;

    public static bool IsValid(this DoubleRange range)
        => range.To >= range.From;
}
