/*
 * Checks how DirectoryItem check marks move through a tree: setting a folder's mark sets every
 * descendant's, and a parent settles to true, false or null (mixed) from its children.
 */
using System.Collections.Generic;
using FileConverter.Model;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class CheckMarkTests
    {
        [Fact]
        public void DirectoryItemMarksSpreadDownAndSettleUp()
        {
            DirectoryItem root = new DirectoryItem();
            DirectoryItem first = new DirectoryItem { Parent = root };
            DirectoryItem second = new DirectoryItem { Parent = root };
            DirectoryItem leaf = new DirectoryItem { Parent = second };
            root.SubFolders = new List<DirectoryItem> { first, second };
            // Adding to second's SubFolders without assigning a list relies on a new DirectoryItem
            // starting with an empty one.
            second.SubFolders.Add(leaf);

            root.IsChecked = true;
            Assert.Equal(new bool?[] { true, true, true }, new[] { first.IsChecked, second.IsChecked, leaf.IsChecked });

            leaf.IsChecked = false;
            Assert.False(second.IsChecked);
            // Root reads null here because first is still checked while second is not.
            Assert.Null(root.IsChecked);
            Assert.True(first.IsChecked);

            first.IsChecked = false;
            Assert.False(root.IsChecked);
        }
    }
}
