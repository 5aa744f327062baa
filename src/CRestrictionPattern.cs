/*
 * Describes a string restriction whose limits live on an XML node's attributes: nillable,
 * minLength, maxLength, pattern, characters, default and null. Each property reads its attribute
 * again on every call, so the node is the only state. Validate checks emptiness, then length, then
 * the pattern, in that order.
 */
namespace PanelDefinition2
{
    using System;
    using System.Xml;

	public class CRestrictionPattern : CRestriction
	{
        protected XmlNode m_StringPattern;

        public CRestrictionPattern(XmlNode pattern)
		{
            m_StringPattern = pattern;
        }

        public override RESTRICTION_TYPE Type { get { return RESTRICTION_TYPE.RESTRICTION_STRINGPATTERN; } }

        public override Object DefaultValue
        {
            get
            {

                return m_StringPattern.GetAttribute("default");
            }
        }

        public override object NullValue
        {
            get
            {
                if (m_StringPattern.GetAttributeBool("nillable"))
                {
                    return m_StringPattern.GetAttribute("null");
                }

                return m_StringPattern.GetAttribute("default");
            }
        }

        public override Object CellValue(object value)
        {
            return Convert.ToString(value);
        }

        public override bool Validate(Object val)
        {
            if (val == null)
            {
                return this.nillable;
            }
            // The cast throws for a non-string argument.
            string strVal = (string)val;

            // An empty string is treated like null and is allowed only when nillable.
            if (strVal.Length == 0)
            {
                return this.nillable;
            }

            // minLength defaults to 0 and maxLength to int.MaxValue when the attributes are
            // absent.
            if (strVal.Length < this.minLength)
            {
                return false;
            }
            if (strVal.Length > this.maxLength)
            {
                return false;
            }

            if (this.pattern == null)
            {
                return true;
            }
            else
            {
                // Regex.IsMatch succeeds on a match anywhere in the string unless the pattern
                // itself anchors with ^ and $.
                return System.Text.RegularExpressions.Regex.IsMatch(strVal, this.pattern);
            }

        }
            
        public bool ValidateChar(char c)
        {
            // Tests the single character, as a one-character string, against the characters
            // attribute used as a regular expression.
            return System.Text.RegularExpressions.Regex.IsMatch("" + c, this.characters); 
        }

        public string characters {get	{return m_StringPattern.GetAttribute("characters");}}
		public string pattern	{get	{return m_StringPattern.GetAttribute("pattern");}}
		public string format	{get	{return m_StringPattern.GetAttribute("format");}}
        public int maxLength   { get { return (m_StringPattern.GetAttributeInt("maxLength", int.MaxValue)); } }
        public int minLength   { get { return (m_StringPattern.GetAttributeInt("minLength", 0)); } }
        public bool nillable  { get { return m_StringPattern.GetAttributeBool("nillable"); } }

        public override Object Clone()
        {
            // XmlNode.Clone copies the node with its children, so the copy does not share later
            // attribute changes with the original.
            return new CRestrictionPattern(m_StringPattern.Clone());
        }

	}
}
