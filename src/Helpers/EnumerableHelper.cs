namespace WPFCommon.Helpers;

public static class EnumerableHelper
{
    /// <summary>
    /// Wraps one item in a sequence; a null item stays in it.
    /// </summary>
    public static IEnumerable<T> EnumerableOf<T>(T item) => [item];
}
