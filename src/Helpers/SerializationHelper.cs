/*
 * Reads a named SerializationInfo entry, returning the given default whenever the lookup or the
 * cast throws.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace WPFCommon.Helpers;

public static class SerializationHelper
{
    public static T TryGetValue<T>(this SerializationInfo info, string name, T defaultWhenException = default)
    {
        try { return (T)info.GetValue(name, typeof(T)); }
        catch (Exception ex) { return defaultWhenException; }
    }
}
