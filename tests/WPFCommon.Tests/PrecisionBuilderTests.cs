/*
 * Checks PrecisionBuilder's formatting under the invariant culture. It covers rounding to a
 * precision, with -1 keeping every digit, and trimming trailing zeros. It also covers switching to
 * scientific notation by digit count, by a trigger of one, or for a value too large for a decimal.
 */
using System.Globalization;
using WPFCommon.Data;

namespace WPFCommon.Tests;

public class PrecisionBuilderTests
{
    public PrecisionBuilderTests()
    {
        // Set in the constructor, so before each test runs, so that the expected strings, which
        // use a dot, do not depend on the host culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Theory]
    [InlineData(3, 1.23456, "1.235")]
    [InlineData(-1, 1.23456, "1.23456")]
    [InlineData(0, 2.6, "3")]
    public void FormatsWithTheGivenPrecision(int precision, double value, string expected)
    {
        Assert.Equal(expected, new PrecisionBuilder(precision, false, 0, false).GetResultString(value));
    }

    [Theory]
    [InlineData(2.5, "2.5")]
    [InlineData(5.0, "5")]
    public void RemovesTrailingZerosAndALoneDot(double value, string expected)
    {
        Assert.Equal(expected, new PrecisionBuilder(4, false, 0, true).GetResultString(value));
    }

    [Theory]
    [InlineData(1234567.0, "1.235E6")]
    [InlineData(0.0000012, "1.200E-6")]
    [InlineData(123.45, "123.450")]
    public void SwitchesToScientificByIntegerDigitsOrDecimalPlaces(double value, string expected)
    {
        // 1234567 has seven integer digits and 0.0000012 needs more than six decimal places, so
        // both reach the trigger of 6; 123.45 stays plain and is padded to three places.
        Assert.Equal(expected, new PrecisionBuilder(3, true, 6, false).GetResultString(value));
    }

    [Fact]
    public void TriggerOfOneMakesEveryValueScientificAndTrimsOnlyTheMantissa()
    {
        var builder = new PrecisionBuilder(3, true, 1, true);

        Assert.Equal("1.5E3", builder.GetResultString(1500));
        Assert.Equal("2E0", builder.GetResultString(2));
    }

    [Fact]
    public void ValuePastDecimalRangeIsWrittenScientific()
    {
        Assert.Equal("1E30", new PrecisionBuilder(3, true, 6, true).GetResultString(1e30));
    }

    [Fact]
    public void ValuesADecimalCannotHoldStayPlainBelowTheTrigger()
    {
        var builder = new PrecisionBuilder(1, true, 40, false);

        Assert.Equal("NaN", builder.GetResultString(double.NaN));
        // With the trigger at 40, 1e30's 31 integer digits stay below it, so the value is written
        // plainly even though a decimal cannot hold it.
        Assert.Equal("1000000000000000000000000000000.0", builder.GetResultString(1e30));
    }
}
