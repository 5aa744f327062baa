using System.Xml;

namespace PanelDefinition2
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Returns null when the node has no such attribute.
        /// </summary>
        public static string GetAttribute(this XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            return (attribute == null) ? null : attribute.Value;
        }

        public static int GetAttributeInt(this XmlNode node, string name, int defaultValue)
        {
            string text = node.GetAttribute(name);
            return string.IsNullOrEmpty(text) ? defaultValue : int.Parse(text);
        }

        public static bool GetAttributeBool(this XmlNode node, string name)
        {
            return node.GetAttributeBool(name, false);
        }

        /// <summary>
        /// Text is read as CSimpleDataType reads a boolean, so "1" and "True" are both true.
        /// </summary>
        public static bool GetAttributeBool(this XmlNode node, string name, bool defaultValue)
        {
            string text = node.GetAttribute(name);
            return string.IsNullOrEmpty(text) ? defaultValue : (bool)CSimpleDataType.Parse(text, "boolean");
        }
    }
}
