/*
 * Classifies Type objects as strings, booleans, enums, numbers, nullables, anonymous types and
 * collection shapes, mostly through extension methods that return false for a null type. The
 * numeric checks rely on one exact-match lookup table. The collection checks test assignability to
 * non-generic interfaces or search the implemented interfaces for an open generic definition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WPFCommon.Helpers;

public static class TypeHelper
{
    /// <summary>
    /// A key being present marks a numeric type, and its value marks an integer type. Nullable
    /// forms are listed separately because lookups match the exact Type; enums are absent, so an
    /// enum is never numeric here.
    /// </summary>
    private static readonly Dictionary<Type, bool> dicIsNumberType = new()
    {
        { typeof(sbyte), true },
        { typeof(sbyte?), true },
        { typeof(short), true },
        { typeof(short?), true },
        { typeof(int), true },
        { typeof(int?), true },
        { typeof(long), true },
        { typeof(long?), true },
        { typeof(byte), true },
        { typeof(byte?), true },
        { typeof(ushort), true },
        { typeof(ushort?), true },
        { typeof(uint), true },
        { typeof(uint?), true },
        { typeof(ulong), true },
        { typeof(ulong?), true },
        { typeof(double), false },
        { typeof(double?), false },
        { typeof(float), false },
        { typeof(float?), false },
        { typeof(decimal), false },
        { typeof(decimal?), false },
    };

    public static bool IsStringType(Type type)
    {
        // Handle nullable types
        type = Nullable.GetUnderlyingType(type) ?? type;

        // Use Type.GetTypeCode for direct type check
        return Type.GetTypeCode(type) == TypeCode.String;
    }

    public static bool IsBooleanType(Type type)
    {
        // Handle nullable types
        type = Nullable.GetUnderlyingType(type) ?? type;

        // Use Type.GetTypeCode for direct type check
        return Type.GetTypeCode(type) == TypeCode.Boolean;
    }

    public static bool IsEnumType(this Type that) => that != null && (Nullable.GetUnderlyingType(that) ?? that).IsEnum;

    public static bool IsIntegerType(this Type that) => that != null && dicIsNumberType.TryGetValue(that, out var rt) && rt;

    public static bool IsNumberType(this Type that) => that != null && dicIsNumberType.ContainsKey(that);

    public static bool IsNullableType(this Type that) => that != null && Nullable.GetUnderlyingType(that) != null;

    public static bool IsAnonymousType(this Type that) => that != null && (that.FullName.StartsWith("<>f__AnonymousType") || that.FullName.StartsWith("VB$AnonymousType"));

    /// <summary>
    /// The explicit IReadOnlyList&lt;&gt; test is needed because GetInterfaces on an interface type
    /// does not include that interface itself.
    /// </summary>
    public static bool IsArrayOrList(this Type that) => that != null && (
               that.IsArray || typeof(IList).IsAssignableFrom(that)
            || (that.IsGenericType && that.GetGenericTypeDefinition() == typeof(IReadOnlyList<>))
            || that.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReadOnlyList<>)));

    public static bool IsDictionary(this Type that) => that != null && (typeof(IDictionary).IsAssignableFrom(that)
        || (that.IsGenericType && that.GetGenericTypeDefinition() == typeof(Dictionary<,>)));

    /// <summary>
    /// Dictionaries and arrays count too, since both are IEnumerable; only string is excluded.
    /// </summary>
    public static bool IsCollection(this Type that) => that != null && typeof(IEnumerable).IsAssignableFrom(that) && that != typeof(string);

    /// <summary>
    /// genericInterface must be an open definition such as typeof(IEnumerable&lt;&gt;); a closed
    /// type never equals a GetGenericTypeDefinition result.
    /// </summary>
    public static bool ImplementsGenericInterface(this Type that, Type genericInterface) => that != null && genericInterface != null
        && that.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
}
