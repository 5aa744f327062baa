/*
 * Builds a sorted set of allowed integers from an XML node. It combines every RestrictionNumRange
 * child, expanded through CRestrictionNumRange, with every NumericValue found anywhere under a
 * RestrictionNumSequence child. The numbers are the keys of a SortedList, so the indexer and
 * Values return them in ascending order. Validate accepts integral values present in the set, and
 * BaseValue and CellValue return the parsed int or null.
 */
using System;
using System.Collections.Generic;

namespace PanelDefinition2
{
    using System.Xml;


    public class CRestrictionNumList: CRestriction
    {
        protected XmlNode m_Restriction;

        protected int m_DefaultValue;
        protected int m_NullValue;
        /// <summary>
        /// Keys are the allowed numbers; each value is the number's text.
        /// </summary>
        protected SortedList<int, string> m_NumList = new SortedList<int, string>();


        public CRestrictionNumList(XmlNode restriction)
        {
            m_Restriction = restriction;
            XmlNodeList nodes = m_Restriction.SelectNodes("RestrictionNumRange");

            foreach (XmlNode cNumRange in nodes)
            {
                CRestrictionNumRange cRestriction = new CRestrictionNumRange(cNumRange, "int");
                for (int cValueCounter = (int)cRestriction.First; cValueCounter <= cRestriction.Last; cValueCounter+= cRestriction.Step)
                {
                    // SortedList.Add throws on a duplicate key, so overlapping ranges, or a
                    // sequence value repeating a range value, abort construction.
                    m_NumList.Add(cValueCounter, cValueCounter.ToString());
                }
            }

            foreach (XmlNode cNum in m_Restriction.SelectNodes("RestrictionNumSequence//NumericValue"))
            {
                m_NumList.Add(int.Parse(cNum.InnerText), cNum.InnerText);
            }

            // initialize defaults
            m_DefaultValue = this[0];
            m_NullValue = this[0];

            // Both values start at the smallest number (index 0 of the sorted keys) and are
            // replaced by the default and null attributes when those are present. An empty set
            // makes this[0] throw ArgumentOutOfRangeException. The attribute values are not
            // checked against the set.
            m_DefaultValue = XmlExtensions.GetAttributeInt(m_Restriction, "default", m_DefaultValue);
            m_NullValue = XmlExtensions.GetAttributeInt(m_Restriction, "null", m_NullValue);

        }
        public override RESTRICTION_TYPE Type { get { return RESTRICTION_TYPE.RESTRICTION_NUM_SEQUENCE; } }

        public override Object DefaultValue
        {
            get
            {
                return m_DefaultValue;
            }
        }

        public override object NullValue
        {
            get
            {
                return m_NullValue;
            }
        }

        public override object BaseValue(object value)
        {
            return ((Validate(value)) ? int.Parse(Convert.ToString(value)) : (object)null);
        }

        public override Object CellValue(object value)
        {
            return ((Validate(value)) ? int.Parse(Convert.ToString(value)) : (object)null);
        }

        public override bool Validate(Object val)
        {
            if (CDotNetDataType.IsIntegral(val))
            {
                // Parses through the value's text, so any integral type holding the same number
                // matches the same key.
                int intVal = int.Parse(val.ToString());
                return Contains(intVal);
            }
            return false;
        }

        public int this[int index]
        {
            get
            {
                if ((index < 0) || (index >= m_NumList.Count))
                {
                    throw new ArgumentOutOfRangeException();
                }
                return m_NumList.Keys[index];
            }
        }
        public bool Contains(int value)
        {
            return m_NumList.ContainsKey(value);
        }

        public int[] Values
        {
            get
            {
                // Returns a copy of the keys in ascending order, so callers cannot change the set
                // through it.
                int[] retVal = new int[m_NumList.Count];
                m_NumList.Keys.CopyTo(retVal, 0);
                return retVal;
            }
        }
    }
}
