using System;
using System.Xml;

namespace PanelDefinition2
{
    /// <summary>
    /// Base of every restriction. Create reads the kind from the element child of a Restrictions
    /// node, named after its class without the leading C.
    /// </summary>
    public abstract class CRestriction : ICloneable
    {
        public abstract RESTRICTION_TYPE Type { get; }
        public abstract object DefaultValue { get; }
        public abstract object NullValue { get; }

        public abstract bool Validate(object val);

        public virtual string DisplayValue(object value)
        {
            return Convert.ToString(value);
        }

        public virtual object BaseValue(object value)
        {
            return value;
        }

        public virtual object CellValue(object value)
        {
            return value;
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// A missing Restrictions node, or one with no element child, gives no restriction.
        /// </summary>
        public static CRestriction Create(XmlNode restrictions, string typeName, string dataType, CResourceStrings res)
        {
            XmlNode child = (restrictions == null) ? null : restrictions.SelectSingleNode("*");
            if (child == null)
            {
                return null;
            }

            switch (child.Name)
            {
                case "RestrictionEnum":
                    return new CRestrictionEnum(typeName, dataType, child, res);
                case "RestrictionEnumeratedDefinitions":
                    return new CRestrictionEnumeratedDefinitions(typeName, dataType, child, res);
                case "RestrictionNumRange":
                    return new CRestrictionNumRange(child, dataType);
                case "RestrictionNumList":
                    return new CRestrictionNumList(child);
                case "RestrictionPattern":
                    return new CRestrictionPattern(child);
            }
            throw new Exception(string.Format("Unknown restriction {0} found in {1}", child.Name, typeName));
        }
    }
}
