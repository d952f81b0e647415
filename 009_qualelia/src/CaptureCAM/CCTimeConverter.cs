/*
 * Converts capture timestamps, counted in 100-nanosecond ticks since 1970-01-01 UTC, to and from
 * DateTime, and formats frame time ranges for logs. Both DateTime conversions fold very large
 * values back before adding the epoch offset, and clamp anything DateTime cannot hold to MinValue
 * or MaxValue instead of throwing.
 */
using qualelia.CaptureCAM.Data;
using System;

namespace qualelia.CaptureCAM
{
    public static class CCTimeConverter
    {
        /// <summary>
        /// Tick count of the Unix epoch; adding it turns a timestamp of 0 into 1970-01-01 00:00:00
        /// UTC.
        /// </summary>
        private static readonly long timestampOffset = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

        public static DateTime ConvertToUtc(long timestamp)
        {
            try
            {
                // Values above this threshold are mirrored as Int64.MaxValue minus the value
                // before conversion.
                if (timestamp > 4611686018427387903L)
                    timestamp = Int64.MaxValue - timestamp;
                return new DateTime(timestamp + timestampOffset, DateTimeKind.Utc);
            }
            catch (Exception)
            {
                // Reached when the constructor rejects the tick count: a negative timestamp
                // (MinValue.Ticks is 0) gives MinValue, any other gives MaxValue.
                return timestamp < DateTime.MinValue.Ticks ? DateTime.MinValue : DateTime.MaxValue;
            }
        }

        public static DateTime ConvertToLocal(long timestamp)
        {
            try
            {
                if (timestamp > 4611686018427387903L)
                    timestamp = Int64.MaxValue - timestamp;
                var time = new DateTime(timestamp + timestampOffset, DateTimeKind.Utc);
                return time.ToLocalTime();
            }
            catch (Exception)
            {
                return timestamp < DateTime.MinValue.Ticks ? DateTime.MinValue : DateTime.MaxValue;
            }
        }

        public static Int64 ConvertToTimestamp(DateTime time)
        {
            if (time.Kind != DateTimeKind.Utc)
                time = time.ToUniversalTime();
            return time.Ticks - timestampOffset;
        }

        public static String ConvertToLocalString(Int64 timestamp)
        {
            return ConvertToLocal(timestamp).ToString("HH:mm:ss.fff");
        }

        public static String DumpInfo(this CVideoFrame frame)
        {
            // Produces text such as "14:03:07.250 -> 14:03:07.290 (I)", with both ends in local
            // time.
            return ConvertToLocalString(frame.Begin) + " -> " + ConvertToLocalString(frame.End) + " (" + frame.Type.ToString() + ")";
        }
    }
}
