/*
 * Marker attribute with no members, usable once on any target and not inherited.
 */
using System;

namespace WPFCommon.Attributes;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
public class InitializeAttribute : Attribute
{
}
