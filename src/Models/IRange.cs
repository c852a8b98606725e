/*
 * Formattable range with From and To endpoints of type T.
 */
using System;

namespace WPFCommon.Models;

public interface IRange<T> : IFormattable
{
    T From { get; }
    T To { get; }
}
