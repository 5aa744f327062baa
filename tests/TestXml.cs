using System.Xml;
using PanelDefinition2;

namespace PanelDefinition2.Tests
{
    /// <summary>
    /// Builds a simple object type from a few lines of XML, as a caller of the library would.
    /// </summary>
    public static class TestXml
    {
        public static XmlNode Node(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        public static CSimpleObjectType Type(string typeName, string dataType, string restriction, string resources = "")
        {
            return new CSimpleObjectType(
                Node(string.Format("<SimpleObjectType typeName='{0}' dataType='{1}'><Restrictions>{2}</Restrictions></SimpleObjectType>", typeName, dataType, restriction)),
                new CResourceStrings(Node("<ResourceStrings>" + resources + "</ResourceStrings>")));
        }

        public static T Restriction<T>(string dataType, string restriction) where T : CRestriction
        {
            return (T)Type("T", dataType, restriction).Restriction;
        }
    }
}
