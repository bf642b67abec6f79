// Stand-in for HalconDotNet's HTuple: a list of values (numbers, strings, handles) with the
// conversions and operators the project calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HalconDotNet
{
    public class HTuple
    {
        internal readonly List<object> Values;

        public HTuple()
        {
            Values = new List<object>();
        }

        public HTuple(params string[] values)
        {
            Values = values.Cast<object>().ToList();
        }

        public HTuple(params double[] values)
        {
            Values = values.Cast<object>().ToList();
        }

        internal HTuple(IEnumerable<object> values)
        {
            Values = values.ToList();
        }

        public int Length => Values.Count;

        public HTuple this[int index] => new HTuple(new[] { Values[index] });

        public double D => ToDouble(Values[0]);

        public int I => (int)ToDouble(Values[0]);

        public string S => System.Convert.ToString(Values[0], CultureInfo.InvariantCulture);

        /// <summary>
        /// The first value as an object: a number, a string or a handle.
        /// </summary>
        internal object O => Values[0];

        public double[] DArr => Values.Select(ToDouble).ToArray();

        public HTuple TupleReal()
        {
            return new HTuple(Values.Select(v => (object)ToDouble(v)));
        }

        /// <summary>
        /// Truncates towards zero, as tuple_int does.
        /// </summary>
        public HTuple TupleInt()
        {
            return new HTuple(Values.Select(v => (object)(int)ToDouble(v)));
        }

        public HTuple TupleConcat(HTuple other)
        {
            return new HTuple(Values.Concat(other.Values));
        }

        public HTuple Clone()
        {
            return new HTuple(Values);
        }

        internal static HTuple FromHandle(object handle)
        {
            return new HTuple(new[] { handle });
        }

        private static double ToDouble(object value)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Values.Count == 1 ? System.Convert.ToString(Values[0], CultureInfo.InvariantCulture)
                : "[" + string.Join(",", Values.Select(v => System.Convert.ToString(v, CultureInfo.InvariantCulture))) + "]";
        }

        public static implicit operator HTuple(int value) => new HTuple(new object[] { value });

        public static implicit operator HTuple(double value) => new HTuple(new object[] { value });

        public static implicit operator HTuple(string value) => new HTuple(new object[] { value });

        public static implicit operator HTuple(double[] values) => new HTuple(values);

        public static implicit operator double(HTuple tuple) => tuple.D;

        public static implicit operator int(HTuple tuple) => tuple.I;

        public static implicit operator string(HTuple tuple) => tuple.S;

        /// <summary>
        /// Divides only the first values, and always as doubles, unlike HALCON's HTuple, which
        /// divides element by element and gives an integer quotient when both values are integers.
        /// </summary>
        public static HTuple operator /(HTuple a, HTuple b) => new HTuple(new object[] { a.D / b.D });
    }
}
