/*
 * Immutable closed integer interval [From, To] with value equality and tests for containment,
 * overlap and intersection. The constructor does not reorder or check its ends, so From may exceed
 * To.
 */
using System;

namespace WPFCommon.Models
{
    [Serializable]
    public readonly struct IntRange : IRange<int>, IFormattable, IEquatable<IntRange>
    {
        public IntRange(int from, int to)
        {
            From = from;
            To = to;
        }

        public int From { get; }
        public int To { get; }

        public override bool Equals(object obj)
        {
            if (obj is IntRange range)
            {
                return Equals(range);
            }

            return false;
        }

        public bool Equals(IntRange other)
        {
            return From == other.From &&
                    To == other.To;
        }

        public override int GetHashCode()
        {
            int hashCode = -1781160927;
            hashCode = hashCode * -1521134295 + From.GetHashCode();
            hashCode = hashCode * -1521134295 + To.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return $"[{From}, {To}]";
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return $"[{From.ToString(format, formatProvider)}, {To.ToString(format, formatProvider)}]";
        }

        public static bool operator ==(IntRange left, IntRange right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(IntRange left, IntRange right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Both ends are inclusive: [2, 5] contains 2 and 5.
        /// </summary>
        public bool IsInside(int x) => x >= From && x <= To;
        public bool IsInside(IntRange range) => IsInside(range.From) && IsInside(range.To);

        /// <summary>
        /// The check runs in both directions because containment can go either way: for this [3, 4]
        /// and range [1, 10], neither 1 nor 10 lies inside [3, 4], but range.IsInside(3) is true.
        /// </summary>
        public bool IsOverlapping(IntRange range)
            => IsInside(range.From) || IsInside(range.To) ||
            range.IsInside(From) || range.IsInside(To);

        /// <summary>
        /// Takes the larger start and the smaller end: [1, 5] and [3, 8] give [3, 5]. Disjoint
        /// ranges such as [1, 3] and [5, 8] give [5, 3], with From greater than To.
        /// </summary>
        public IntRange Intersection(IntRange range)
            => new IntRange(Math.Max(From, range.From),
                            Math.Min(To, range.To));
    }
}
