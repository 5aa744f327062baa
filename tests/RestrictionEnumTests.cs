/*
 * Checks enumeration restrictions built from XML: which values they accept, and how pair IDs,
 * names and values map to each other. Also checks where the default and null values come from, and
 * what enumerated definitions keep. The tests share one resource entry and a static region byte.
 */
using System;
using System.Collections.Generic;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class RestrictionEnumTests
    {
        /// <summary>
        /// The Factory pair is hidden with isViewable false, and the nested number list adds the
        /// values 10 and 11 to the pairs.
        /// </summary>
        private const string Region =
            "<RestrictionEnum default='1_US'>" +
            "<EnumeratedPair name='0_Factory' resName='Factory' value='0' isViewable='false'/>" +
            "<EnumeratedPair name='1_US' resName='US' value='1'/>" +
            "<EnumeratedPair name='2_EU' resName='Europe' value='2'/>" +
            "<EnumeratedNumList><RestrictionNumRange min='10' max='11'/></EnumeratedNumList>" +
            "</RestrictionEnum>";
        /// <summary>
        /// Keyed by type name and pair name, this entry gives the US pair the name United States
        /// instead of its resName.
        /// </summary>
        private const string Resources = "<String name='SysRegion_1_US' resName='United States'/>";

        private static CRestrictionEnum Create(string restriction)
        {
            return (CRestrictionEnum)TestXml.Type("SysRegion", "int", restriction, Resources).Restriction;
        }

        [Fact]
        public void IntEnumerationNamesValidatesAndConvertsItsPairs()
        {
            CRestrictionEnum e = Create(Region);

            Assert.Equal(RESTRICTION_TYPE.RESTRICTION_ENUM, e.Type);
            Assert.True(e.Validate(2));
            Assert.True(e.Validate(11));
            // 0 belongs only to the hidden pair, so it is rejected.
            Assert.False(e.Validate(0));
            Assert.False(e.Validate(5));
            // The data type is int, so a boxed long of the same number is rejected.
            Assert.False(e.Validate(2L));
            // Hidden pairs are left out, and list values serve as their own IDs and names.
            Assert.Equal(new[] { "1_US", "2_EU", "10", "11" }, e.GetIDs());
            Assert.Equal(new[] { "United States", "Europe", "10", "11" }, e.GetNames());
            Assert.Equal(new object[] { 1, 2, 10, 11 }, e.GetValues());
            Assert.Equal(2, e.GetKeyValuePairs()["Europe"]);
            // Lookup by ID still reaches the hidden pair.
            Assert.Equal(0, e.GetValueFromID("0_Factory"));
            Assert.Equal("2_EU", e.GetID(2));
            Assert.Null(e.GetID(0));
            Assert.Equal("Europe", e.DisplayValue(2));
            // A value that is not listed shows the name of the default pair.
            Assert.Equal("United States", e.CellValue(7));
            Assert.Equal(1, e.BaseValue("United States"));
            Assert.Null(e.BaseValue("Nowhere"));
            // With no null attribute the null value is that of the first pair, hidden or not.
            Assert.Equal(0, e.NullValue);
        }

        [Fact]
        public void DefaultOfSysRegionUsSetsTheRegionByte()
        {
            // The region byte is static, so it is reset before reading the default sets it.
            RegionProperty.RegionPropertyByte = 0;
            Assert.Equal(1, Create(Region).DefaultValue);
            Assert.Equal(1, RegionProperty.RegionPropertyByte);
        }

        [Fact]
        public void DefaultAndNullComeFromTheirIdsOrTheFirstPair()
        {
            CRestrictionEnum e = Create("<RestrictionEnum null='2_EU'><EnumeratedPair name='1_US' value='1'/><EnumeratedPair name='2_EU' value='2'/></RestrictionEnum>");
            Assert.Equal(1, e.DefaultValue);
            Assert.Equal(2, e.NullValue);

            // An unknown default ID does not fail when the restriction is built, only when
            // DefaultValue is read.
            CRestrictionEnum unknown = Create("<RestrictionEnum default='9_XX'><EnumeratedPair name='1_US' value='1'/></RestrictionEnum>");
            Exception ex = Assert.Throws<Exception>(() => unknown.DefaultValue);
            Assert.Contains("9_XX", ex.Message);
        }

        [Fact]
        public void EnumeratedDefinitionsKeepTheirAttributesByName()
        {
            CRestrictionEnumeratedDefinitions d = (CRestrictionEnumeratedDefinitions)TestXml.Type("Device", "unsignedByte",
                "<RestrictionEnumeratedDefinitions default='2_Siren'>" +
                "<EnumeratedPair name='1_Keypad' resName='Keypad' value='1'/>" +
                "<EnumeratedPair name='2_Siren' resName='Siren' value='2'/>" +
                "<CDDAttribute name='Supervised' value='true'/>" +
                "</RestrictionEnumeratedDefinitions>").Restriction;

            Assert.Equal("true", d.Attributes["Supervised"].GetAttribute("value"));
            Assert.Equal(new[] { "Keypad", "Siren" }, d.GetNames());
            Assert.Equal((byte)2, d.DefaultValue);
            Assert.True(d.Validate((byte)1));
            Assert.Equal("Keypad", d.DisplayValue((byte)1));
        }
    }
}
