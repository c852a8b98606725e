/*
 * Maps enum values to text; the generic form also reports its enum type and adds an overload that
 * takes T.
 */
using System;
using WPFCommon.WPF;

namespace WPFCommon.Interfaces;

public interface IEnumDisplayHandler
{
    string GetDisplayText(Enum @enum);
}

public interface IEnumDisplayHandler<T> : IEnumDisplayHandler where T : Enum
{
    Type GetEnumType();
    string GetDisplayText(T @enum);
}
