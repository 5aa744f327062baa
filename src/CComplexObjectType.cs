/*
 * Wraps one complex type definition from XML, keeping its type name and indexing each direct
 * ObjectDefinition child node by its objectName attribute for lookup by name.
 */
using System.Collections.Generic;
using System.Xml;


namespace PanelDefinition2
{
    public class CComplexObjectType
    {
        public string TypeName { get; private set; }
        public Dictionary<string, XmlNode> ObjectDefinitions { get; private set; }
        public Dictionary<string, XmlNode> DynamicObjectDefinitions { get; private set; }

        public CComplexObjectType(XmlNode node, CResourceStrings res)
        {
            TypeName = node.GetAttribute("typeName");

            ObjectDefinitions = new Dictionary<string, XmlNode>();
            DynamicObjectDefinitions = new Dictionary<string, XmlNode>();

            XmlNodeList nodes = node.SelectNodes("ObjectDefinition");
            foreach (XmlNode n in nodes)
            {
                // Dictionary.Add throws ArgumentException when two ObjectDefinition children share
                // an objectName, so a duplicate aborts construction.
                ObjectDefinitions.Add(n.GetAttribute("objectName"), n);
            }
        }
    }
}
