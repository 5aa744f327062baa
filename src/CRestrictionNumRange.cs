/*
 * Represents an arithmetic range of integers read from min, max and optional step attributes, with
 * default and null values that must lie on the range. Construction goes through SetRange, which
 * checks bounds and step with TestRange before storing them, and then resolves and validates the
 * default and null attributes. Contains decides membership by bounds and by distance in steps.
 * DefaultValue, NullValue and BaseValue pass results through Cast to match the declared data type.
 * DisplayValue and BaseValue switch to hex or time-span text when the node's hex or format
 * attributes call for it.
 */
using System;

namespace PanelDefinition2
{
    using System.Xml;

    public class CRestrictionNumRange : CRestriction
    {
        protected XmlNode m_Restriction;

        protected Int64 m_First;
        protected Int64 m_Last;
        protected int m_Step;
        protected Int64 m_DefaultValue;
        protected Int64 m_NullValue;


        /// <summary>
        /// Read from the hex attribute; when set, DisplayValue shows values in uppercase hex.
        /// </summary>
        protected bool m_hex;

        /// <summary>
        /// Type name used by Cast: only int, long and unsignedByte convert, and any other name
        /// leaves values as Int64.
        /// </summary>
        protected string m_datatype;


        public CRestrictionNumRange(XmlNode restriction, string dataType)
        {
            m_Restriction = restriction;
            Int64 reqFirst, reqSecond;
            // Step defaults to 1 when the attribute is missing or empty; min and max have no
            // default.
            int reqStep = 1;
            reqFirst = Convert.ToInt64(XmlExtensions.GetAttribute(m_Restriction, "min"));
            reqSecond = Convert.ToInt64(XmlExtensions.GetAttribute(m_Restriction, "max"));
            if (!String.IsNullOrEmpty(XmlExtensions.GetAttribute(m_Restriction, "step")))
            {
                reqStep = Convert.ToInt32(XmlExtensions.GetAttribute(m_Restriction, "step"));
            }

            m_hex = XmlExtensions.GetAttributeBool(m_Restriction, "hex");
            // A negative step swaps the bounds, so First is the max and the range runs downward.
            // Example: min=0, max=10, step=-2 gives First=10 and Last=0, and TestRange passes
            // because 10 % 2 is 0.
            if (reqStep >= 0)
            {
                SetRange(reqFirst, reqSecond, reqStep);
            }
            else
            {
                SetRange(reqSecond, reqFirst, reqStep);
            }

            // The default falls back to First and must pass Validate, so a default off the step
            // grid throws. For min=0, max=10, step=5, a default of 7 is rejected.
            Int64 reqDefaultValue = First;

            if (!String.IsNullOrEmpty(XmlExtensions.GetAttribute(m_Restriction, "default")))
            {
                reqDefaultValue = Convert.ToInt64(XmlExtensions.GetAttribute(m_Restriction, "default"));
            }

            if (Validate(reqDefaultValue))
            {
                m_DefaultValue = reqDefaultValue;
            }
            else
            {
                throw new Exception(string.Format("Invalid default value found in {0}", this.GetType()));
            }

            // The null value follows the same rule: it falls back to First and throws if it is off
            // the range.
            Int64 reqNullValue = First;

            if (!String.IsNullOrEmpty(XmlExtensions.GetAttribute(m_Restriction, "null")))
            {
                reqNullValue = Convert.ToInt64(XmlExtensions.GetAttribute(m_Restriction, "null"));
            }

            if (Validate(reqNullValue))
            {
                m_NullValue = reqNullValue;
            }
            else
            {
                throw new Exception(string.Format("Invalid null value found in {0}", this.GetType()));
            }

            m_datatype = dataType;

        }

        protected object Cast(object value)
        {
            // Conversion failures, such as a value too large for int or byte, are swallowed and
            // the original Int64 is returned unchanged.
            try
            {
                if (this.m_datatype == "int")
                {
                    return Convert.ToInt32(value);
                }
                else if (this.m_datatype == "long")
                {
                    return Convert.ToInt64(value);
                }
                else if (this.m_datatype == "unsignedByte")
                {
                    return Convert.ToByte(value);
                }
            }
            catch (Exception)
            {
            }
            return value;
        }
        public override RESTRICTION_TYPE Type { get { return RESTRICTION_TYPE.RESTRICTION_NUMRANGE; } }

        public override Object DefaultValue
        {
            get
            {
                return Cast(this.m_DefaultValue);
            }
        }

