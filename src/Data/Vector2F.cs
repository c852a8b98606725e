/*
 * An immutable two-float vector. Only X and Y are serialized as data members, and the IVector2
 * interface sees them widened to double. Instances order by magnitude by default, and GetComparer
 * also offers ordering by X or Y. Arithmetic works component by component. Conversions lead to and
 * from drawing points and sizes, mutable vectors and other vector types. Bound clamps by editing a
 * mutable copy and converting it back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Media.Media3D;
using WPFCommon.Enums;
using WPFCommon.Helpers;
using WPFCommon.Interfaces;
using WPFCommon.Properties;

namespace WPFCommon.Data
{
    [Serializable]
    [DataContract]
    public readonly record struct Vector2F : IVector2, IComparable, IComparable<Vector2F>
    {
        public static readonly Vector2F Zero = new(0, 0);
        public static readonly Vector2F One = new(1, 1);
        public static readonly Vector2F Max = new(float.MaxValue, float.MaxValue);
        /// <summary>
        /// float.Equals treats NaN as equal to NaN, so record equality still matches this value.
        /// </summary>
        public static readonly Vector2F Invalid = new(float.NaN, float.NaN);

        /// <summary>
        /// Works in float before the square root, so (0,0) and (3,4) give 5.
        /// </summary>
        public static float Distance(Vector2F a, Vector2F b)
        {
            float diffX = a.X - b.X;
            float diffY = a.Y - b.Y;
            return (float)Math.Sqrt(diffX * diffX + diffY * diffY);
        }

        /// <summary>
        /// These explicit members widen the float fields to double for IVector2 callers.
        /// </summary>
        double IVector2.X => X;
        double IVector2.Y => Y;
        double IVector2.Magnitude => Magnitude;

        /// <summary>
        /// Ordering uses magnitude alone, so (3,4), (4,3) and (0,5) compare as 0 even though they
        /// are not Equal.
        /// </summary>
        public int CompareTo(Vector2F other)
        {
            return Magnitude.CompareTo(other.Magnitude);
        }

        int IComparable.CompareTo(object obj)
        {
            if (obj is Vector2F v)
            {
                return CompareTo(v);
            }
            // Any argument that is not a Vector2F, null included, throws here.
            throw new ArgumentException(Resources.ObjectIsNot.FormatEx("Vector2F"), nameof(obj));
        }

        /// <summary>
        /// Mode X or Y orders by that component, and every other mode orders by magnitude.
        /// </summary>
        public static IComparer<Vector2F> GetComparer(Vector2SortMode mode)
        {
            return mode switch
            {
                Vector2SortMode.X => Comparer<Vector2F>.Create((a, b) => a.X.CompareTo(b.X)),
                Vector2SortMode.Y => Comparer<Vector2F>.Create((a, b) => a.Y.CompareTo(b.Y)),
                _ => Comparer<Vector2F>.Create((a, b) => a.Magnitude.CompareTo(b.Magnitude)),
            };
        }

        [DataMember]
        public float X { get; init; }
        [DataMember]
        public float Y { get; init; }
        public float MagnitudeFloat => (float)Magnitude;
        /// <summary>
        /// The squares and their sum are computed in float, and only the square root runs in
        /// double. As a result Max gives positive infinity.
        /// </summary>
        public double Magnitude => Math.Sqrt(X * X + Y * Y);

        public Vector2F()
        {
            X = 0;
            Y = 0;
        }
        public Vector2F(float size)
        {
            X = size;
            Y = size;
        }
        public Vector2F(float x, float y)
        {
            X = x;
            Y = y;
        }
        public Vector2F(System.Drawing.Point point)
        {
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        /// Floors rather than truncates, so -0.5 becomes -1 and not 0. ToVector2Int does the same.
        /// </summary>
        public System.Drawing.Point ToPoint() { return new System.Drawing.Point((int)Math.Floor(X), (int)Math.Floor(Y)); }
        public Vector2 ToVector2() { return new Vector2(X, Y); }
        public Vector2Int ToVector2Int() { return new Vector2Int((int)Math.Floor(X), (int)Math.Floor(Y)); }

        public override string ToString()
        {
            return $"Vector2F: ({X}, {Y})";
        }

        public static implicit operator Vector2F(System.Drawing.Point point) { return new Vector2F(point.X, point.Y); }
        public static implicit operator Vector2F(System.Drawing.Size size) { return new Vector2F(size.Width, size.Height); }
        public static implicit operator Vector2F(Vector2Mutable<float> vec2) { return new Vector2F(vec2.X, vec2.Y); }
        public static implicit operator Vector2Mutable<float>(Vector2F vec2) { return new Vector2Mutable<float>(vec2.X, vec2.Y); }
        /// <summary>
        /// Produces text such as "Vector2F: (1, 2)" through ToString.
        /// </summary>
        public static implicit operator string(Vector2F vec) { return vec.ToString(); }

        public static Vector2F operator +(Vector2F v1, Vector2F v2)
        {
            return new Vector2F(v1.X + v2.X, v1.Y + v2.Y);
        }

        public static Vector2F operator -(Vector2F v1, Vector2F v2)
        {
            return new Vector2F(v1.X - v2.X, v1.Y - v2.Y);
        }

        public static Vector2F operator -(Vector2F v)
        {
            return new Vector2F(-v.X, -v.Y);
        }

        /// <summary>
        /// Multiplies component by component rather than taking a dot product, so (2,3) times (4,5)
        /// gives (8,15).
        /// </summary>
        public static Vector2F operator *(Vector2F v1, Vector2F v2)
        {
            return new Vector2F(v1.X * v2.X, v1.Y * v2.Y);
        }

        /// <summary>
        /// A zero component yields infinity or NaN by float rules and throws no exception.
        /// </summary>
        public static Vector2F operator /(Vector2F v1, Vector2F v2)
        {
            return new Vector2F(v1.X / v2.X, v1.Y / v2.Y);
        }

        public static Vector2F operator *(Vector2F v1, float f)
        {
            return new Vector2F(v1.X * f, v1.Y * f);
        }

        public static Vector2F operator /(Vector2F v1, float f)
        {
            return new Vector2F(v1.X / f, v1.Y / f);
        }

        /// <summary>
        /// Clamps each component into [from, to]. For example, (5,-1) bounded by (0,0) and (3,3)
        /// gives (3,0). Because of the else-if, the lower bound wins when from exceeds to.
        /// </summary>
        public Vector2F Bound(Vector2F from, Vector2F to)
        {
            var v = (Vector2Mutable<float>)this;

            if (v.X < from.X)
                v.X = from.X;
            else if (v.X > to.X)
                v.X = to.X;

            if (v.Y < from.Y)
                v.Y = from.Y;
            else if (v.Y > to.Y)
                v.Y = to.Y;

            return v;
        }
    }
}
