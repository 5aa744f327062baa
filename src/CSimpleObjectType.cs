/*
 * Reads a simple type's name and data type from its XML node and passes them, with the node's
 * Restrictions child, to CRestriction.Create to build its restriction.
 */
using System.Xml;

namespace PanelDefinition2
{
    public class CSimpleObjectType
    {
        public CSimpleObjectType(XmlNode node, CResourceStrings res)
        {
            TypeName = node.GetAttribute("typeName");
            DataType = node.GetAttribute("dataType");

            // SelectSingleNode returns null when there is no Restrictions child, and that null is
            // passed on unchanged.
            XmlNode restrictionNode = node.SelectSingleNode("Restrictions");

            Restriction = CRestriction.Create(restrictionNode, TypeName, DataType, res);
        }

        public string TypeName { get; private set; }
        public string DataType { get; private set; }
        public CRestriction Restriction { get; private set; }
    }
}
