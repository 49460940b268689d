namespace Export
{
    using System.IO;
    using FileConverter.Helpers;

    internal static class ExportOutput
    {
        /// <summary>
        /// Creates the output folder of a source folder under the export folder; with the delete
        /// option on, an output folder left by an earlier export is removed first.
        /// </summary>
        internal static void PrepareFolder(string exportLocation, string outputFolder)
        {
            string folder = Path.Combine(exportLocation, Path.GetFileName(outputFolder));
            if (OpenFileWindow.DeleteOldFolder && Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The path itself while no file has it, else the first free "name (n).ext" beside it.
        /// </summary>
        internal static string GetUniqueFileName(string path)
        {
            string unique = path;
            for (int number = 1; File.Exists(unique); number++)
            {
                unique = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + " (" + number + ")" + Path.GetExtension(path));
            }

            return unique;
        }
    }
}
