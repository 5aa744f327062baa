/*
 * Checks string patterns for length limits, whole-text and per-character rules, defaults, cloning,
 * and nillable patterns.
 */
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class RestrictionPatternTests
    {
        [Fact]
        public void PatternValidatesLengthsAndText()
        {
            CRestrictionPattern p = TestXml.Restriction<CRestrictionPattern>("string",
                "<RestrictionPattern minLength='2' maxLength='5' pattern='^[A-Z]+$' characters='[A-Z]' default='ZONE' null='NONE'/>");

            Assert.Equal(RESTRICTION_TYPE.RESTRICTION_STRINGPATTERN, p.Type);
            Assert.True(p.Validate("ABC"));
            // Too short, too long, wrong case, null and empty text all fail these rules.
            Assert.False(p.Validate("A"));
            Assert.False(p.Validate("ABCDEF"));
            Assert.False(p.Validate("AbC"));
            Assert.False(p.Validate(null));
            Assert.False(p.Validate(""));
            // ValidateChar tests one character against the characters class.
            Assert.True(p.ValidateChar('Q'));
            Assert.False(p.ValidateChar('q'));
            Assert.Equal("ZONE", p.DefaultValue);
            Assert.Equal("ZONE", p.NullValue);
            // A clone keeps the rules of the original.
            Assert.True(((CRestrictionPattern)p.Clone()).Validate("XY"));
        }

        [Fact]
        public void NillablePatternTakesNullAndEmpty()
        {
            // Nillable takes null and empty text, and with no length attributes any length passes.
            CRestrictionPattern p = TestXml.Restriction<CRestrictionPattern>("string", "<RestrictionPattern nillable='true' null='-'/>");
            Assert.True(p.Validate(null));
            Assert.True(p.Validate(""));
            Assert.True(p.Validate("any length"));
            Assert.Equal("-", p.NullValue);
        }
    }
}
