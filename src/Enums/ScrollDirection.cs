/*
 * Two scroll axes, with Vertical as value 0 and therefore the default.
 */
namespace WPFCommon.Enums;

public enum ScrollDirection
{
    Vertical,
    Horizontal
}
