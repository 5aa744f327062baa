/*
 * Holds enumeration pairs in insertion order, keyed by pair name, and adds lookups by name or by
 * value plus an in-place sort by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PanelDefinition2
{
    public class EnumList : KeyedCollection<string, EnumPair>
    {
        protected string m_dataType;

        public EnumList(string dataType)
            : base()
        {
            m_dataType = dataType;
        }

        protected override string GetKeyForItem(EnumPair item)
        {
            return item.name;
        }

        public bool ContainsKey(string key)
        {
            return Contains(key);
        }

        public bool ContainsValue(object value)
        {
            foreach (EnumPair pair in this)
            {
                // Object.Equals defers to the stored value's Equals, so a boxed int 1 does not
                // match a long 1.
                if (Equals(pair.value, value))
                {
                    return true;
                }
            }

            return false;
        }

        public int IndexOfKey(string key)
        {
            for(int i = 0; i < Count; i++)
            {
                if(this[i].name == key)
                {
                    return i;
                }
            }

            // Returns -1 when no pair has that name.
            return -1;
        }

        public int IndexOfValue(Object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (Equals(this[i].value, value))
                {
                    return i;
                }
            }

            return -1;
        }

        public void Sort()
        {
            // Collection's default constructor backs Items with a List, so the cast succeeds here;
            // sorting it reorders positions but leaves key lookups valid, since keys map to items,
            // not indexes.
            List<EnumPair> list = Items as List<EnumPair>;

            if (list != null)
                list.Sort((a, b) => a.name.CompareTo(b.name));
        }
    }
}
