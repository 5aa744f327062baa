/*
 * Supplies custom formatters that string.Format and similar calls can use through IFormatProvider.
 * TimeSpanFormatProvider turns a number into colon-separated time text for the MMSS, HHMM and
 * HHMMSS formats, and its Parse reverses that text back into a decimal.
 * CharacterCasingFormatProvider applies upper, lower or title casing the same way when formatting
 * and when parsing. Formats outside these names fall back to the value's own formatting. An
 * exception type reports a value whose data type differs from the one expected.
 */
using System;
using System.Globalization;

namespace PanelDefinition2
{
    public class TimeSpanFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            // string.Format asks the provider for ICustomFormatter and then calls Format for each
            // item; any other request gets null, so default formatting applies.
            if (typeof(ICustomFormatter).Equals(formatType))
                return this;
            return null;
        }

        public static bool IsFormatSupported(string format)
        {
            // Matching is exact and case-sensitive: "mmss" or a null format gives false.
            if(!string.IsNullOrWhiteSpace(format))
                if (format.Equals("MMSS") || format.Equals("HHMM") || format.Equals("HHMMSS"))
                    return true;
            return false;
        }

        public static string GetCustomFormat(string format)
        {
            string customFormat = "";
            if (format == "MMSS")
                customFormat = "mm:ss";
            else if (format == "HHMM")
                customFormat = "HH:mm";
            else if (format == "HHMMSS")
                customFormat = "HH:mm:ss";
            // An unrecognized format yields an empty string.
            return customFormat;
        }

        public static string GetMaskFromFormat(string format)
        {
            // Example: "HHMMSS" becomes "HH:mm:ss", lowercased to "hh:mm:ss", then "00:00:00"; an
            // unsupported format gives an empty mask.
            return GetCustomFormat(format).ToLower().Replace("h", "0").Replace("m", "0").Replace("s", "0");
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                return null;

            var formattable = arg as IFormattable;
            // Arguments that are not IFormattable, such as strings, skip the time formats and use
            // plain ToString.
            if (formattable != null)
            {
                if (format == "MMSS")
                {
                    // Minutes are not capped at 59: 125 gives "02:05" and 3725 gives "62:05". A
                    // DateTime argument makes Convert.ToInt64 throw InvalidCastException.
                    long elapsedSeconds = Convert.ToInt64(arg);
                    return string.Format("{0:00}:{1:00}", elapsedSeconds / 60, elapsedSeconds % 60);
                }
                else if (format == "HHMM")
                {
                    long elapsedSeconds = Convert.ToInt64(arg);
                    // Same arithmetic as MMSS, so under HHMM the value counts minutes: 125 gives
                    // "02:05", matching Parse, which computes hours*60+minutes.
                    return string.Format("{0:00}:{1:00}", elapsedSeconds / 60, elapsedSeconds % 60);
                }
                else if (format == "HHMMSS")
                {
                    long elapsedSeconds = Convert.ToInt64(arg);
                    TimeSpan span = new TimeSpan(elapsedSeconds * TimeSpan.TicksPerSecond);
                    // Days fold into the hour field, so hours can exceed 23: 90061 is 1 day, 1
                    // hour, 1 minute and 1 second, giving "25:01:01".
                    return string.Format("{0:00}:{1:00}:{2:00}", span.Days * 24 + span.Hours, span.Minutes, span.Seconds);
                }
                else
                    return formattable.ToString(format, formatProvider);
            }
            else
                return arg.ToString();
        }

        /// <summary>
        /// Reverses Format: null gives null and blank text comes back unchanged. The result is a
        /// decimal when the text fits the format, otherwise the original value.
        /// </summary>
        public object Parse(string format, object value)
        {
            if (value == null)
                return null;
            if(string.IsNullOrWhiteSpace(Convert.ToString(value)))
                return value;
            var values = Convert.ToString(value).Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            // A DateTime's text form depends on culture, so its components are read from the value
            // directly instead of from the split text.
            if(value is DateTime)
            {
                if (format == "MMSS")
                    values = new string[] { ((DateTime)value).Minute.ToString(), ((DateTime)value).Second.ToString() };
                if (format == "HHMM")
                    values = new string[] { ((DateTime)value).Hour.ToString(), ((DateTime)value).Minute.ToString() };
                if (format == "HHMMSS")
                    values = new string[] { ((DateTime)value).Hour.ToString(), ((DateTime)value).Minute.ToString(), ((DateTime)value).Second.ToString() };
            }
            if (format == "MMSS")
            {
                if (values.Length == 2)
                    return Convert.ToDecimal(values[0]) * 60 + Convert.ToDecimal(values[1]);
            }
            else if (format == "HHMM")
            {
                if (values.Length == 2)
                    return Convert.ToDecimal(values[0]) * 60 + Convert.ToDecimal(values[1]);
            }
            else if (format == "HHMMSS")
            {
                if (values.Length == 3)
                    return Convert.ToDecimal(values[0]) * 60 * 60 + Convert.ToDecimal(values[1]) * 60 + Convert.ToDecimal(values[2]);
            }
            // Unsupported formats or a wrong number of parts return the input as given.
            return value;
        }
    }

    public class CharacterCasingFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            if (typeof(ICustomFormatter).Equals(formatType))
                return this;
            return null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                return null;
            // Format names are case-sensitive, and ToUpper and ToLower use the current culture.
            if (format == "Upper")
                return arg.ToString().ToUpper();
            if (format == "Lower")
                return arg.ToString().ToLower();
            // ToTitleCase leaves words that are entirely upper case as they are.
            if (format == "Title")
                return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(arg.ToString());
            return arg.ToString();
        }

        /// <summary>
        /// Applies the same casing as Format, so parsed text matches what was shown, and always
        /// returns a string or null.
        /// </summary>
        public string Parse(string format, object value)
        {
            if (value == null)
                return null;
            switch (format)
            {
                case "Upper":
                    return value.ToString().ToUpper();
                case "Lower":
                    return value.ToString().ToLower();
                case "Title":
                    return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToString());
                default:
                    return value.ToString();
            }
            
        }
    }

    public class IncorrectDataTypeException : Exception
    {
        protected static string msg = "\nIncorrect DataType: [{0}] should be datatype: [{1}]\n\n{2}";
        public string IncorrectDataType { get; private set; }
        public string CorrectDataType { get; private set; }

        /// <summary>
        /// Example: ("String", "Int32", "x") gives "\nIncorrect DataType: [String] should be
        /// datatype: [Int32]\n\nx".
        /// </summary>
        public IncorrectDataTypeException(string incorrectDataType, string correctDataType, string additionalMessageInfo) : base(string.Format(msg, incorrectDataType, correctDataType, additionalMessageInfo))
        {
            IncorrectDataType = incorrectDataType;
            CorrectDataType = correctDataType;
        }
    }
}
