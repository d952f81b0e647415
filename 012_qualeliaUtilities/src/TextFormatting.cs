/*
 * Formats values for display: an integer as groups of four bits, a byte count with binary unit
 * suffixes, and a TimeSpan as hours:minutes:seconds.
 */
using System;
using System.Text;

namespace qualelia.Utilities
{
    public static class TextFormatting
    {
        public static string FormatBinary(UInt32 val, int byteLen)
        {
            StringBuilder sBuilder = new StringBuilder(byteLen * 10);
            // start with mask with first bit
            UInt32 mask = ((UInt32)1) << (byteLen * 8 - 1);
            // byteLen * 2 groups of four bits, starting from the top bit of the low byteLen bytes,
            // each group followed by a space; e.g. val 5 with byteLen 1 gives "0000 0101 ".
            for (int i = 0; i < byteLen * 2; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    sBuilder.Append( (mask & val) != 0 ? '1' : '0' );
                    mask >>= 1;
                }
                sBuilder.Append(' ');
            }
            return sBuilder.ToString();
        }

        public static string FormatBytes(ulong val, int decimalPlaces)
        {
          // The thresholds are powers of 1024, the largest unit first; e.g. 1536 with one decimal
          // place gives "1.5 KB" in the current culture's number format.
          if (val >= 0x10000000000)
            return (val/1099511627776.0).ToString("f" + decimalPlaces) + " TB";
          if (val >= 0x40000000)
            return (val/ 1073741824.0).ToString("f" + decimalPlaces) + " GB";
          if (val >= 0x100000)
            return (val/ 1048576.0).ToString("f" + decimalPlaces) + " MB";
          if (val >= 0x400)
            return (val/ 1024.0).ToString("f" + decimalPlaces) + " KB";
          // Below 1024 the plain number is returned with no unit.
          return val.ToString();
        }
    
        public static string FormatHms(this TimeSpan ts, int precision = 0)
        {
            if (ts.Ticks < 0)
                return "?";
            string secondsFormat = precision > 0 ? "00." + new string('0', precision) : "00";
            double scale = Math.Pow(10, precision);
            // Seconds within the current minute are cut down, not rounded, to precision digits; 1
            // min 5.678 s with precision 1 gives 5.6, shown as "0:01:05.6".
            double seconds = Math.Floor((ts.Ticks % TimeSpan.TicksPerMinute) * scale / TimeSpan.TicksPerSecond) / scale;
            // Hours are total hours, so 26 hours show as "26:00:00", not as days.
            return $"{Math.Floor(ts.TotalHours):0}:{ts.Minutes:00}:{seconds.ToString(secondsFormat)}";
        }
    }

}
