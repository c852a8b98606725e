/*
 * Two title positions; Left is value 0, the enum's default.
 */
namespace WPFCommon.Enums;

public enum TitlePlacementType
{
    Left,
    Top
}
