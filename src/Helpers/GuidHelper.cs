/*
 * Replaces an empty Guid with a freshly generated one and returns any other Guid unchanged.
 */
using System;

namespace WPFCommon.Helpers
{
    public static class GuidHelper
    {
        public static Guid SafeGuid(this Guid id)
        {
            if(id == Guid.Empty)
            {
                return Guid.NewGuid();
            }
            return id;
        }
    }
}
