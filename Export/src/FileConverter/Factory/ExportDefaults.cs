/*
 * Keeps the list of loaded files and folders as XML in one settings string, newest first. Every
 * read deserializes the whole list, and every change builds a new list, serializes it back and
 * saves the settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FileConverter.Enums;
using FileConverter.Model;
using FileConverter.Properties;

namespace FileConverter.Factory
{
    /// <summary>
    /// The recent files and folders, newest first, kept in the user settings between runs.
    /// </summary>
    public static class ExportDefaults
    {
        /// <summary>
        /// One serializer is reused for every read and write, since building an XmlSerializer is
        /// costly.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<RecentItem>));

        public static List<RecentItem> GetRecentItems()
        {
            string stored = Settings.Default.RecentItems;
            // A null or empty stored string gives an empty list, so the first run needs no stored
            // value.
            return string.IsNullOrEmpty(stored) ? new List<RecentItem>() : (List<RecentItem>)serializer.Deserialize(new StringReader(stored));
        }

        /// <summary>
        /// A path loaded again moves to the top instead of being listed twice.
        /// </summary>
        public static void AddRecentItems(EnumLoadType loadType, bool isFile, params string[] paths)
        {
            List<RecentItem> items = GetRecentItems();
            // Removes existing entries whose path exactly matches a new one, using case-sensitive
            // string equality. For example, adding a to [b, a] gives [a, b].
            items.RemoveAll(item => paths.Contains(item.Path));
            // Keeps the order of paths as passed, so adding x and y to [a] gives [x, y, a]. All
            // new entries share loadType and isFile, and nothing caps the list length.
            items.InsertRange(0, paths.Select(path => new RecentItem { LoadType = loadType, IsFile = isFile, Path = path }));
            Save(items);
        }

        public static void RemoveRecentItem(string path, List<RecentItem> items)
        {
            // Filters the list the caller passed rather than the stored one, drops every entry
            // with that path, and leaves the passed list itself unchanged.
            Save(items.Where(item => item.Path != path).ToList());
        }

        private static void Save(List<RecentItem> items)
        {
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, items);
            Settings.Default.RecentItems = writer.ToString();
            Settings.Default.Save();
        }
    }
}
