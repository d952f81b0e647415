/*
 * Holds one size in bytes as a float and converts it to bits, kilobits, bytes and the
 * kilo/mega/giga forms, all through properties that read and write that one field. The arithmetic
 * operators and the comparison members all work on that byte count, so a value set in any unit
 * compares against values set in any other. The ToString overloads choose a unit from the size or
 * take one from the caller, and all of them end in ToString(int, string), which builds the number
 * format and unit suffix.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
	public class FileSizeEx : IComparable<FileSizeEx>, IEquatable<FileSizeEx>
	{
		/// <summary>
		/// The only state: a count in bytes, which every unit property scales on the fly. Float
		/// keeps about seven significant digits, so large gigabyte values lose their low bytes.
		/// </summary>
		private float bytes;

		public FileSizeEx(float bytes)
		{
			this.bytes = bytes;
		}

		public FileSizeEx(double bytes)
		{
			this.bytes = Convert.ToSingle(bytes);
		}

		public FileSizeEx() : this(0.0f)
		{
		}

		public void Add(float bytes)
		{
			this.bytes += bytes;
		}

		public void Clear()
		{
			bytes = 0;
		}

		// get/set methods
		public float Bit
		{
			get { return bytes * 8.0f; }
			set { bytes = value / 8.0f; }
		}

		/// <summary>
		/// Dividing by 128 equals bits divided by 1024, e.g. 1024 bytes gives 8192 bits and Kb
		/// returns 8; Mb and Gb divide by a further 1024 each.
		/// </summary>
		public float Kb
		{
			get { return bytes / 128.0f; }
			set { bytes = value*128.0f; }
		}

		public float Mb
		{
			get { return bytes / 128.0f / 1024.0f; }
			set { bytes = value*128.0f*1024.0f; }
		}

		public float Gb
		{
			get { return bytes / 128.0f / 1024.0f / 1024.0f; }
			set { bytes = value*128.0f*1024.0f*1024.0f; }
		}

		public float Byte
		{
			get { return bytes; }
			set { bytes = value; }
		}

		public float KB
		{
			get { return bytes / 1024.0f; }
			set { bytes = value * 1024.0f; }
		}

		public float MB
		{
			get { return bytes / 1024.0f / 1024.0f; }
			set { bytes = value * 1024.0f*1024.0f; }
		}

		public float GB
		{
			set { bytes = value*1024.0f*1024.0f*1024.0f; }
			get { return bytes / 1024.0f / 1024.0f / 1024.0f; }
		}

		// add operator
		public static FileSizeEx operator +(FileSizeEx a, FileSizeEx b)
		{
			return new FileSizeEx(a.bytes + b.bytes);
		}

		public static FileSizeEx operator -(FileSizeEx a, FileSizeEx b)
		{
			return new FileSizeEx(a.bytes - b.bytes);
		}

		public static FileSizeEx operator *(FileSizeEx a, FileSizeEx b)
		{
			return new FileSizeEx(a.bytes*b.bytes);
		}

		public static FileSizeEx operator /(FileSizeEx a, FileSizeEx b)
		{
			return new FileSizeEx(a.bytes/b.bytes);
		}

		// compare operator
		public static bool operator ==(FileSizeEx a, FileSizeEx b)
		{
			if (a is null || b is null)
				return ReferenceEquals(a, b);
			return (a.bytes == b.bytes);
		}

		public static bool operator !=(FileSizeEx a, FileSizeEx b)
		{
			return !(a == b);
		}

		public int CompareTo(FileSizeEx other)
		{
			return bytes.CompareTo(other.bytes);
		}

		public bool Equals(FileSizeEx other)
		{
			return bytes.Equals(other.bytes);
		}

		public override bool Equals(object obj)
		{
			return obj is FileSizeEx other && bytes.Equals(other.bytes);
		}

		public override int GetHashCode()
		{
			return bytes.GetHashCode();
		}
		// convert methods
		public override string ToString()
		{
			if (Single.IsNaN(bytes))
				return "0 Bytes";
			// The thresholds are decimal (1000) while the unit properties divide by 1024, e.g.
			// 1500 bytes picks KB and prints "1.46 KB".
			if (bytes < 1000)
				return ToString(2, "B");
			if (bytes < 1000*1000)
				return ToString(2, "KB");
			if (bytes < 1000*1000*1000)
				return ToString(2, "MB");
			return ToString(2, "GB");
		}

		/// <summary>
		/// In bit mode the thresholds test the bit count, e.g. 200 bytes is 1600 bits, so the Kb
		/// branch runs and prints 200/128 as "1.56 Kb".
		/// </summary>
		public string ToString(bool bBits)
		{
			if (bytes is float.NaN)
				return bBits ? "0 bps" : "0 B/s";

			if (bBits)
			{
				float tempFSE = Bit;
				if (tempFSE < 1000)
					return ToString(2, "b");
				if (tempFSE < 1000 * 1000)
					return ToString(2, "Kb");
				if (tempFSE < 1000 * 1000 * 1000)
					return ToString(2, "Mb");
				return ToString(2, "Gb");
			}
			else
			{
				float tempFSE = bytes;
				if (tempFSE < 1000)
					return ToString(2, "B");
				if (tempFSE < 1000 * 1000)
					return ToString(2, "KB");
				if (tempFSE < 1000 * 1000 * 1000)
					return ToString(2, "MB");
				return ToString(2, "GB");
			}
		}

		public string ToString(int decimals, string unit)
		{
			if (bytes is float.NaN)
				return "?";

			// Builds a custom numeric format, e.g. decimals 2 gives "0.00"; zero or negative gives
			// "0" with no point, and more than 12 is cut to 12.
			string decStr = "0";
			if (decimals > 0)
				decStr += ".";
			decimals = Math.Min(decimals, 12);
			for (int i = 0; i < decimals; ++i)
				decStr += "0";

			// Upper-cases every character but the last, so "kb" becomes "Kb" and "gB" becomes
			// "GB", while the last character's case still tells bits from bytes; a one-letter unit
			// is left as given.
			if (unit.Length > 1)
				unit = unit.Substring(0, unit.Length - 1).ToUpper() + unit[unit.Length - 1];
			switch (unit)
			{
				case "b":
					return Bit.ToString(decStr) + " Bit";
				case "Kb":
					return Kb.ToString(decStr) + " Kb";
				case "Mb":
					return Mb.ToString(decStr) + " Mb";
				case "Gb":
					return Gb.ToString(decStr) + " Gb";
				case "B":
					return Byte.ToString(decStr) + " Byte";
				case "KB":
					return KB.ToString(decStr) + " KB";
				case "MB":
					return MB.ToString(decStr) + " MB";
				case "GB":
					return GB.ToString(decStr) + " GB";
				// An unknown unit falls back to the auto-scaling ToString(), which passes only
				// known units back here, so the two cannot call each other without end.
				default:
					return ToString();
			}
		}
	}
}