        public override object NullValue
        {
            get
            {
                return Cast(this.m_NullValue);
            }
        }

        public override bool Validate(Object val)
        {
            if (CDotNetDataType.IsIntegral(val))
            {
                // Values go through their text into a long, so any integral type compares the same
                // way.
                long v = long.Parse(val.ToString());
                return Contains(v);
            }
            return false;
        }

        public override string DisplayValue(object value)
        {
            // Example: 255 displays as FF.
            if (this.Hex)
            {
                return Convert.ToInt64(value).ToString("X");
            }

            if (TimeSpanFormatProvider.IsFormatSupported(format))
            {
                TimeSpanFormatProvider provider = new TimeSpanFormatProvider();
                // With MMSS, a range whose Last is 3600 or more is shown with HHMMSS instead.
                // BaseValue applies the same switch, so display and parsing agree.
                if ((format == "MMSS") && (this.Last >= 3600))
                {
                    return (provider.Format("HHMMSS", value, provider));
                }
                else
                {
                    return (provider.Format(format, value, provider));
                }
            }
            else
            {
                return Convert.ToString(value);
            }
        }

        public override Object BaseValue(object value)
        {
            // Only string input with a supported format is parsed as time text; anything else goes
            // to the base restriction.
            if ((value is string) && TimeSpanFormatProvider.IsFormatSupported(format))
            {
                TimeSpanFormatProvider provider = new TimeSpanFormatProvider();
                if ((format == "MMSS") && (this.Last >= 3600))
                {
                    return Cast(provider.Parse("HHMMSS", value));
                }
                else
                {
                    return Cast(provider.Parse(format, value));
                }
            }
            else
            {
                return base.BaseValue(value);
            }
        }
        public Int64 First { get { return m_First; } }
        public Int64 Last { get { return m_Last; } }
        public int Step { get { return m_Step; } }
        /// <summary>
        /// Number of values on the range; for First=0, Last=10, Step=2 it is 10/2+1 = 6.
        /// </summary>
        public Int64 Count { get { return (Math.Abs(Last - First) / Math.Abs(Step)) + 1; } }
        public bool Hex { get { return m_hex; } }
        /// <summary>
        /// Read from the XML node on every call rather than stored.
        /// </summary>
        public string format { get { return (XmlExtensions.GetAttribute(m_Restriction, "format")); } }
        public bool Contains(Int64 value)
        {
            if ((value == First) || (value == Last))
            {
                return true;
            }
            // Inside the bounds, values are counted from Last, so they are on the range only at
            // multiples of the step from Last. A negative step leaves First above Last.
            if (value < Math.Min(First, Last) || value > Math.Max(First, Last))
            {
                return false;
            }
            // Example with First=10, Last=0, Step=-2: 4 gives |0-4| % 2 = 0 and is on the range,
            // while 5 gives 1 and is not.
            return (Math.Abs(Last - value) % Math.Abs(Step) == 0);
        }

        protected void SetRange(Int64 first, Int64 last)
        {
            // Uses the current Step, so the three-argument overload stores the step first. Default
            // and null are reset to First here, and the constructor overwrites them afterwards.
            if (TestRange(first, last, Step))
            {
                m_First = first; m_Last = last;
                m_DefaultValue = m_First; // First value is default
                m_NullValue = m_First;    // First value is null
            }
        }

        protected void SetRange(Int64 first, Int64 last, int step)
        {
            if (TestRange(first, last, step))
            {
                m_Step = step;
                SetRange(first, last);
            }
        }

        protected bool TestRange(Int64 first, Int64 last, int step)
        {
            // Every failure throws rather than returning false, so callers' if-tests only ever see
            // true. Example: min=0, max=10, step=3 throws because 10 % 3 is 1.
            if (step == 0)
            {
                throw new ArgumentException("CNumericRange(): step cannot be 0", "step");
            }
            if ((step > 0) && (first > last))
            {
                throw new ArgumentException("CNumericRange(): first must be >= last if step > 0", "first");
            }
            if ((step < 0) && (first < last))
            {
                throw new ArgumentException("CNumericRange(): first must be <= last if step < 0", "first");
            }
            if (Math.Abs(last - first) % Math.Abs(step) != 0)
            {
                throw new ArgumentException(string.Format("CNumericRange(): first({0}) and last({1}) values will not fall within range with step of {2}", first, last, step));
            }
            return true;
        }

    }
}
