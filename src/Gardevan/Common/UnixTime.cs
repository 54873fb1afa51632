using System;

namespace Gardevan.Common
{
    /// <summary>
    /// Unix timestamps. Conversions back to DateTime give UTC; callers call ToLocalTime.
    /// </summary>
    public static class UnixTime
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long UnixTimestamp_Seconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static long UnixTimestamp_Milliseconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// A time of unspecified kind counts as local, as callers pass local times.
        /// </summary>
        public static long UnixTimestamp_Milliseconds(DateTime time)
        {
            return new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeMilliseconds();
        }

        public static DateTime DateTime_From_UnixTimestamp_Seconds(long seconds)
        {
            return Epoch.AddSeconds(seconds);
        }

        public static DateTime DateTime_From_UnixTimestamp_Milliseconds(long milliseconds)
        {
            return Epoch.AddMilliseconds(milliseconds);
        }

        public static DateTime DateTime_From_UnixTimestamp_Microseconds(long microseconds)
        {
            return Epoch.AddTicks(microseconds * 10);
        }
    }
}
