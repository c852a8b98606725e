/*
 * Comparable two-dimensional vector exposing X, Y and a magnitude.
 */
using System;

namespace WPFCommon.Interfaces;

public interface IVector2 : IComparable
{
    double X { get; }
    double Y { get; }

    double Magnitude { get; }
}
