using System;
using System.Runtime.Serialization;

namespace WPFCommon.Data
{
    /// <summary>
    /// A vector whose components can be changed in place.
    /// </summary>
    [Serializable]
    [DataContract]
    public record struct Vector2Mutable<T>
    {
        [DataMember]
        public T X { get; set; }
        [DataMember]
        public T Y { get; set; }

        public Vector2Mutable(T x, T y)
        {
            X = x;
            Y = y;
        }
    }
}
