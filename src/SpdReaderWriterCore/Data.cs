using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SpdReaderWriterCore
{
    /// <summary>
    /// Array, number and text helpers.
    /// </summary>
    public static class Data
    {
        public enum Direction
        {
            Up,
            Down
        }

        public enum TrimPosition
        {
            Start,
            End
        }

        /// <summary>
        /// Sample bytes for the copy format preview.
        /// </summary>
        public static readonly byte[] SampleBytes = { 0x00, 0x1F, 0x7F, 0x80, 0xAB, 0xFF };

        /// <summary>
        /// Numbers from start to end inclusive, in steps of step.
        /// </summary>
        public static T[] ConsecutiveArray<T>(int start, int end, int step = 1)
        {
            // Example: start 1, end 5, step 2 gives 3 items, namely 1, 3 and 5. When end is below
            // start the array is empty. A step of 0 divides by zero.
            int count = end < start ? 0 : (end - start) / step + 1;
            // ChangeType throws OverflowException when a value does not fit T.
            return Enumerable.Range(0, count).Select(i => (T)Convert.ChangeType(start + i * step, typeof(T), CultureInfo.InvariantCulture)).ToArray();
        }

        public static bool CompareArray<T1, T2>(T1[] first, T2[] second)
        {
            if (first == null || second == null)
            {
                // Two null arrays count as equal; a single null does not.
                return first == null && second == null;
            }
            // Items are compared with object.Equals after boxing, so a byte 1 and an int 1 count
            // as different.
            return first.Length == second.Length && first.Select((item, i) => Equals(item, second[i])).All(same => same);
        }

        public static T ToEven<T>(T value, Direction direction)
        {
            long number = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (number % 2 != 0)
            {
                // Example: 7 gives 8 going up and 6 going down. For -3 the remainder is -1, so up
                // gives -2.
                number += direction == Direction.Up ? 1 : -1;
            }
            return (T)Convert.ChangeType(number, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Keeps newLength items, cutting the rest from the given position.
        /// </summary>
        public static T[] TrimArray<T>(T[] input, int newLength, TrimPosition position)
        {
            // Start keeps the last newLength items and End the first, e.g. {1,2,3,4} with 2 gives
            // {3,4} or {1,2}. A newLength larger than the input returns the whole array.
            return position == TrimPosition.Start ? input.Skip(input.Length - newLength).ToArray() : input.Take(newLength).ToArray();
        }

        public static T[] SubArray<T>(T[] input, uint start, uint length)
        {
            return input.Skip((int)start).Take((int)length).ToArray();
        }

        public static string BytesToString<T>(T[] input)
        {
            // Each value becomes one character through Convert.ToChar.
            return new string(input.Select(b => Convert.ToChar(b, CultureInfo.InvariantCulture)).ToArray());
        }

        public static string BytesToHexString(byte[] input)
        {
            // Each byte gives two upper-case digits with no separator, e.g. {0x0A, 0xFF} gives
            // "0AFF".
            return string.Concat(input.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
        }

        public static T StringToNum<T>(string text)
        {
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        public static T BoolToNum<T>(bool value)
        {
            return (T)Convert.ChangeType(value ? 1 : 0, typeof(T), CultureInfo.InvariantCulture);
        }

        public static T HexStringToNumber<T>(string text)
        {
            // The text is read as a hex ulong without a "0x" prefix. ChangeType throws
            // OverflowException when the value does not fit T.
            return (T)Convert.ChangeType(ulong.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
        }

        public static bool ValidateHex(char c)
        {
            return Uri.IsHexDigit(c);
        }

        public static bool ValidateHex(string text)
        {
            return text.All(ValidateHex);
        }

        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute));
            // Null when the member has no Description attribute.
            return attribute?.Description;
        }
    }

    public static class Arduino
    {
        public static readonly int[] BaudRates = { 9600, 19200, 38400, 57600, 115200 };
    }
}
