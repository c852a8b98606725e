using System;
using System.Runtime.Serialization;

namespace WPFCommon.Data
{
    [Serializable]
    [DataContract]
    public readonly record struct Vector2Int
    {
        [DataMember]
        public int X { get; init; }
        [DataMember]
        public int Y { get; init; }

        public Vector2Int(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
