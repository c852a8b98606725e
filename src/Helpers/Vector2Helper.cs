/*
 * Converts between the Vector2 type and WPF's Point, Size and Vector by copying X and Y.
 */
using System.Windows;
using WPFCommon.Data;

namespace WPFCommon.Helpers;

public static class Vector2Helper
{
    public static Point ToPoint(this Vector2 vector2) => new(x: vector2.X, y: vector2.Y);

    public static Size ToSize(this Vector2 vector2) => new(width: vector2.X, height: vector2.Y);

    public static Vector ToVector(this Vector2 vector2) => new(vector2.X, vector2.Y);

    public static Vector2 ToVector2(this Point point) => new(x: point.X, y: point.Y);

    public static Vector2 ToVector2(this Size size) => new(x: size.Width, y: size.Height);

    /// <summary>
    /// Vector's double components are narrowed to float here, so precision can be lost.
    /// </summary>
    public static Vector2 ToVector2(this System.Windows.Vector vector) => new(x: (float)vector.X, y: (float)vector.Y);
}
