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
    (
        [property: DataMember] T X,
        [property: DataMember] T Y
    );
}
