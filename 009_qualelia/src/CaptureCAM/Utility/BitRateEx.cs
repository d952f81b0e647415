/*
 * Holds a data rate as bytes per second in a single float and converts it to bit and byte units
 * with decimal (powers of 1000) and binary (powers of 1024) prefixes. Arithmetic and comparison
 * work on that raw value, and the ToString overloads choose a unit either by size or by a short
 * unit code, formatting with a given number of decimals.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
    public class BitRateEx : IComparable<BitRateEx>, IEquatable<BitRateEx>
    {
        /// <summary>
        /// Always bytes per second; every unit property reads or writes this one value.
        /// </summary>
        private float bytes;

        #region Constructor and Bps garage

        /// <summary>
        /// The argument is stored as bytes per second without conversion.
        /// </summary>
        public BitRateEx(float bps)
        {
            bytes = bps;
        }

        public BitRateEx()
            : this(0)
        {
        }

        /// <summary>
        /// Adds in the same bytes-per-second unit as the constructor.
        /// </summary>
        public void Add(float bps)
        {
            bytes += bps;
        }

        public void Clear()
        {
            bytes = 0;
        }
        #endregion

        #region Bits
        #region Decimal
        public float bps
        {
            get => bytes * 8;
            set => bytes = value / 8;
        }

        public float Kbps
        {
            // Kbps is bytes*8/1000, folded into bytes/125: 1000 B/s reads 8 Kbps.
            get => bytes / 125;
            set => bytes = value * 125;
        }

        public float Mbps
        {
            get => bytes / 125000;
            set => bytes = value * 125000;
        }

        public float Gbps
        {
            get => bytes / 1.25E+08f;
            set => bytes = value * 1.25E+08f;
        }
        #endregion

        #region Binary
        public float Kibps
        {
            // Binary bit units fold in the factor 8 the same way: bytes*8/1024 is bytes/128.
            get => bytes / 128;
            set => bytes = value * 128;
        }

        public float Mibps
        {
            get => bytes / 131072;
            set => bytes = value * 131072;
        }

        public float Gibps
        {
            get => bytes / 134217728f;
            set => bytes = value * 134217728f;
        }
        #endregion
        #endregion

        #region Bytes
        #region Decimal
        public float Bps
        {
            get => bytes;
            set => bytes = value;
        }

        public float KBps
        {
            get => bytes / 1000;
            set => bytes = value * 1000;
        }

        public float MBps
        {
            get => bytes / 1000000;
            set => bytes = value * 1000000;
        }

        public float GBps
        {
            get => bytes / 1E+09f;
            set => bytes = value * 1E+09f;
        }
        #endregion

        #region Binary
        public float KiBps
        {
            get => bytes / 1024;
            set => bytes = value * 1024;
        }

        public float MiBps
        {
            get => bytes / 1048576;
            set => bytes = value * 1048576;
        }

        public float GiBps
        {
            get => bytes / 1073741824f;
            set => bytes = value * 1073741824f;
        }
        #endregion
        #endregion

        #region Operator overloads for additional calculations
        public static BitRateEx operator +(BitRateEx a, BitRateEx b)
        {
            return new BitRateEx(a.bytes + b.bytes);
        }

        public static BitRateEx operator -(BitRateEx a, BitRateEx b)
        {
            return new BitRateEx(a.bytes - b.bytes);
        }

        /// <summary>
        /// Multiplication and division combine raw byte values, so units are not tracked; dividing
        /// by zero follows float rules and yields infinity or NaN.
        /// </summary>
        public static BitRateEx operator *(BitRateEx a, BitRateEx b)
        {
            return new BitRateEx(a.bytes * b.bytes);
        }

        public static BitRateEx operator /(BitRateEx a, BitRateEx b)
        {
            return new BitRateEx(a.bytes / b.bytes);
        }

        /// <summary>
        /// A null operand equals only null; NaN is never == NaN here, while Equals treats two NaNs
        /// as equal.
        /// </summary>
        public static bool operator ==(BitRateEx a, BitRateEx b)
        {
            if (a is null || b is null)
                return ReferenceEquals(a, b);
            return (a.bytes == b.bytes);
        }

        public static bool operator !=(BitRateEx a, BitRateEx b)
        {
            return !(a == b);
        }
        #endregion

        #region IComparable and IEquatable implementations
        public int CompareTo(BitRateEx other)
        {
            return bytes.CompareTo(other.bytes);
        }

        public bool Equals(BitRateEx other)
        {
            return bytes.Equals(other.bytes);
        }

        public override bool Equals(object obj)
        {
            return obj is BitRateEx other && Equals(other);
        }
        #endregion

        public override int GetHashCode()
        {
            return bytes.GetHashCode();
        }

        /// <summary>
        /// Picks the largest decimal byte unit that keeps the value below 1000: 1500 gives "1.50
        /// KB/s". Negative values fall in the first branch, and NaN prints as zero.
        /// </summary>
        public override string ToString()
        {
            if (float.IsNaN(bytes))
                return "0 B/s";
            
            if (bytes < 1000)
                return ToString(2, "B");
            
            if (bytes < 1000000)
                return ToString(2, "KB");
            
            if (bytes < 1000000000.0)
                return ToString(2, "MB");
            
            return ToString(2, "GB");
        }

        public string ToString(bool bBits)
        {
            if(float.IsNaN(bytes))
                return bBits ? "0 bps" : "0 B/s";

            // When bBits is set, the thresholds apply to the bit count: 200 B/s is 1600 bits, so
            // it prints "1.60 Kbps".
            float value = bBits ? bytes * 8 : bytes;
            if (value < 1000)
                return ToString(2, bBits ? "b" : "B");
            if (value < 1000000)
                return ToString(2, bBits ? "Kb" : "KB");
            if (value < 1000000000.0)
                return ToString(2, bBits ? "Mb" : "MB");
            return ToString(2, bBits ? "Gb" : "GB");
        }

        public string ToString(int decimals, string unit)
        {
            if (float.IsNaN(bytes))
                return "?";

            // dynamically create format string, based on requested decimals
            string format = "0";
            // Zero or negative decimals give the pattern "0" with no point; more than 12 are
            // capped at 12.
            if (decimals > 0) 
                format += ".";
            decimals = Math.Min(decimals, 12);
            for (int i = 0; i < decimals; i++)
                format += "0";

            // All but the last character are uppercased, so the last one alone tells bits (b) from
            // bytes (B): "kib" becomes "KIb" and "mb" becomes "Mb".
            if (unit.Length > 1)
            {
                unit = unit.Substring(0, unit.Length - 1).ToUpper() + unit.Substring(unit.Length - 1);
            }
            switch (unit)
            {
                case "Kb":
                    // Numbers are formatted with the current culture, so the decimal separator may
                    // differ.
                    return Kbps.ToString(format) + " Kbps";
                case "KB":
                    return KBps.ToString(format) + " KB/s";
                case "Mb":
                    return Mbps.ToString(format) + " Mbps";
                case "MB":
                    return MBps.ToString(format) + " MB/s";
                case "Gb":
                    return Gbps.ToString(format) + " Gbps";
                case "GB":
                    return GBps.ToString(format) + " GB/s";
                case "KIb":
                    return Kibps.ToString(format) + " Kibps";
                case "KIB":
                    return KiBps.ToString(format) + " KiB/s";
                case "MIb":
                    return Mibps.ToString(format) + " Mibps";
                case "MIB":
                    return MiBps.ToString(format) + " MiB/s";
                case "GIb":
                    return Gibps.ToString(format) + " Gibps";
                case "GIB":
                    return GiBps.ToString(format) + " GiB/s";
                case "b":
                    return bps.ToString(format) + " bps";
                case "B":
                    return Bps.ToString(format) + " B/s";
            }
            // Unrecognised codes fall back to automatic byte units with 2 decimals, ignoring the
            // requested decimals; this does not recurse, because those calls use codes matched
            // above.
            return ToString();
        }
    }
}
