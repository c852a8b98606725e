/*
 * Checks the helper extensions and range models with small hand-traced cases. It covers DataTable
 * column lookup and disposal, Unix timestamp conversion, dictionary lookup and merging, enum and
 * Guid conversion, and seeded random values. It also covers range inclusion, overlap and distance,
 * derived-type search, SerializationInfo lookup, and the Windows-only checks when run elsewhere.
 */
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using WPFCommon.Enums;
using WPFCommon.Helpers;
using WPFCommon.Models;

namespace WPFCommon.Tests;

public class HelperTests
{
    [Fact]
    public void TryGetColumnFindsOnlyKnownNames()
    {
        using var table = new DataTable();
        var column = table.Columns.Add("Name");

        Assert.Same(column, table.TryGetColumn("Name"));
        Assert.Null(table.TryGetColumn("Missing"));
        // A null name gives null rather than throwing.
        Assert.Null(table.TryGetColumn(null!));
    }

    [Fact]
    public void DisposeTotalLeavesNoColumns()
    {
        var table = new DataTable();
        table.Columns.Add("A").ExtendedProperties["key"] = 1;
        table.Columns.Add("B");

        table.DisposeTotal();

        Assert.Empty(table.Columns);
    }

    [Fact]
    public void UnixTimestampsRoundTrip()
    {
        // Each timestamp goes to a DateTime and back and must come out unchanged, in seconds and
        // in milliseconds.
        Assert.Equal(1_700_000_000, DateTimeHelper.GetUnixTimestampInSeconds(DateTimeHelper.ConvertFromUnixTimestampInSeconds(1_700_000_000)));
        Assert.Equal(1_700_000_000_123, DateTimeHelper.GetUnixTimestampInMilliseconds(DateTimeHelper.ConvertFromUnixTimestampInMilliseconds(1_700_000_000_123)));
    }

    [Fact]
    public void UnixSecondsTruncateTowardZero()
    {
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // A shift of 1.9 seconds either side of the epoch gives 1 and -1: the fraction is cut
        // toward zero, whereas flooring would give -2 for the second case.
        Assert.Equal(1, DateTimeHelper.GetUnixTimestampInSeconds(epoch.AddSeconds(1.9)));
        Assert.Equal(-1, DateTimeHelper.GetUnixTimestampInSeconds(epoch.AddSeconds(-1.9)));
    }

    [Fact]
    public void GetOrDefaultFallsBackOnlyForMissingKeys()
    {
        IReadOnlyDictionary<string, int> generic = new Dictionary<string, int> { ["zero"] = 0 };
        var table = new Hashtable { ["a"] = 1 };

        // A stored 0 is returned even though it equals the type's default; only an absent key
        // gives the fallback.
        Assert.Equal(0, generic.GetOrDefault("zero", 5));
        Assert.Equal(5, generic.GetOrDefault("missing", 5));
        Assert.Equal(1, table.GetOrDefault("a"));
        Assert.Equal("none", table.GetOrDefault("missing", (object)"none"));
        Assert.Equal(1, table.GetOrDefault<int>("a"));
        Assert.Equal(7, table.GetOrDefault<int>("missing", 7));
    }

    [Fact]
    public void MergesOverwriteOrThrowOnADuplicate()
    {
        var first = new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 };
        var second = new Dictionary<string, int> { ["b"] = 3 };

        // On a shared key the later dictionary wins, so b ends as 3 from second, and the null
        // entry in the argument list is skipped. Passing true makes the shared key b throw
        // ArgumentException instead.
        var merged = DictionaryHelper.MergeNew(false, first, null!, second);
        Assert.Equal(new Dictionary<string, int> { ["a"] = 1, ["b"] = 3 }, merged);
        Assert.Throws<ArgumentException>(() => DictionaryHelper.MergeNew(true, first, second));

