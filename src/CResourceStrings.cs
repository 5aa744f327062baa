using System.Collections.Generic;
using System.Xml;

namespace PanelDefinition2
{
    /// <summary>
    /// Resource strings read from the element children of a node, each keyed by its name
    /// attribute.
    /// </summary>
    public class CResourceStrings
    {
        protected Dictionary<string, XmlNode> m_Strings = new Dictionary<string, XmlNode>();

        public CResourceStrings(XmlNode node)
        {
            foreach (XmlNode n in node.SelectNodes("*"))
            {
                m_Strings[n.GetAttribute("name")] = n;
            }
        }

        /// <summary>
        /// The named attribute of the entry, or defaultValue when there is no such entry or
        /// attribute.
        /// </summary>
        public string GetString(string name, string attribute, string defaultValue)
        {
            XmlNode n;
            string text = m_Strings.TryGetValue(name, out n) ? n.GetAttribute(attribute) : null;
            return (text == null) ? defaultValue : text;
        }
    }
}
