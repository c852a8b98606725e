/*
 * Four spacing modes; None is value 0, so it is the default.
 */
namespace WPFCommon.Enums;

public enum SpacingMode
{
    None,
    Uniform,
    BetweenItemsOnly,
    StartAndEndOnly
}
