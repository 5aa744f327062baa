/*
 * Builds an enumeration restriction from an XML restriction node. It holds an ordered EnumList of
 * EnumPair entries, each mapping an ID (the pair's name) to a typed value and a resource name.
 * Entries come from EnumeratedPair children and from numeric ranges expanded under
 * EnumeratedNumList. Lookups run from value to ID or display name, from ID to value, and from
 * display name back to value, with display text fetched from m_Res under the key Name_ID. Validate
 * gates GetID and GetName, so an entry marked not viewable counts as invalid and is left out of
 * the listing methods.
 */
namespace PanelDefinition2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;

    public class CRestrictionEnum : CRestriction
    {
        /// <summary>
        /// Exposed as Name and used as the prefix of every resource key, built as Name, an
        /// underscore and the entry ID.
        /// </summary>
        protected string m_EnumerationName;
        protected CSimpleDataType m_DataType;
        protected string m_DefaultID;
        protected string m_NullID;
        protected XmlNode m_Restriction;
        protected EnumList m_List;
        protected CResourceStrings m_Res;

        protected CRestrictionEnum() { }

        /// <summary>
        /// DataType is set before the list is built because the same type name is handed to each
        /// EnumPair to parse its value. The default and null IDs are kept as raw strings and
        /// resolved only when DefaultValue or NullValue is read.
        /// </summary>
        public CRestrictionEnum(string typeName, string dataType, XmlNode restriction, CResourceStrings res)
        {
            this.m_Res = res;
            this.m_EnumerationName = typeName;
            DataType = dataType;

            m_DefaultID = restriction.GetAttribute("default");

            m_NullID = restriction.GetAttribute("null");

            m_Restriction = restriction;
            m_List = new EnumList(dataType);
            foreach (XmlNode child in restriction.ChildNodes)
            {
                if (child.Name == "EnumeratedPair")
                {
                    m_List.Add(new EnumPair(child, dataType));
                }
                else if (child.Name == "EnumeratedNumList")
                {
                    XmlNodeList nodes = child.SelectNodes("RestrictionNumRange");

                    foreach (XmlNode cNumRange in nodes)
                    {
                        // A range with no max yields no entries, since the default max of -1 is
                        // below the default min of 0. Example: min=0, max=10, step=5 adds pairs 0,
                        // 5 and 10, each with the number text as both ID and value.
                        int minValue = cNumRange.GetAttributeInt("min", 0);
                        int maxValue = cNumRange.GetAttributeInt("max", -1);
                        int step = cNumRange.GetAttributeInt("step", 1);

                        for (int cValueCounter = minValue; cValueCounter <= maxValue; cValueCounter += step)
                        {
                            m_List.Add(new EnumPair(cValueCounter.ToString(), cValueCounter.ToString(), dataType));
                        }
                    }
                }
            }
        }


        public override RESTRICTION_TYPE Type { get { return RESTRICTION_TYPE.RESTRICTION_ENUM; } }

        public override object DefaultValue
        {
            get
            {
                // With a default ID, the value is looked up by ID and an unknown ID throws.
                // Without one, the first list entry's value is used, so this relies on the list
                // holding at least one entry.
                if (!string.IsNullOrEmpty(DefaultID))
                {
                    // Side effect for this one enumeration: reading the default of SysRegion while
                    // its default ID is 1_US also sets RegionProperty.RegionPropertyByte to 1, on
                    // every read.
                    if (Name.Equals("SysRegion") && DefaultID.Equals("1_US"))
                        RegionProperty.RegionPropertyByte = 1;

                    object ret = GetValueFromID(DefaultID);
                    if (ret == null)
                        throw new System.Exception(string.Format("Invalid default Enum value for {0} : {1} ", this.Name, DefaultID));
                    return ret;
                }
                else
                {
                    return m_DataType.Parse(this.m_List[0].value);
                }
            }
        }

        public override object NullValue
        {
            get
            {
                // Resolves the same way as DefaultValue but from the null attribute: an unknown ID
                // throws, and no ID falls back to the first entry's value.
                if (!String.IsNullOrEmpty(NullID))
                {
                    object ret = GetValueFromID(NullID);
                    if (ret == null)
                        throw new System.Exception(string.Format("Invalid default Enum value for {0} : {1} ", this.Name, DefaultID));
                    return ret;
                }
                else
                {
                    return m_DataType.Parse(this.m_List[0].value);
                }
            }

        }

        public override bool Validate(Object val)
        {
            // The checks run left to right and stop at the first failure. ContainsValue runs
            // before the index lookup, so IndexOfValue is only reached for a value already in the
            // list. An entry with viewable false fails even when its value matches.
            return  ((val != null) && 
                    m_DataType.Validate(val) &&
                    ContainsValue(val) &&
                    this.m_List[this.m_List.IndexOfValue(val)].viewable);
        }
         
        public override string DisplayValue(object value)
        {
            return GetName(value);
        }
        
        /// <summary>
        /// Reverses DisplayValue: the argument is turned into text and matched against display
        /// names.
        /// </summary>
        public override object BaseValue(object value)
        {
            return GetValueFromName(Convert.ToString(value));
        }

        public override object CellValue(object value)
        {
            return GetName(value);
        }

        protected bool ContainsValue(object val)
        {
            return this.m_List.ContainsValue(val);
        }
        /// <summary>
        /// The getter throws until a type name has been set. The setter creates the CSimpleDataType
        /// on first use and only renames it afterwards.
        /// </summary>
        public string DataType
        {
            get
            {
                if (m_DataType == null)
                {
                    throw new Exception(string.Format("{0} DataType is not set", GetType()));
                }
                return m_DataType.Name; 
            }
            set
            {
                if (m_DataType == null)
                {
                    m_DataType = new CSimpleDataType(value);
                }
                else
                { 
                    m_DataType.Name = value; 
                }
            }
        }

        public string DefaultID { get { return m_DefaultID; } }
        public string NullID { get { return m_NullID; } }

        public string GetID(Object value)
        {
            // Returns null for null and for any value that fails Validate, hidden entries
            // included.
            if ((value != null) && Validate(value))
            {
                return m_List[m_List.IndexOfValue(value)].name;
            }
            return null;
        }

        /// <summary>
        /// GetIDs, GetNames, GetValues and GetKeyValuePairs walk the list in the same order and
        /// skip the same non-viewable entries, so their results line up index for index.
        /// </summary>
        public string[] GetIDs()
        {
            List<string> retVal = new List<string>();
            for (int x = 0; x < this.m_List.Count; x++)
            {
                if (m_List[x].viewable)
                {
                    retVal.Add(this.m_List[x].name);
                }
            }
            return retVal.ToArray();
        }
        public string GetName(Object value)
        {

            // A valid value shows its own entry's resource text. Any other non-null value is shown
            // as the entry of DefaultValue, so unknown values display as the default. Null goes to
            // Convert.ToString, which gives an empty string.
            if ((value != null) && Validate(value))
            {
                EnumPair ep = this.m_List[this.m_List.IndexOfValue(value)];
                // The entry's resName is passed to m_Res along with the key built from Name and
                // the entry ID.
                return m_Res.GetString(this.Name + "_" + ep.name, "resName", ep.resName);
            }
            else if ((value != null) && !Validate(value))
            {
                EnumPair ep = this.m_List[this.m_List.IndexOfValue(this.DefaultValue)];
                return m_Res.GetString(this.Name + "_" + ep.name, "resName", ep.resName);
            }
            else
            {
                return Convert.ToString(value);
            }
        }
        public string[] GetNames()
        {
            List<string> retVal = new List<string>();
            for (int x = 0 ; x < this.m_List.Count; x++)
            {
                if (m_List[x].viewable)
                {
                    retVal.Add(this.m_Res.GetString(this.Name + "_" + this.m_List[x].name, "resName", this.m_List[x].resName));
                }
            }
            return retVal.ToArray();
        }
        public Object[] GetValues()
        {
            List<Object> retVal = new List<Object>();
            for (int x = 0; x < m_List.Count; x++)
            {
                if (m_List[x].viewable)
                {
                    // Unlike GetValueFromID and GetKeyValuePairs, this returns the value as stored
                    // in the pair, without passing it through m_DataType.Parse.
                    retVal.Add(m_List[x].value);
                }
            }
            return retVal.ToArray();
        }

        public Dictionary<string,object> GetKeyValuePairs()
        {
            Dictionary<string, object> retVal = new Dictionary<string, object>();
            for (int x = 0; x < m_List.Count; x++)
            {
                if (m_List[x].viewable)
                {
                    // Dictionary.Add throws if two viewable entries resolve to the same display
                    // name.
                    retVal.Add(m_Res.GetString(this.Name + "_" + this.m_List[x].name, "resName", this.m_List[x].resName), m_DataType.Parse(this.m_List[x].value));
                }
            }
            return retVal;
        }
        public Object GetValueFromID(string id)
        {
            // A negative index means the ID is absent, and null is returned. DefaultValue and
            // NullValue turn that null into an exception.
            int ind = m_List.IndexOfKey(id);
            if (ind >= 0)
            {
                return m_DataType.Parse(m_List[ind].value);
            }
            return null;
        }
        public object GetValueFromName(string name)
        {
            // Scans every entry, hidden ones included, and returns the first one whose display
            // name equals the text. No match gives null.
            for (int i = 0; i < this.m_List.Count; i++)
            {
                if (this.m_Res.GetString (this.Name + "_" + this.m_List[i].name, "resName", this.m_List[i].resName) == name)
                {
                    return m_DataType.Parse(this.m_List[i].value);
                }
            }
            return null;
        }
        public int IndexOf(string key)
        {
            return m_List.IndexOfKey(key);
        }
        public bool Contains(String key)
        {
            return (this.IndexOf(key) >= 0);
        }
        public string Name { get { return m_EnumerationName; } }
    }
}