        var target = new Dictionary<string, int>(first);
        target.MergeInto(second, false);
        Assert.Equal(3, target["b"]);
        Assert.Throws<ArgumentException>(() => new Dictionary<string, int>(first).MergeInto(second, true));
    }

    [Theory]
    [InlineData("Monday", true, DayOfWeek.Monday)]
    [InlineData("5", true, DayOfWeek.Friday)]
    [InlineData(null, false, DayOfWeek.Sunday)]
    [InlineData("junk", false, DayOfWeek.Sunday)]
    public void EnumsConvertFromNamesAndNumbers(string? value, bool converts, DayOfWeek expected)
    {
        // Names and numeric strings both convert, so "5" becomes Friday. On failure, result holds
        // the default, Sunday, while SafeToEnum returns the Saturday it was given; null! lets the
        // null case reach the extension.
        Assert.Equal(converts, value!.TryConvertToEnum(out DayOfWeek result));
        Assert.Equal(expected, result);
        Assert.Equal(converts ? expected : DayOfWeek.Saturday, value!.SafeToEnum(DayOfWeek.Saturday));
    }

    [Fact]
    public void SafeGuidReplacesOnlyTheEmptyGuid()
    {
        var id = Guid.NewGuid();

        Assert.Equal(id, id.SafeGuid());
        // The empty Guid is replaced by some non-empty value, while any other Guid comes back
        // unchanged.
        Assert.NotEqual(Guid.Empty, Guid.Empty.SafeGuid());
    }

    [Fact]
    public void RandomValuesStayWithinTheirBounds()
    {
        // A fixed seed repeats the same draws on every run, so any failure can be reproduced.
        var random = new Random(42);
        var start = new DateTime(2020, 1, 1);

        for (int i = 0; i < 200; i++)
        {
            // Upper bounds are exclusive: 5 to 10 yields 5 through 9, and a three-day span yields
            // dates no later than two days after start.
            Assert.InRange(RandomHelper.GetRandomInt(5, 10, random), 5, 9);
            var d = RandomHelper.GetRandomDouble(2, 5, random);
            Assert.True(d >= 2 && d < 5);
            // Characters stay within printable ASCII, from space to tilde.
            Assert.InRange(RandomHelper.GetRandomChar(random), ' ', '~');
            Assert.InRange(RandomHelper.GetRandomDate(start, start.AddDays(3), random), start, start.AddDays(2));
            Assert.True(Enum.IsDefined(RandomHelper.GetRandomEnum<DayOfWeek>(random)));
        }
        Assert.All(RandomHelper.GetRandomString(50, random), c => Assert.InRange(c, '0', 'Z'));
    }

    [Fact]
    public void ShuffleKeepsTheElements()
    {
        var list = Enumerable.Range(0, 20).ToList();

        RandomHelper.Shuffle(list, new Random(1));

        // Sorting the shuffled list must give 0 to 19 again, so no element was lost or duplicated.
        Assert.Equal(Enumerable.Range(0, 20), list.Order());
    }

    [Fact]
    public void RandomElementRefusesNullAndEmptyLists()
    {
        // Null and empty inputs throw different exception types, and a one-element array returns
        // that element.
        Assert.Throws<ArgumentNullException>(() => RandomHelper.GetRandomElement<int>(null!));
        Assert.Throws<ArgumentException>(() => RandomHelper.GetRandomElement(Array.Empty<int>()));
        Assert.Equal(3, RandomHelper.GetRandomElement(new[] { 3 }));
    }

    [Fact]
    public void IntRangeTestsInclusionAndOverlap()
    {
        var outer = new IntRange(1, 10);
        var inner = new IntRange(3, 4);

        // Both ends are inclusive, so 10 is inside 1..10 and 11 is not.
        Assert.True(outer.IsInside(10));
        Assert.False(outer.IsInside(11));
        Assert.True(outer.IsInside(inner));
        Assert.False(inner.IsInside(outer));
        Assert.True(inner.IsOverlapping(outer));
        Assert.True(outer.IsOverlapping(inner));
        Assert.False(inner.IsOverlapping(new IntRange(5, 8)));
        // Intersecting 1..10 with 3..20 keeps the larger start and the smaller end, giving 3..10.
        Assert.Equal(new IntRange(3, 10), outer.Intersection(new IntRange(3, 20)));
    }

    [Fact]
    public void OverlapIsInclusiveAndNullWhenDisjoint()
    {
        // The touching ranges 1..3 and 3..5 share the single point 3, while 1..2 and 3..5 share
        // nothing, which gives null.
        Assert.Equal(new IntRange(3, 3), RangeHelper.GetOverlap(new IntRange(1, 3), new IntRange(3, 5)));
        Assert.Null(RangeHelper.GetOverlap(new IntRange(1, 2), new IntRange(3, 5)));
    }

    [Fact]
    public void DistanceIgnoresDirectionWhichIsValidTells()
    {
        // The reversed range 5..2 still has a distance of 3 but is not valid; the zero-length 2..2
        // counts as valid.
        Assert.Equal(3, new IntRange(5, 2).GetDistance());
        Assert.False(new IntRange(5, 2).IsValid());
        Assert.True(new IntRange(2, 2).IsValid());
        Assert.Equal(1.5, new DoubleRange(3, 1.5).GetDistance());
        Assert.False(new DoubleRange(3, 1.5).IsValid());
        Assert.True(new DoubleRange(1.5, 3).IsValid());
    }

    /// <summary>
    /// Types for the derived-type search: an interface, an open generic interface, an abstract
    /// base, a class with its subclass, and a class deriving from a closed generic.
    /// </summary>
    public interface IShape { }
    public interface IHandler<T> { }
    public abstract class ShapeBase : IShape { }
    public class Circle : ShapeBase, IHandler<int> { }
    public class Ring : Circle { }
    public class Box<T> { }
    public class IntBox : Box<int> { }

    public static TheoryData<Type, Type[]> DerivedTypes => new()
    {
        { typeof(IShape), new[] { typeof(Circle), typeof(Ring) } },
        { typeof(IHandler<>), new[] { typeof(Circle), typeof(Ring) } },
        { typeof(Box<>), new[] { typeof(IntBox) } },
        { typeof(Circle), new[] { typeof(Ring) } },
    };

    [Theory]
    [MemberData(nameof(DerivedTypes))]
    public void FindsConcreteDerivedClasses(Type target, Type[] expected)
    {
        // The candidates mix interfaces, an abstract class and concrete classes. Only the concrete
        // classes that implement or inherit the target are expected, in list order, including
        // through a closed form of an open generic.
        Type[] all = [typeof(IShape), typeof(IHandler<>), typeof(ShapeBase), typeof(Circle), typeof(Ring), typeof(IntBox)];

        Assert.Equal(expected, ReflectionHelper.FindAllDerivedTypes(all, target));
    }

    [Fact]
    public void SerializationValueFallsBackWhenMissing()
    {
#pragma warning disable SYSLIB0050
        // SYSLIB0050 flags formatter-serialization types; the warning is switched off only around
        // this constructor.
        var info = new SerializationInfo(typeof(object), new FormatterConverter());
#pragma warning restore SYSLIB0050
        info.AddValue("size", 5);

        Assert.Equal(5, info.TryGetValue<int>("size"));
        Assert.Equal(-1, info.TryGetValue("missing", -1));
    }

    [Fact]
    public void WindowsChecksAnswerSafelyOffWindows()
    {
        // Off Windows, the administrator check gives false, its nullable form gives null, and the
        // version is Unknown.
        Assert.False(SystemHelper.IsAdministratorSafe);
        Assert.Null(SystemHelper.TryGetIsAdministrator);
        Assert.Equal(WindowsVersion.Unknown, SystemVersionChecker.GetWindowsVersion());
    }
}
