/*
 * Three sort keys for vectors, magnitude, X or Y, with Magnitude as value 0.
 */
namespace WPFCommon.Enums;

public enum Vector2SortMode
{
    Magnitude,
    X,
    Y
}
