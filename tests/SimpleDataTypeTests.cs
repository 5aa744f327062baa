/*
 * Checks how CSimpleDataType parses text by data type name, validates and casts values, and maps
 * to and from variant types. Also checks how it handles text or values it cannot use.
 */
using System;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class SimpleDataTypeTests
    {
        [Fact]
        public void DataTypesParseValidateAndCast()
        {
            Assert.Equal(new DateTime(2020, 1, 2), CSimpleDataType.Parse("2020-01-02", "dateTime"));
            Assert.Equal(1.5f, CSimpleDataType.Parse("1.5", "float"));
            Assert.Equal(7, CSimpleDataType.Parse("7", "int"));
            Assert.Equal(7L, CSimpleDataType.Parse("7", "long"));
            Assert.Equal("7", CSimpleDataType.Parse("7", "string"));
            Assert.Equal((byte)7, CSimpleDataType.Parse("7", "unsignedByte"));
            // The hex byte type reads "1A" as 26.
            Assert.Equal((byte)26, CSimpleDataType.Parse("1A", "unsignedByteHex"));
            // The null type gives DBNull whatever the text.
            Assert.Equal(DBNull.Value, CSimpleDataType.Parse("x", "null"));

            CSimpleDataType dt = new CSimpleDataType("int");
            Assert.True(dt.Validate(3));
            // Validate wants the exact boxed type, so a long fails for int.
            Assert.False(dt.Validate(3L));
            Assert.False(dt.Validate(null));
            Assert.Equal(0, dt.DefaultValue);
            Assert.Equal(CSimpleDataType.DATATYPEID.dt_int, dt.ID);
            Assert.Equal(5, CSimpleDataType.CastValue(5L, "int"));
            // CastValue also parses text, here hex text to a byte.
            Assert.Equal((byte)255, CSimpleDataType.CastValue("FF", "unsignedByteHex"));
            Assert.True(CSimpleDataType.ValueCanBeCast(null, "string"));
            Assert.Null(CSimpleDataType.NullValue("string"));
            Assert.Equal("long", CSimpleDataType.GetValueDataType(4L));
            // An unsupported .NET type is named in the returned text, not thrown.
            Assert.Equal("INVALID CPD DATATYPE : System.UInt32", CSimpleDataType.GetValueDataType(4u));
            // Variant type names map to data type names both ways.
            Assert.Equal("int", CSimpleDataType.VariantTypeToDataType("VT_UI2"));
            Assert.Equal("VT_I4", CSimpleDataType.DataTypeToVariantType("int"));
        }

        [Fact]
        public void NameIsSetOnceToAKnownName()
        {
            CSimpleDataType dt = new CSimpleDataType("int");
            // Once set, the name cannot change, and only known names are accepted.
            Assert.Throws<Exception>(() => dt.Name = "long");
            Assert.Throws<ArgumentException>(() => new CSimpleDataType("short"));
        }

        [Theory]
        [InlineData("2", true)]
        [InlineData("0", false)]
        [InlineData("True", true)]
        [InlineData("", false)]
        public void BooleanText(string text, bool expected)
        {
            Assert.Equal(expected, CSimpleDataType.Parse(text, "boolean"));
        }

        [Fact]
        public void ParseFailures()
        {
            Assert.Throws<Exception>(() => CSimpleDataType.Parse("x", "boolean"));
            // Bad or out-of-range decimal text gives 0 rather than an exception.
            Assert.Equal(0, CSimpleDataType.Parse("abc", "int"));
            Assert.Equal((byte)0, CSimpleDataType.Parse("300", "unsignedByte"));
            // Bad hex text throws, and hex too large for a byte throws OverflowException.
            Assert.Throws<Exception>(() => CSimpleDataType.Parse("zz", "unsignedByteHex"));
            Assert.Throws<OverflowException>(() => CSimpleDataType.Parse("1FF", "unsignedByteHex"));
        }

        [Fact]
        public void CastOutOfRangeReturnsTheValue()
        {
            // A value that cannot be cast is returned as it was.
            Assert.Equal(300, CSimpleDataType.CastValue(300, "unsignedByte"));
            Assert.Equal("abc", CSimpleDataType.CastValue("abc", "int"));
            Assert.False(CSimpleDataType.ValueCanBeCast(1, "boolean"));
        }

        [Fact]
        public void ObjectInstanceParsesAndCastsByItsType()
        {
            // Without a hex flag the instance reads "12" as decimal.
            CObjectInstance plain = new CObjectInstance(TestXml.Type("Level", "unsignedByte", "<RestrictionNumRange min='0' max='99'/>"));
            Assert.Equal((byte)12, CSimpleDataType.Parse("12", plain));
            Assert.Equal((byte)12, CSimpleDataType.CastValue(12, plain));
        }
    }
}
