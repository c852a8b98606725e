using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace WPFCommon.Models
{
    [Serializable]
    [DataContract]
    public readonly record struct VersionStruct
    (
        [property: DataMember] int Major,
        [property: DataMember] int Minor,
        [property: DataMember] int Product,
        [property: DataMember] int Revision
    ) : IComparable<VersionStruct>
    {
        public string FullVersion => $"{Major}.{Minor}.{Product}.{Revision}";
        public string ShortVersion => $"{Major}.{Minor}.{Product}";
        public string ShorterVersion => $"{Major}.{Minor}";

        public override string ToString() => FullVersion;

        public int CompareTo(VersionStruct other)
        {
            var res = Major.CompareTo(other.Major);
            if (res != 0) return res;

            res = Minor.CompareTo(other.Minor);
            if (res != 0) return res;

            res = Product.CompareTo(other.Product);
            if (res != 0) return res;

            return Revision.CompareTo(other.Revision);
        }

        /// <summary>
        /// Equality comes from the record struct itself, so these operators agree with == for the
        /// same four fields.
        /// </summary>
        public static bool operator >(VersionStruct left, VersionStruct right) => left.CompareTo(right) > 0;
        public static bool operator <(VersionStruct left, VersionStruct right) => left.CompareTo(right) < 0;
        public static bool operator >=(VersionStruct left, VersionStruct right) => left.CompareTo(right) >= 0;
        public static bool operator <=(VersionStruct left, VersionStruct right) => left.CompareTo(right) <= 0;

        /// <summary>
        /// Generates the version from the <paramref name="info"/>, generated from the 
        /// Process Module - <seealso cref="ProcessModule"/>.FileVersionInfo.
        /// </summary>
        /// <param name="info">The version to convert.</param>
        /// <returns>The <see cref="VersionStruct"/> version.</returns>
        public static VersionStruct FromFileVersionInfo(FileVersionInfo info)
            => new(info.FileMajorPart,
                   info.FileMinorPart,
                   info.FileBuildPart,
                   info.FilePrivatePart);

        /// <summary>
        /// Generates the version from the <paramref name="version"/>, generated from the 
        /// C# version - <seealso cref="Version"/>.
        /// </summary>
        /// <param name="version">The version to convert.</param>
        /// <returns>The <see cref="VersionStruct"/> version.</returns>
        public static VersionStruct FromVersion(Version version)
            => new(version.Major,
                   version.Minor,
                   version.Build,
                   version.Revision);
    }
}
