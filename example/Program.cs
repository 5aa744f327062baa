/*
 * Loads the XML file named by the first argument, gathers its ResourceStrings, and picks the
 * SimpleObjectType whose typeName equals the second argument. It builds that type, its restriction
 * and an instance, then prints the data type, the restriction kind and the default. Each further
 * argument is parsed through the instance, so the type decides how its text is read. The parsed
 * value, its validity and its display text are then printed.
 */
using System;
using System.Xml;
using PanelDefinition2;

namespace Example
{
    /// <summary>
    /// FILE TYPENAME VALUE...: reads one simple object type from FILE and checks each VALUE
    /// against its restriction.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(args[0]);
            CResourceStrings res = new CResourceStrings(doc.SelectSingleNode("//ResourceStrings"));

            XmlNode node = null;
            foreach (XmlNode n in doc.SelectNodes("//SimpleObjectType"))
            {
                // The loop does not stop at a match, so when several types share the name the last
                // one wins.
                if (n.GetAttribute("typeName") == args[1])
                {
                    node = n;
                }
            }
            if (node == null)
            {
                Console.WriteLine(string.Format("No simple object type {0} in {1}", args[1], args[0]));
                // Exit code 1 means the type was not found; 0 is returned after all values are
                // handled.
                return 1;
            }

            CSimpleObjectType type = new CSimpleObjectType(node, res);
            CRestriction restriction = type.Restriction;
            CObjectInstance instance = new CObjectInstance(type);
            Console.WriteLine(string.Format("{0}: {1}, {2}, default {3}", type.TypeName, type.DataType, restriction.Type, restriction.DisplayValue(restriction.DefaultValue)));
            if (restriction is CRestrictionEnum)
            {
                Console.WriteLine("names: " + string.Join(", ", (restriction as CRestrictionEnum).GetNames()));
            }

            for (int i = 2; i < args.Length; i++)
            {
                // Each value has its own try, so a value that fails to parse prints its message
                // and the rest are still checked.
                try
                {
                    object value = CSimpleDataType.Parse(args[i], instance);
                    Console.WriteLine(string.Format("{0}: {1}, valid {2}, display {3}", args[i], value, restriction.Validate(value), restriction.DisplayValue(value)));
                }
                catch (Exception e)
                {
                    Console.WriteLine(string.Format("{0}: {1}", args[i], e.Message));
                }
            }
            return 0;
        }
    }
}
