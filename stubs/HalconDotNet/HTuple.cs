/*
 * Stand-in for the HALCON .NET engine (MVTec halcondotnet): the control tuple as 007 calls it.
 * Plain managed code written from those calls: a list of int, long, double or string values.
 */
using System;
using System.Globalization;
using System.Linq;

namespace HalconDotNet
{
    public enum HTupleType { INTEGER, LONG, DOUBLE, STRING, HANDLE, MIXED, EMPTY }

    public class HTuple : IDisposable
    {
        private readonly object[] values;

        internal HTuple() : this(new object[0]) { }
        public HTuple(int value) : this(new object[] { value }) { }
        public HTuple(double value) : this(new object[] { value }) { }
        public HTuple(int[] values) : this(values.Cast<object>().ToArray()) { }
        public HTuple(HTuple tuple) : this(tuple.values) { }
        public HTuple(object[] values) { this.values = (object[])values.Clone(); }

        public int I => Convert.ToInt32(values[0], CultureInfo.InvariantCulture);
        public long L => Convert.ToInt64(values[0], CultureInfo.InvariantCulture);
        public double D => Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
        public string S => Convert.ToString(values[0], CultureInfo.InvariantCulture);

        public HTupleType Type
        {
            get
            {
                if (values.Length == 0) return HTupleType.EMPTY;
                // A value of any other type counts as MIXED, so HANDLE is never returned, while
                // HALCON reports a tuple of handles as HANDLE.
                var types = values.Select(v => v is int ? HTupleType.INTEGER : v is long ? HTupleType.LONG
                    : v is double ? HTupleType.DOUBLE : v is string ? HTupleType.STRING : HTupleType.MIXED).Distinct().ToArray();
                return types.Length == 1 ? types[0] : HTupleType.MIXED;
            }
        }

        public int TupleLength() => values.Length;

        public static explicit operator string(HTuple t) => t.S;
        public static explicit operator string[](HTuple t) => t.values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray();
        public static implicit operator HTuple(int value) => new HTuple(value);
        public static implicit operator HTuple(string value) => new HTuple(new object[] { value });

        public void Dispose() { }
    }
}
