namespace WPFCommon.Models;

/// <summary>
/// Range of doubles from From to To.
/// </summary>
[Serializable]
public readonly record struct DoubleRange(double From, double To);
