/*
 * Converts between hex text and bit arrays, least significant bit of each byte first, and compares
 * strings treating null and empty as equal.
 */
using System;

namespace PanelDefinition2
{
    public static class StringExtensions
    {
        /// <summary>   
        /// Parse a hex string to a boolean array for easier gui reading.
        /// </summary>
        public static bool[] ToBoolArray(this string hex)
        {
            // Two hex digits make one byte of 8 bits, and an odd trailing digit is dropped: "ABC"
            // gives 8 bits.
            bool[] bits = new bool[(hex.Length) / 2 * 8];
            for (int i = 0; i < hex.Length - 1; i += 2)
            {
                byte newByte = Convert.ToByte(hex.Substring(i, 2), 16);
                for (int j = 0; j < 8; j++)
                {
                    // i advances by 2, so byte i/2 starts at bit 4*i; "80" sets only bits[7]. A
                    // non-hex digit makes Convert.ToByte throw FormatException.
                    bits[4 * i + j] = ((newByte >> j) & 1) == 1;
                }
            }
            return bits;
        }

        public static string ToHexString(this bool[] bits)
        {
            // Rounds up to whole bytes: 9 bits need 2 bytes.
            byte[] bytes = new byte[(bits.Length + 7) / 8];
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i])
                    bytes[i / 8] |= (byte)(1 << (i % 8));
            }
            // BitConverter gives upper-case text such as "01-80", which becomes "0180", so bit
            // arrays with a length that is a multiple of 8 round-trip through ToBoolArray.
            return BitConverter.ToString(bytes).Replace("-", "");

        }

        public static bool EqualsOrNull(this string a, string b)
        {
            if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
                return true;
            // Otherwise an ordinal, case-sensitive comparison.
            return string.Equals(a, b);
        }
    }
}
