/*
 * Checks numeric ranges: step counting and validation, time and hex display, and negative steps.
 * Also checks the bounds that make a range, or its default and null values, invalid.
 */
using System;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class RestrictionNumRangeTests
    {
        [Fact]
        public void RangeValidatesCountsAndDisplaysTime()
        {
            // From 0 to 600 in steps of 15 there are 600 / 15 + 1 = 41 values.
            CRestrictionNumRange r = TestXml.Restriction<CRestrictionNumRange>("int", "<RestrictionNumRange min='0' max='600' step='15' default='30' null='60' format='MMSS'/>");

            Assert.Equal(RESTRICTION_TYPE.RESTRICTION_NUMRANGE, r.Type);
            Assert.Equal(41, r.Count);
            Assert.True(r.Validate(45));
            // 50 is off the 15-second grid and 615 is past the maximum.
            Assert.False(r.Validate(50));
            Assert.False(r.Validate(615));
            Assert.False(r.Validate("45"));
            Assert.Equal(30, r.DefaultValue);
            Assert.Equal(60, r.NullValue);
            // 135 seconds shows as 2 minutes 15, and BaseValue reads that text back to seconds.
            Assert.Equal("02:15", r.DisplayValue(135));
            Assert.Equal(135, r.BaseValue("02:15"));
            Assert.Equal(45, r.BaseValue(45));
        }

        [Fact]
        public void MmssFromAnHourOnUsesHhmmss()
        {
            // From an hour on, MMSS is shown as hours, minutes and seconds, and the parsed value
            // is a long to match the data type.
            CRestrictionNumRange r = TestXml.Restriction<CRestrictionNumRange>("long", "<RestrictionNumRange min='0' max='3600' step='5' format='MMSS'/>");
            Assert.Equal("01:00:05", r.DisplayValue(3605L));
            Assert.Equal(3605L, r.BaseValue("01:00:05"));
        }

        [Fact]
        public void HexRangeDisplaysAndParsesHex()
        {
            CSimpleObjectType type = TestXml.Type("Address", "unsignedByte", "<RestrictionNumRange min='1' max='255' hex='true'/>");
            // Parsing through an instance lets the hex flag make "FF" read as 255.
            object value = CSimpleDataType.Parse("FF", new CObjectInstance(type));

            Assert.Equal((byte)255, value);
            Assert.True(type.Restriction.Validate(value));
            Assert.Equal("FF", type.Restriction.DisplayValue(value));
            // With no default attribute the default is the minimum, as a byte.
            Assert.Equal((byte)1, type.Restriction.DefaultValue);

            CSimpleObjectType port = TestXml.Type("Port", "int", "<RestrictionNumRange min='0' max='4096' hex='true'/>");
            Assert.Equal(31, CSimpleDataType.Parse("1F", new CObjectInstance(port)));
        }

        [Fact]
        public void NegativeStepSwapsTheEnds()
        {
            CRestrictionNumRange r = TestXml.Restriction<CRestrictionNumRange>("int", "<RestrictionNumRange min='0' max='10' step='-5' default='5'/>");
            // A step of -5 makes max the first value and min the last, giving 10, 5 and 0.
            Assert.Equal(10, r.First);
            Assert.Equal(0, r.Last);
            Assert.Equal(3, r.Count);
            Assert.Equal(5, r.DefaultValue);
            Assert.False(r.Validate(3));
        }

        /// <summary>
        /// A zero step, a step that does not land on max (0, 3, 6, 9), and min above max all throw.
        /// </summary>
        [Theory]
        [InlineData("min='0' max='10' step='0'")]
        [InlineData("min='0' max='10' step='3'")]
        [InlineData("min='10' max='0'")]
        public void BadRangesThrow(string attributes)
        {
            Assert.Throws<ArgumentException>(() => TestXml.Restriction<CRestrictionNumRange>("int", "<RestrictionNumRange " + attributes + "/>"));
        }

        [Theory]
        [InlineData("default='3'")]
        [InlineData("null='11'")]
        public void DefaultAndNullMustLieOnTheRange(string attributes)
        {
            Assert.Throws<Exception>(() => TestXml.Restriction<CRestrictionNumRange>("int", "<RestrictionNumRange min='0' max='10' step='2' " + attributes + "/>"));
        }
    }
}
