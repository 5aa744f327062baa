/*
 * Checks the time and character-casing format providers, the wording of the data-type exception,
 * and the string helpers for bit arrays and null-tolerant comparison.
 */
using System;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class FormatTests
    {
        [Fact]
        public void TimeSpanFormatsParsesAndMasks()
        {
            TimeSpanFormatProvider p = new TimeSpanFormatProvider();
            // 125 seconds is 2 minutes 5 seconds; 90061 is 25 hours, 1 minute and 1 second, so
            // hours do not wrap at 24.
            Assert.Equal("02:05 25:01:01", string.Format(p, "{0:MMSS} {1:HHMMSS}", 125, 90061));
            Assert.Equal(125m, p.Parse("MMSS", "02:05"));
            Assert.Equal(3605m, p.Parse("HHMMSS", "01:00:05"));
            // Text that does not fit the format comes back as the same string rather than a
            // number.
            Assert.Equal("1:2:3", p.Parse("MMSS", "1:2:3"));
            Assert.Equal("00:00:00", TimeSpanFormatProvider.GetMaskFromFormat("HHMMSS"));
            // Format names are matched by case.
            Assert.False(TimeSpanFormatProvider.IsFormatSupported("mmss"));
        }

        [Fact]
        public void CharacterCasingAndExceptionMessage()
        {
            CharacterCasingFormatProvider c = new CharacterCasingFormatProvider();
            Assert.Equal("AB ab Ab Cd", string.Format(c, "{0:Upper} {0:Lower} {1:Title}", "aB", "ab cd"));
            Assert.Equal("ab", c.Parse("Lower", "AB"));
            Assert.Equal("\nIncorrect DataType: [int] should be datatype: [long]\n\nzone", new IncorrectDataTypeException("int", "long", "zone").Message);
        }

        [Fact]
        public void StringExtensionsConvertBitsAndCompare()
        {
            bool[] bits = "0180".ToBoolArray();
            Assert.Equal(16, bits.Length);
            Assert.True(bits[0]);
            Assert.True(bits[15]);
            Assert.Equal("0180", bits.ToHexString());
            // Nine flags, more than one byte's worth, give four hex digits.
            Assert.Equal("0101", new bool[] { true, false, false, false, false, false, false, false, true }.ToHexString());
            Assert.True(((string)null).EqualsOrNull(""));
            Assert.False("a".EqualsOrNull("A"));
        }
    }
}
