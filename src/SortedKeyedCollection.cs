/*
 * Base keyed collection that orders items by key as they are added, with subclasses supplying the
 * key and, if needed, the comparer.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PanelDefinition2
{
    public abstract class SortedKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem>
    {
        /// <summary>
        /// Subclasses override this to change the ordering; the default is
        /// Comparer&lt;TKey&gt;.Default.
        /// </summary>
        protected virtual IComparer<TKey> KeyComparer
        {
            get
            {
                return Comparer<TKey>.Default;
            }
        }

        protected override void InsertItem(int index, TItem item)
        {
            for (int i = 0; i < Count; i++)
            {
                TItem itemToCompare = this[i];
                if (KeyComparer.Compare(GetKeyForItem(item), GetKeyForItem(itemToCompare)) < 0)
                {
                    // The item goes before the first item whose key is greater; if none is, the
                    // caller's index stands, which for Add is the end.
                    index = i;
                    break;
                }
            }
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TItem item)
        {
            // Removing first also drops the old key, so a replacement with the same key is not
            // rejected as a duplicate; the new item then lands in sorted position, not at index.
            RemoveAt(index);
            InsertItem(Count, item);
        }
    }
}
