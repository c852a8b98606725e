/*
 * Runs a short console tour of the library under the invariant culture. It formats sample numbers
 * with one PrecisionBuilder, adds, measures and bounds Vector2F values, and compares an installed
 * VersionStruct with an available one. It then prints each Priority's display text and runs one
 * MethodCommand.
 */
using System.ComponentModel;
using System.Globalization;
using WPFCommon.Attributes;
using WPFCommon.Commands;
using WPFCommon.Data;
using WPFCommon.Models;
using WPFCommon.Utilities;

// Set first so that every formatted number below uses a dot as the decimal separator, whatever the
// machine's culture.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

// Three decimal places, scientific from six integer digits or decimal places, no trailing zeros.
var precision = new PrecisionBuilder(3, true, 6, true);
foreach (double value in new[] { 3.14159, 2.5, 1234567.0, 0.0000012 })
{
    Console.WriteLine($"{value,-10} -> {precision.GetResultString(value)}");
}

var a = new Vector2F(3, 4);
var b = new Vector2F(1, 2);
Console.WriteLine($"{a} + {b} = {a + b}; |a| = {a.Magnitude}");
Console.WriteLine($"(5, -1) bounded to (0, 0)..(3, 3) = {new Vector2F(5, -1).Bound(Vector2F.Zero, new Vector2F(3, 3))}");

var installed = new VersionStruct(1, 4, 2, 0);
var available = VersionStruct.FromVersion(new Version(1, 5, 0, 0));
Console.WriteLine($"{installed} < {available}: {installed < available}");

var display = new ExampleDisplayManager();
foreach (Priority priority in Enum.GetValues<Priority>())
{
    Console.WriteLine($"{priority}: {display.GetDisplayText(priority)}");
}

var command = new MethodCommand(() => Console.WriteLine("MethodCommand ran"));
if (command.CanExecute(null))
{
    command.Execute(null);
}

enum Priority
{
    [Description("Low priority")] Low,
    Normal,
    /// <summary>
    /// The attribute names a property of ExampleStrings, the type handed to ExampleDisplayManager
    /// below. Low carries a plain Description instead, and Normal has neither.
    /// </summary>
    [EnumDisplay(nameof(ExampleStrings.High))] High,
}

static class ExampleStrings
{
    public static string High => "High priority";
}

class ExampleDisplayManager() : EnumDisplayManagerBase(typeof(ExampleStrings));
