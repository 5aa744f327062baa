/*
 * Checks that a number list merges its ranges and single values into one sorted list and rejects a
 * value listed twice.
 */
using System;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class RestrictionNumListTests
    {
        [Fact]
        public void ListJoinsRangesAndValuesSorted()
        {
            // The range gives 1, 3 and 5, the sequence adds 20 and 4, and together they sort to 1,
            // 3, 4, 5, 20.
            CRestrictionNumList l = TestXml.Restriction<CRestrictionNumList>("int",
                "<RestrictionNumList null='20'><RestrictionNumRange min='1' max='5' step='2'/>" +
                "<RestrictionNumSequence><NumericValue>20</NumericValue><NumericValue>4</NumericValue></RestrictionNumSequence></RestrictionNumList>");

            Assert.Equal(RESTRICTION_TYPE.RESTRICTION_NUM_SEQUENCE, l.Type);
            Assert.Equal(new[] { 1, 3, 4, 5, 20 }, l.Values);
            // A byte holding a listed number is accepted, but text is not.
            Assert.True(l.Validate((byte)4));
            Assert.False(l.Validate(2));
            Assert.False(l.Validate("4"));
            Assert.Equal(1, l.DefaultValue);
            Assert.Equal(20, l.NullValue);
            // A listed long comes back as an int; an unlisted value gives null.
            Assert.Equal(20, l.BaseValue(20L));
            Assert.Null(l.BaseValue(2));
            Assert.Equal(3, l.CellValue(3));
        }

        [Fact]
        public void ValueListedTwiceThrows()
        {
            Assert.Throws<ArgumentException>(() => TestXml.Restriction<CRestrictionNumList>("int",
                "<RestrictionNumList><RestrictionNumRange min='1' max='3'/><RestrictionNumSequence><NumericValue>2</NumericValue></RestrictionNumSequence></RestrictionNumList>"));
        }
    }
}
