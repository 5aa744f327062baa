/*
 * Checks that a simple object type reads its name, data type and restriction, and that unknown or
 * missing restrictions are handled. Also checks that a complex object type keeps its object
 * definitions.
 */
using System;
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class ObjectTypeTests
    {
        /// <summary>
        /// Each case names a restriction element that Create maps to the class of the same name
        /// with a leading C.
        /// </summary>
        [Theory]
        [InlineData("<RestrictionEnum><EnumeratedPair name='1' value='1'/></RestrictionEnum>", typeof(CRestrictionEnum))]
        [InlineData("<RestrictionEnumeratedDefinitions><EnumeratedPair name='1' value='1'/></RestrictionEnumeratedDefinitions>", typeof(CRestrictionEnumeratedDefinitions))]
        [InlineData("<RestrictionNumRange min='1' max='9'/>", typeof(CRestrictionNumRange))]
        [InlineData("<RestrictionNumList><RestrictionNumRange min='1' max='9'/></RestrictionNumList>", typeof(CRestrictionNumList))]
        [InlineData("<RestrictionPattern maxLength='4'/>", typeof(CRestrictionPattern))]
        public void SimpleObjectTypeGetsTheRestrictionItNames(string restriction, Type expected)
        {
            CSimpleObjectType type = TestXml.Type("Zone", "int", restriction);
            Assert.Equal("Zone", type.TypeName);
            Assert.Equal("int", type.DataType);
            Assert.IsType(expected, type.Restriction);
        }

        [Fact]
        public void UnknownOrMissingRestrictions()
        {
            // Create throws a plain Exception whose message names the unknown element.
            Exception ex = Assert.Throws<Exception>(() => TestXml.Type("Zone", "int", "<RestrictionOther/>"));
            Assert.Contains("RestrictionOther", ex.Message);

            CResourceStrings res = new CResourceStrings(TestXml.Node("<ResourceStrings/>"));
            // The test expects a type without a Restrictions element to have no restriction at
            // all.
            Assert.Null(new CSimpleObjectType(TestXml.Node("<SimpleObjectType typeName='Zone' dataType='int'/>"), res).Restriction);
        }

        [Fact]
        public void ComplexObjectTypeKeepsItsDefinitionsByName()
        {
            CComplexObjectType type = new CComplexObjectType(
                TestXml.Node("<ComplexObjectType typeName='Zone'><ObjectDefinition objectName='Label'/><ObjectDefinition objectName='Delay'/></ComplexObjectType>"),
                new CResourceStrings(TestXml.Node("<ResourceStrings/>")));

            Assert.Equal("Zone", type.TypeName);
            // Keys keep document order, not sorted order.
            Assert.Equal(new[] { "Label", "Delay" }, type.ObjectDefinitions.Keys);
            // Each definition is stored as its XML node.
            Assert.Equal("Delay", type.ObjectDefinitions["Delay"].GetAttribute("objectName"));
        }
    }
}
