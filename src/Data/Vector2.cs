/*
 * Immutable pair of doubles, serializable through both the Serializable and DataContract schemes,
 * with each component a data member.
 */
using System;
using System.Runtime.Serialization;

namespace WPFCommon.Data
{
    [Serializable]
    [DataContract]
    public readonly record struct Vector2
    {
        [DataMember]
        public double X { get; init; }
        [DataMember]
        public double Y { get; init; }

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
