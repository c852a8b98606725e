/*
 * Immutable pair of integers whose positional properties are both DataContract members.
 */
using System;
using System.Runtime.Serialization;

namespace WPFCommon.Data
{
    [Serializable]
    [DataContract]
    public readonly record struct Vector2Int
    (
        [property: DataMember] int X,
        [property: DataMember] int Y
    );
}
