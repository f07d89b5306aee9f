using System;
using System.Globalization;

namespace Melmevan.FileIO
{
    /// <summary>
    /// Converts the texts of a ConfigStore into typed values and back, in the invariant culture.
    /// The plain methods throw on a missing or bad text; the ones with a default return it for a
    /// missing or empty text.
    /// </summary>
    public class StringValueParser
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public byte ToByte(string value) { return checked((byte)ToNumber(value)); }
        public byte ToByte(string value, byte defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToByte(value); }
        public int ToInt(string value) { return checked((int)ToNumber(value)); }
        public int ToInt(string value, int defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToInt(value); }
        public long ToLong(string value) { return ToNumber(value); }
        public long ToLong(string value, long defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToLong(value); }
        public float ToFloat(string value) { return float.Parse(Checked(value), NumberStyles.Float, Invariant); }
        public float ToFloat(string value, float defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToFloat(value); }
        public double ToDouble(string value) { return double.Parse(Checked(value), NumberStyles.Float, Invariant); }
        public double ToDouble(string value, double defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToDouble(value); }
        public TimeSpan ToTimeSpan(string value) { return TimeSpan.Parse(Checked(value), Invariant); }
        public TimeSpan ToTimeSpan(string value, TimeSpan defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToTimeSpan(value); }
        public bool ToBool(string value, bool defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : ToBool(value); }

        public bool ToBool(string value)
        {
            switch (Checked(value).Trim().ToLowerInvariant())
            {
                case "1": case "true": return true;
                case "0": case "false": return false;
                default: throw new FormatException("'" + value + "' is not a boolean (1/0, true/false)");
            }
        }

        /// <summary>
        /// Writes a value so that the matching To* method reads it back.
        /// </summary>
        public string FromObject(object value)
        {
            if (value is float) return ((float)value).ToString("R", Invariant);
            if (value is double) return ((double)value).ToString("R", Invariant);
            if (value is TimeSpan) return ((TimeSpan)value).ToString("c", Invariant);
            return Convert.ToString(value, Invariant);
        }

        /// <summary>
        /// Converts each cell to its column's type. A column whose type is null gets the type
        /// guessed from all its cells (int, else double, else string), written back into types.
        /// Empty cells of a non-string column become null.
        /// </summary>
        public object[][] ToObjectTable(string[][] table, Type[] types)
        {
            for (int column = 0; column < types.Length; column++)
            {
                if (types[column] == null)
                    types[column] = GuessColumnType(table, column);
            }
            var result = new object[table.Length][];
            for (int row = 0; row < table.Length; row++)
            {
                result[row] = new object[table[row].Length];
                for (int column = 0; column < table[row].Length; column++)
                {
                    result[row][column] = ToType(table[row][column], types[column]);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the value as int if it is one, else as double, else as the string itself.
        /// </summary>
        public object ToGuessedType(string value)
        {
            return value == null ? null : ToType(value, GuessType(value));
        }

        static Type GuessType(string value)
        {
            int i;
            double d;
            if (int.TryParse(value, NumberStyles.Integer, Invariant, out i)) return typeof(int);
            if (double.TryParse(value, NumberStyles.Float, Invariant, out d)) return typeof(double);
            return typeof(string);
        }

        static Type GuessColumnType(string[][] table, int column)
        {
            Type guess = typeof(int);
            foreach (string[] row in table)
            {
                if (column >= row.Length || string.IsNullOrEmpty(row[column])) continue;
                Type cell = GuessType(row[column]);
                if (cell == typeof(string)) return cell;
                if (cell == typeof(double)) guess = cell;
            }
            return guess;
        }

        object ToType(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (string.IsNullOrEmpty(value)) return null;
            if (type == typeof(int)) return ToInt(value);
            if (type == typeof(long)) return ToLong(value);
            if (type == typeof(byte)) return ToByte(value);
            if (type == typeof(bool)) return ToBool(value);
            if (type == typeof(float)) return ToFloat(value);
            if (type == typeof(double)) return ToDouble(value);
            if (type == typeof(TimeSpan)) return ToTimeSpan(value);
            if (type.IsEnum) return Enum.Parse(type, value.Trim(), true);
            return Convert.ChangeType(value, type, Invariant);
        }

        /// <summary>
        /// Reads a decimal number, or a "0x" hex number as SetHex writes it (64-bit two's complement).
        /// </summary>
        static long ToNumber(string value)
        {
            string text = Checked(value).Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToInt64(text, 16);
            return long.Parse(text, NumberStyles.Integer, Invariant);
        }

        static string Checked(string value)
        {
            if (string.IsNullOrEmpty(value)) throw new FormatException("the value is missing");
            return value;
        }
    }
}
