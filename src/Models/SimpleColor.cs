/*
 * ARGB color held as four bytes, serialized through its data-contract members and converted
 * implicitly to System.Drawing.Color, which ToColor also returns.
 */
using System;
using System.Runtime.Serialization;

namespace WPFCommon.Models
{
    [Serializable]
    [DataContract]
    public readonly record struct SimpleColor
    {
        /// <summary>
        /// Runs the property initializers, so every channel, alpha included, is 0: fully
        /// transparent black.
        /// </summary>
        public SimpleColor() { }

        public SimpleColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Alpha is fixed at 255, fully opaque.
        /// </summary>
        public SimpleColor(byte r, byte g, byte b)
        {
            A = 255;
            R = r;
            G = g;
            B = b;
        }

        [DataMember]
        public byte A { get; init; } = 0;

        [DataMember]
        public byte R { get; init; } = 0;

        [DataMember]
        public byte G { get; init; } = 0;

        [DataMember]
        public byte B { get; init; } = 0;

        public static implicit operator System.Drawing.Color(SimpleColor color)
            => System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);

        public System.Drawing.Color ToColor() => this;

        public override string ToString() => $"Color A:{A} R:{R} G:{G} B:{B}";
    }
}
