/*
 * Tests for Vector2F: component-wise arithmetic, clamping each axis, ordering by magnitude or by
 * one axis through comparers, the type check in CompareTo, and conversion to Vector2, Vector2Int
 * and Point.
 */
using WPFCommon.Data;
using WPFCommon.Enums;

namespace WPFCommon.Tests;

public class Vector2FTests
{
    [Fact]
    public void OperatorsWorkComponentWise()
    {
        var a = new Vector2F(1, 2);
        var b = new Vector2F(3, 4);

        Assert.Equal(new Vector2F(4, 6), a + b);
        Assert.Equal(new Vector2F(-2, -2), a - b);
        Assert.Equal(new Vector2F(-1, -2), -a);
        Assert.Equal(new Vector2F(3, 8), a * b);
        // Divides per component: 3/1 and 4/2 give (3, 2).
        Assert.Equal(new Vector2F(3, 2), b / a);
        Assert.Equal(new Vector2F(2, 4), a * 2);
        Assert.Equal(new Vector2F(0.5f, 1), a / 2);
    }

    [Fact]
    public void BoundClampsEachAxis()
    {
        // Each axis is clamped to 0 through 3: 5 becomes 3 and -1 becomes 0.
        Assert.Equal(new Vector2F(3, 0), new Vector2F(5, -1).Bound(Vector2F.Zero, new Vector2F(3, 3)));
        Assert.Equal(new Vector2F(1, 2), new Vector2F(1, 2).Bound(Vector2F.Zero, new Vector2F(3, 3)));
    }

    [Fact]
    public void OrdersByMagnitudeOrByTheChosenAxis()
    {
        var longX = new Vector2F(4, 0);
        var longY = new Vector2F(0, 5);
        var small = new Vector2F(1, 1);
        var vectors = new List<Vector2F> { longY, longX, small };

        // Both vectors have magnitude 5, so the default comparison ranks them equal.
        Assert.Equal(0, new Vector2F(3, 4).CompareTo(new Vector2F(4, 3)));
        Assert.True(small.CompareTo(longX) < 0);
        vectors.Sort(Vector2F.GetComparer(Vector2SortMode.Magnitude));
        Assert.Equal([small, longX, longY], vectors);
        vectors.Sort(Vector2F.GetComparer(Vector2SortMode.X));
        // By X the keys are 0, 1 and 4 for longY, small and longX.
        Assert.Equal([longY, small, longX], vectors);
        vectors.Sort(Vector2F.GetComparer(Vector2SortMode.Y));
        // By Y the keys are 0, 1 and 5 for longX, small and longY.
        Assert.Equal([longX, small, longY], vectors);
    }

    [Fact]
    public void ComparingWithAnotherTypeThrows()
    {
        IComparable vector = new Vector2F(1, 1);

        var ex = Assert.Throws<ArgumentException>(() => vector.CompareTo("text"));
        Assert.StartsWith("Object is not a Vector2F.", ex.Message);
    }

    [Fact]
    public void ConversionsFloorTowardNegativeInfinity()
    {
        var vector = new Vector2F(-1.5f, 2.75f);

        Assert.Equal(new Vector2(-1.5, 2.75), vector.ToVector2());
        // -1.5 floors to -2, where truncation would give -1; 2.75 floors to 2.
        Assert.Equal(new Vector2Int(-2, 2), vector.ToVector2Int());
        Assert.Equal(new System.Drawing.Point(-2, 2), vector.ToPoint());
    }
}
