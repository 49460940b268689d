/*
 * Shares one static list of DirectoryItem objects assembly-wide; null until assigned.
 */
namespace Export
{
    using FileConverter.Model;
    using System.Collections.Generic;

    internal sealed class DirectoryItemCache
    {
        internal static List<DirectoryItem> DirectoryItems;
    }
}
