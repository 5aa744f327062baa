/*
 * Checks that EnumList finds pairs by name and value and sorts by name. Also checks that a sorted
 * keyed collection keeps its order on add and on set.
 */
using PanelDefinition2;
using Xunit;

namespace PanelDefinition2.Tests
{
    public class CollectionTests
    {
        /// <summary>
        /// A collection of strings keyed by the strings themselves.
        /// </summary>
        private class Words : SortedKeyedCollection<string, string>
        {
            protected override string GetKeyForItem(string item)
            {
                return item;
            }
        }

        [Fact]
        public void EnumListFindsByNameAndValueAndSorts()
        {
            EnumList list = new EnumList("int");
            list.Add(new EnumPair("b", "2", "int"));
            list.Add(new EnumPair("a", "1", "int"));

            Assert.True(list.ContainsKey("a"));
            Assert.True(list.ContainsValue(1));
            Assert.False(list.ContainsValue(3));
            // Before Sort the list keeps add order, so value 2 from pair "b" sits at index 0.
            Assert.Equal(0, list.IndexOfValue(2));
            Assert.Equal(-1, list.IndexOfKey("c"));
            list.Sort();
            Assert.Equal(1, list.IndexOfKey("b"));
            Assert.Equal(2, list["b"].value);
        }

        [Fact]
        public void SortedKeyedCollectionStaysSortedOnAddAndSet()
        {
            Words words = new Words { "pear", "apple", "fig" };
            Assert.Equal(new[] { "apple", "fig", "pear" }, words);

            // Replacing "apple" with "zucchini" moves the new item to the end to keep the order.
            words[0] = "zucchini";
            Assert.Equal(new[] { "fig", "pear", "zucchini" }, words);
            words[2] = "banana";
            Assert.Equal(new[] { "banana", "fig", "pear" }, words);
            Assert.True(words.Contains("banana"));
        }
    }
}
