/*
 * Checks the two string equality comparers. Case variants must be equal with matching hashes, and
 * a relative path must equal its full form in any case. For both comparers, null must equal only
 * null and hash to 0.
 */
using WPFCommon.Comparers;

namespace WPFCommon.Tests;

public class ComparerTests
{
    public static TheoryData<IEqualityComparer<string>> Comparers => new()
    {
        new CaseInsensitiveStringComparer(),
        new FilePathStringComparer(),
    };

    [Fact]
    public void CaseVariantsAreEqualWithEqualHashes()
    {
        var comparer = new CaseInsensitiveStringComparer();

        Assert.True(comparer.Equals("Hello", "hELLO"));
        Assert.Equal(comparer.GetHashCode("Hello"), comparer.GetHashCode("hELLO"));
        Assert.False(comparer.Equals("Hello", "World"));
    }

    [Fact]
    public void RelativePathEqualsItsFullPathInAnyCase()
    {
        var comparer = new FilePathStringComparer();
        string full = Path.Combine(Environment.CurrentDirectory, "Some", "File.txt");
        // This differs from full only in letter case and in being relative to the current
        // directory, yet it must count as the same file, with the same hash.
        string relative = Path.Combine("some", "file.TXT");

        Assert.True(comparer.Equals(relative, full));
        Assert.Equal(comparer.GetHashCode(relative), comparer.GetHashCode(full));
        Assert.False(comparer.Equals(relative, Path.Combine("some", "other.txt")));
    }

    [Theory]
    [MemberData(nameof(Comparers))]
    public void NullEqualsOnlyNull(IEqualityComparer<string> comparer)
    {
        Assert.True(comparer.Equals(null, null));
        Assert.False(comparer.Equals(null, "a"));
        Assert.False(comparer.Equals("a", null));
        // null! passes null through GetHashCode's non-nullable parameter.
        Assert.Equal(0, comparer.GetHashCode(null!));
    }
}
