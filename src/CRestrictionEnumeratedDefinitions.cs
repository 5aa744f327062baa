/*
 * Builds an enumeration restriction from a restriction XML node, recording its default and null
 * IDs and keeping the node itself, then sorting its direct children into an ordered pair list and
 * a dictionary of named attribute nodes.
 */
using System.Collections.Generic;
using System.Xml;

namespace PanelDefinition2
{
    public class CRestrictionEnumeratedDefinitions : CRestrictionEnum
    {
        public Dictionary<string, XmlNode> Attributes { get; protected set; }

        public CRestrictionEnumeratedDefinitions(string typeName, string dataType, XmlNode restriction, CResourceStrings res)
        {
            m_Res = res;
            m_EnumerationName = typeName;
            this.DataType = dataType;
            m_DefaultID = restriction.GetAttribute("default");
            m_NullID = restriction.GetAttribute("null");
            m_Restriction = restriction;
            
            m_List = new EnumList(dataType);
            Attributes = new Dictionary<string, XmlNode>();

            // Only direct children are examined, in document order; children with any other name
            // are skipped.
            foreach (XmlNode n in restriction.ChildNodes)
            {
                if (n.Name == "EnumeratedPair")
                {
                    // EnumList keys pairs by name, so a repeated pair name throws
                    // ArgumentException from the keyed collection.
                    m_List.Add(new EnumPair(n, dataType));
                }
                else if (n.Name == "CDDAttribute")
                {
                    // A repeated attribute name throws from Dictionary.Add.
                    Attributes.Add(n.GetAttribute("name"), n);
                }
            }
        }
    }

}
