/*
 * Holds one enumeration entry: an ID, a resource name and a value parsed to the given data type,
 * plus a viewable flag read from isViewable (true by default). The second constructor reuses the
 * ID as the resource name.
 */
namespace PanelDefinition2
{
    using System.Xml;

    public class EnumPair
    {
        public string name;
        public string resName;
        public dynamic value;
        public bool viewable = true;

        public EnumPair(XmlNode node, string dataType)
        {
            name = node.GetAttribute("name");
            resName = node.GetAttribute("resName");
            value = CSimpleDataType.Parse(node.GetAttribute("value"), dataType);
            viewable = node.GetAttributeBool("isViewable",true);
        }


        public EnumPair(string name, string value, string dataType)
        {
            this.name = name;
            this.resName = name;
            this.value = CSimpleDataType.Parse(value, dataType);
        }
    }
}
