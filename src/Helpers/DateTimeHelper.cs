/*
 * Converts between DateTime values and Unix timestamps in seconds or milliseconds, measuring from
 * a UTC epoch and returning local time on the way back.
 */
using System;

namespace WPFCommon.Helpers
{
    public static class DateTimeHelper
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // 秒级时间戳
        public static long GetUnixTimestampInSeconds(DateTime dateTime)
        {
            // ToUniversalTime treats an Unspecified-kind value as local time; the cast truncates
            // toward zero, so 1.9 seconds after the epoch gives 1 and 0.5 seconds before it gives
            // 0.
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        // 毫秒级时间戳
        public static long GetUnixTimestampInMilliseconds(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalMilliseconds;
        }

        // 从秒级时间戳转换为本地 DateTime
        public static DateTime ConvertFromUnixTimestampInSeconds(long timestamp)
        {
            return UnixEpoch.AddSeconds(timestamp).ToLocalTime();
        }

        // 从毫秒级时间戳转换为本地 DateTime
        public static DateTime ConvertFromUnixTimestampInMilliseconds(long timestamp)
        {
            return UnixEpoch.AddMilliseconds(timestamp).ToLocalTime();
        }

        // 获取当前 UTC 时间的秒级时间戳
        public static long GetCurrentUnixTimestampInSeconds()
        {
            // UtcNow already has Utc kind, so ToUniversalTime leaves it unchanged.
            return GetUnixTimestampInSeconds(DateTime.UtcNow);
        }

        // 获取当前 UTC 时间的毫秒级时间戳
        public static long GetCurrentUnixTimestampInMilliseconds()
        {
            return GetUnixTimestampInMilliseconds(DateTime.UtcNow);
        }
    }
}
