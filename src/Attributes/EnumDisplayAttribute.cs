/*
 * Attribute for a single enum field that stores a strings key and an optional strings type exactly
 * as they are passed to the constructor.
 */
using System;

namespace WPFCommon.Attributes;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public class EnumDisplayAttribute : Attribute
{
    public string StringsKey { get; }
    public Type? StringsType { get; }

    public EnumDisplayAttribute(string stringsKey, Type? stringsType = null)
    {
        StringsKey = stringsKey;
        StringsType = stringsType;
    }
}
