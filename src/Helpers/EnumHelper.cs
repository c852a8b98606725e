using System;

namespace WPFCommon.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// 安全地尝试将对象转换为枚举值
        /// </summary>
        /// <typeparam name="T">目标枚举类型</typeparam>
        /// <param name="value">要转换的对象</param>
        /// <param name="enumValue">如果转换成功，包含转换后的枚举值</param>
        /// <returns>如果转换成功返回 true，否则返回 false</returns>
        public static bool TryConvertToEnum<T>(this object value, out T enumValue) where T : struct, Enum
        {
            // Null gives false. A numeric string such as "5" parses even if no member has that
            // value, and names are case-sensitive.
            return Enum.TryParse(value?.ToString(), out enumValue);
        }

        /// <summary>
        /// 安全地将对象转换为枚举值，如果转换失败则返回默认值
        /// </summary>
        /// <typeparam name="T">目标枚举类型</typeparam>
        /// <param name="value">要转换的对象</param>
        /// <param name="defaultValue">转换失败时返回的默认值</param>
        /// <returns>转换后的枚举值，如果转换失败则返回默认值</returns>
        public static T SafeToEnum<T>(this object value, T defaultValue = default) where T : struct, Enum
        {
            if (value == null)
            {
                return defaultValue;
            }

            // Uses the same parsing rules as TryConvertToEnum; an enum value passes through its
            // name.
            return Enum.TryParse(value.ToString(), out T result) ? result : defaultValue;
        }
    }
}
