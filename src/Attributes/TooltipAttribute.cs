/*
 * Sealed attribute, usable once on any target and not inherited, that stores one tooltip string
 * given at construction.
 */
using System;

namespace WPFCommon.Attributes;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
public sealed class TooltipAttribute : Attribute
{
    public string ToolTip { get; }

    public TooltipAttribute(string toolTip)
    {
        ToolTip = toolTip;
    }
}
