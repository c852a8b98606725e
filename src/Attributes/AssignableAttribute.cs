/*
 * Marker attribute with no members, usable at most once on a property.
 */
using System;

namespace WPFCommon.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class AssignableAttribute : Attribute
{
}
