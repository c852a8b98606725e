/*
 * Turns enum values into display text by trying several sources in order. A handler registered for
 * the value's exact enum type wins; the base set covers several framework enums and maps each
 * named value to a resource string. Otherwise the value's field is read for an
 * EnumDisplayAttribute, whose key names a public property on a strings type (the attribute's own,
 * or DefaultAppStringsType), and that property's static value is returned. Fields without the
 * attribute fall back to a Description attribute or the field name. Anything that fails or finds
 * no string returns ToString(). Reflection results, including misses, are kept in dictionaries to
 * avoid repeated lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using WPFCommon.Helpers;
using WPFCommon.Interfaces;

namespace WPFCommon.Utilities;

/// <summary>
/// 枚举项目的显示文本管理器。
/// </summary>
public abstract class EnumDisplayManagerBase
{
    /// <summary>
    /// 快速创建一个 <see cref="LambdaEnumDisplayHandler{T}"/>，减少泛型Handler类的数量。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="func"></param>
    /// <returns></returns>
    protected static LambdaEnumDisplayHandler<T> L<T>(Func<T, string> func) where T : Enum =>
        new LambdaEnumDisplayHandler<T>(func);

    /// <summary>
    /// 获取或设置一个默认的 Strings 类.
    /// <br/>
    /// 当未从 <see cref="Attributes.EnumDisplayAttribute"/> 中找到 <see cref="Attributes.EnumDisplayAttribute.StringsType"/> 时将会使用此默认属性。
    /// </summary>
    public Type DefaultAppStringsType { get; }

    /// <summary>
    /// The base constructor runs the overridable GetDefaultHandlers, so an override executes before
    /// any derived constructor body and must not rely on fields that body sets.
    /// </summary>
    public EnumDisplayManagerBase(Type defaultAppStringsType)
    {
        // May be null. In that case, attributes without their own StringsType skip the strings
        // lookup and go to HandleFieldInfo.
        DefaultAppStringsType = defaultAppStringsType;

        foreach (var item in GetDefaultHandlers())
        {
            // Fills pool, the table GetDisplayText consults first. Lookup there is by exact
            // runtime type, so a handler never applies to a different enum type.
            pool[item.Key] = item.Value;
        }
    }

    /// <summary>
    /// 自定义的 Handler
    /// </summary>
    private Dictionary<Type, IEnumDisplayHandler> pool = new Dictionary<Type, IEnumDisplayHandler>();

    /// <summary>
    /// 缓存枚举项目的（显示文本的）Property
    /// </summary>
    private Dictionary<Enum, PropertyInfo?> enumPropertyCache = new Dictionary<Enum, PropertyInfo?>();

    /// <summary>
    /// 缓存 <see cref="System.Reflection.FieldInfo"/> 的 <see cref="Attributes.EnumDisplayAttribute"/>
    /// </summary>
    private Dictionary<FieldInfo, Attributes.EnumDisplayAttribute?> attributeCache = new Dictionary<FieldInfo, Attributes.EnumDisplayAttribute?>();

    /// <summary>
    /// 缓存 StringsType + Key 的属性
    /// </summary>
    private Dictionary<ResourceKey, PropertyInfo?> propertyCache = new Dictionary<ResourceKey, PropertyInfo?>();

    /// <summary>
    /// Returns a fresh table of handlers keyed by enum type. An override can call the base, then
    /// add or replace entries before returning. Each braced block below scopes its own t, so the
    /// name can be reused.
    /// </summary>
    protected virtual Dictionary<Type, IEnumDisplayHandler> GetDefaultHandlers()
    {
        Dictionary<Type, IEnumDisplayHandler> output = new Dictionary<Type, IEnumDisplayHandler>();
        {
            var t = typeof(ConsoleColor);
            // An arm matches only when the value equals a named constant. Anything else, such as
            // an integer cast outside the defined range, falls to ToString().
            output[t] = L<ConsoleColor>(e => e switch
            {
                ConsoleColor.Black => Properties.Resources.ConsoleColor_Black,
                ConsoleColor.Blue => Properties.Resources.ConsoleColor_Blue,
                ConsoleColor.Cyan => Properties.Resources.ConsoleColor_Cyan,
                ConsoleColor.DarkBlue => Properties.Resources.ConsoleColor_DarkBlue,
                ConsoleColor.DarkCyan => Properties.Resources.ConsoleColor_DarkCyan,
                ConsoleColor.DarkGray => Properties.Resources.ConsoleColor_DarkGray,
                ConsoleColor.DarkGreen => Properties.Resources.ConsoleColor_DarkGreen,
                ConsoleColor.DarkMagenta => Properties.Resources.ConsoleColor_DarkMagenta,
                ConsoleColor.DarkRed => Properties.Resources.ConsoleColor_DarkRed,
                ConsoleColor.DarkYellow => Properties.Resources.ConsoleColor_DarkYellow,
                ConsoleColor.Gray => Properties.Resources.ConsoleColor_Gray,
                ConsoleColor.Green => Properties.Resources.ConsoleColor_Green,
                ConsoleColor.Magenta => Properties.Resources.ConsoleColor_Magenta,
                ConsoleColor.Red => Properties.Resources.ConsoleColor_Red,
                ConsoleColor.White => Properties.Resources.ConsoleColor_White,
                ConsoleColor.Yellow => Properties.Resources.ConsoleColor_Yellow,
                _ => e.ToString()
            });
        }
        {
            var t = typeof(DayOfWeek);
            output[t] = L<DayOfWeek>(e => e switch
            {
                DayOfWeek.Friday => Properties.Resources.DayOfWeek_Friday,
                DayOfWeek.Monday => Properties.Resources.DayOfWeek_Monday,
                DayOfWeek.Saturday => Properties.Resources.DayOfWeek_Saturday,
                DayOfWeek.Sunday => Properties.Resources.DayOfWeek_Sunday,
                DayOfWeek.Thursday => Properties.Resources.DayOfWeek_Thursday,
                DayOfWeek.Tuesday => Properties.Resources.DayOfWeek_Tuesday,
                DayOfWeek.Wednesday => Properties.Resources.DayOfWeek_Wednesday,
                _ => e.ToString()
            });
        }
        {
            var t = typeof(System.Globalization.CalendarWeekRule);
            output[t] = L<System.Globalization.CalendarWeekRule>(e => e switch
            {
                System.Globalization.CalendarWeekRule.FirstDay => Properties.Resources.CalendarWeekRule_FirstDay,
                System.Globalization.CalendarWeekRule.FirstFourDayWeek => Properties.Resources.CalendarWeekRule_FirstFourDayWeek,
                System.Globalization.CalendarWeekRule.FirstFullWeek => Properties.Resources.CalendarWeekRule_FirstFullWeek,
                _ => e.ToString()
            });
        }
        {
            var t = typeof(System.Globalization.DateTimeStyles);
            // DateTimeStyles is a flags enum. A value equal to a named constant, even a composite
            // one like AllowWhiteSpaces, gets its resource. A combination such as AssumeLocal |
            // AllowLeadingWhite matches no arm and falls to ToString(), which yields the
            // comma-separated flag names.
            output[t] = L<System.Globalization.DateTimeStyles>(e => e switch
            {
                System.Globalization.DateTimeStyles.AdjustToUniversal => Properties.Resources.DateTimeStyles_AdjustToUniversal,
                System.Globalization.DateTimeStyles.AllowInnerWhite => Properties.Resources.DateTimeStyles_AllowInnerWhite,
                System.Globalization.DateTimeStyles.AllowLeadingWhite => Properties.Resources.DateTimeStyles_AllowLeadingWhite,
                System.Globalization.DateTimeStyles.AllowTrailingWhite => Properties.Resources.DateTimeStyles_AllowTrailingWhite,
                System.Globalization.DateTimeStyles.AllowWhiteSpaces => Properties.Resources.DateTimeStyles_AllowWhiteSpaces,
                System.Globalization.DateTimeStyles.AssumeLocal => Properties.Resources.DateTimeStyles_AssumeLocal,
                System.Globalization.DateTimeStyles.AssumeUniversal => Properties.Resources.DateTimeStyles_AssumeUniversal,
                System.Globalization.DateTimeStyles.NoCurrentDateDefault => Properties.Resources.DateTimeStyles_NoCurrentDateDefault,
                System.Globalization.DateTimeStyles.None => Properties.Resources.DateTimeStyles_None,
                System.Globalization.DateTimeStyles.RoundtripKind => Properties.Resources.DateTimeStyles_RoundtripKind,
                _ => e.ToString()
            });
        }
        {
            var t = typeof(System.Globalization.NumberStyles);
            // The same rule applies to NumberStyles: Integer, Number, Float, Currency and Any are
            // composite constants and match only when the value equals them exactly. Any other
            // combination falls back to ToString().
            output[t] = L<System.Globalization.NumberStyles>(e => e switch
            {
                System.Globalization.NumberStyles.AllowCurrencySymbol => Properties.Resources.NumberStyles_AllowCurrencySymbol,
                System.Globalization.NumberStyles.AllowDecimalPoint => Properties.Resources.NumberStyles_AllowDecimalPoint,
                System.Globalization.NumberStyles.AllowExponent => Properties.Resources.NumberStyles_AllowExponent,
                System.Globalization.NumberStyles.AllowHexSpecifier => Properties.Resources.NumberStyles_AllowHexSpecifier,
                System.Globalization.NumberStyles.AllowLeadingSign => Properties.Resources.NumberStyles_AllowLeadingSign,
                System.Globalization.NumberStyles.AllowLeadingWhite => Properties.Resources.NumberStyles_AllowLeadingWhite,
                System.Globalization.NumberStyles.AllowParentheses => Properties.Resources.NumberStyles_AllowParentheses,
                System.Globalization.NumberStyles.AllowThousands => Properties.Resources.NumberStyles_AllowThousands,
                System.Globalization.NumberStyles.AllowTrailingSign => Properties.Resources.NumberStyles_AllowTrailingSign,
                System.Globalization.NumberStyles.AllowTrailingWhite => Properties.Resources.NumberStyles_AllowTrailingWhite,
                System.Globalization.NumberStyles.Any => Properties.Resources.NumberStyles_Any,
                System.Globalization.NumberStyles.Currency => Properties.Resources.NumberStyles_Currency,
                System.Globalization.NumberStyles.Float => Properties.Resources.NumberStyles_Float,
                System.Globalization.NumberStyles.HexNumber => Properties.Resources.NumberStyles_HexNumber,
                System.Globalization.NumberStyles.Integer => Properties.Resources.NumberStyles_Integer,
                System.Globalization.NumberStyles.None => Properties.Resources.NumberStyles_None,
                System.Globalization.NumberStyles.Number => Properties.Resources.NumberStyles_Number,
                _ => e.ToString()
            });
        }
        {
            var t = typeof(TypeCode);
            output[t] = L<TypeCode>(e => e switch
            {
                TypeCode.Boolean => Properties.Resources.TypeCode_Boolean,
                TypeCode.Byte => Properties.Resources.TypeCode_Byte,
                TypeCode.Char => Properties.Resources.TypeCode_Char,
                TypeCode.DateTime => Properties.Resources.TypeCode_DateTime,
                TypeCode.DBNull => Properties.Resources.TypeCode_DBNull,
                TypeCode.Decimal => Properties.Resources.TypeCode_Decimal,
                TypeCode.Double => Properties.Resources.TypeCode_Double,
                TypeCode.Empty => Properties.Resources.TypeCode_Empty,
                TypeCode.Int16 => Properties.Resources.TypeCode_Int16,
                TypeCode.Int32 => Properties.Resources.TypeCode_Int32,
                TypeCode.Int64 => Properties.Resources.TypeCode_Int64,
                TypeCode.Object => Properties.Resources.TypeCode_Object,
                TypeCode.SByte => Properties.Resources.TypeCode_SByte,
                TypeCode.Single => Properties.Resources.TypeCode_Single,
                TypeCode.String => Properties.Resources.TypeCode_String,
                TypeCode.UInt16 => Properties.Resources.TypeCode_UInt16,
                TypeCode.UInt32 => Properties.Resources.TypeCode_UInt32,
                TypeCode.UInt64 => Properties.Resources.TypeCode_UInt64,
                _ => e.ToString()
            });
        }
        return output;
    }

    /// <summary>
    /// Fallback for a field that has no EnumDisplayAttribute, or has one but no strings type can be
    /// found. It returns the DescriptionAttribute text when that attribute is present, otherwise
    /// the field's declared name. It is virtual so a subclass can supply another fallback.
    /// </summary>
    protected virtual string HandleFieldInfo(FieldInfo fieldInfo)
    {
        var v = fieldInfo.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>();
        if (v != null)
        {
            return v.Description;
        }
        return fieldInfo.Name;
    }

    /// <summary>
    /// 获取枚举项目的显示文本。
    /// </summary>
    /// <param name="enum"></param>
    /// <returns></returns>
    public virtual string GetDisplayText(Enum? @enum)
    {
        // A null value yields an empty string instead of throwing.
        if (@enum is null) return string.Empty;

        // Every step below runs inside the try, so a reflection or handler exception leads to the
        // ToString() fallback at the end.
        try
        {
            var type = @enum.GetType();
            // Registered handlers take priority over attributes, and the key is the exact runtime
            // type.
            if (pool.TryGetValue(type, out var handler))
            {
                return handler.GetDisplayText(@enum);
            }

            // The cache is keyed by the boxed value. Enum equality compares both type and value,
            // so equal numbers from different enum types are separate entries. On a miss, property
            // is left null.
            if (!enumPropertyCache.TryGetValue(@enum, out var property))
            {
                // Lookup by name works only for a value equal to a declared constant. For an
                // undefined number, or a flag combination whose ToString() is a comma list,
                // GetField returns null. Nothing is cached in that case, and the method ends with
                // ToString().
                FieldInfo? fieldInfo = type.GetField(@enum.ToString());
                if (fieldInfo is not null)
                {
                    if (!attributeCache.TryGetValue(fieldInfo, out var attribute))
                    {
                        // Only attributes declared directly on the field are read. A null result
                        // is cached too, so a field without the attribute is inspected once.
                        attribute = fieldInfo.GetCustomAttributes(typeof(Attributes.EnumDisplayAttribute), false).FirstOrDefault() as Attributes.EnumDisplayAttribute;
                        attributeCache[fieldInfo] = attribute;
                    }
                    // This return and the next one skip enumPropertyCache. Later calls for the
                    // same value therefore repeat GetField, though they reuse the cached
                    // attribute.
                    if (attribute == null) return HandleFieldInfo(fieldInfo);

                    // The attribute's own StringsType wins; DefaultAppStringsType is used only
                    // when it is null.
                    var stringsType = attribute.StringsType ?? DefaultAppStringsType;
                    if (stringsType == null) return HandleFieldInfo(fieldInfo);

                    // Record struct equality compares both members. Example: with
                    // DefaultAppStringsType Strings, an attribute with StringsKey "Apple" and no
                    // StringsType builds the key (Strings, "Apple"). That key finds the public
                    // property Strings.Apple, which is then cached under both this key and the
                    // enum value.
                    ResourceKey key = new ResourceKey(stringsType, attribute.StringsKey);
                    if (!propertyCache.TryGetValue(key, out property))
                    {
                        // GetProperty searches public properties only. A null result is cached as
                        // well, and the method then falls through to ToString().
                        property = stringsType.GetProperty(attribute.StringsKey);
                        propertyCache[key] = property;
                    }

                    enumPropertyCache[@enum] = property;
                }
            }

            // Reads the property as static, with a null target. A null or non-string value falls
            // through to ToString(), and an instance property throws and ends up in the catch.
            if (property?.GetValue(null) is string s)
            {
                return s;
            }
        }
        catch (Exception)
        {
            // Breaks into an attached debugger. Without one, the exception is dropped and the
            // method continues to the ToString() fallback.
            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
        }

        // Final fallback when there is no handler and no string result from the attribute lookup:
        // the value's own ToString().
        return @enum.ToString();
    }

    /// <summary>
    /// 代表一组资源键
    /// </summary>
    protected record struct ResourceKey(Type StringsType, string Key)
    {
        /// <summary>
        /// True only when StringsType is non-null and Key passes StringHelper.IsNotBlank.
        /// </summary>
        public bool IsValid()
        {
            if (StringsType is null) return false;
            if (!StringHelper.IsNotBlank(Key)) return false;

            return true;
        }
    }
}

/// <summary>
/// 枚举项目的处理程序的抽象类。
/// </summary>
public abstract class EnumDisplayHandler<T> : IEnumDisplayHandler<T> where T : Enum
{
    /// <summary>
    /// 根据枚举项目返回相应的显示文本。
    /// </summary>
    /// <param name="enum"></param>
    /// <returns></returns>
    public abstract string GetDisplayText(T @enum);

    /// <inheritdoc/>
    public Type GetEnumType() => typeof(T);

    /// <inheritdoc/>
    public string GetDisplayText(Enum @enum) => GetDisplayText((T)(object)@enum);
}

/// <summary>
/// 可通过 lambda 表达式来确定枚举项目的显示文本的处理程序。
/// </summary>
public class LambdaEnumDisplayHandler<T> : EnumDisplayHandler<T> where T : Enum
{
    private readonly Func<T, string> func;

    public LambdaEnumDisplayHandler(Func<T, string> func)
    {
        // A null func throws here at construction, not at the first display call.
        this.func = func ?? throw new ArgumentNullException(nameof(func));
    }

    public override string GetDisplayText(T e)
    {
        // Returns the lambda's result unchanged and uncached, so a null from func reaches the
        // caller of GetDisplayText as is.
        return func(e);
    }
}
