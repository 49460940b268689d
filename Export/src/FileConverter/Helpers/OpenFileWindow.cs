using System.Collections.Generic;
using FileConverter.Model;

namespace FileConverter.Helpers
{
    /// <summary>
    /// Process-wide store of the export options and of what is queued for export, so every export
    /// view model shares them.
    /// </summary>
    public static class OpenFileWindow
    {
        public static string ExportPath { get; set; }

        public static List<DirectoryItem> DirectoryList { get; } = new List<DirectoryItem>();

        public static List<string> FileList { get; } = new List<string>();

        public static bool OpenFolderAfterExport { get; set; }

        public static bool SaveAsSingleFile { get; set; }

        public static bool DeleteOldFolder { get; set; }

        public static bool UESaveAsCompactView { get; set; }

        public static bool OverrideExisting { get; set; }

        public static string MaxRowsPerNewFile { get; set; }

        public static int LeftMargin { get; set; }

        public static int RightMargin { get; set; }

        public static int TopMargin { get; set; }

        public static int BottomMargin { get; set; }

        public static bool VMDeleteAuthorOnly { get; set; }

        public static bool VMSaveAsSinglePDF { get; set; }

        /// <summary>
        /// JPEG quality; 75 until the user picks another.
        /// </summary>
        public static int ImageCompressQualityLevel { get; set; } = 75;

        public static bool IsConvertToGrayscale { get; set; }

        /// <summary>
        /// Largest side in pixels of an image in a compressed PDF; 0 keeps every size.
        /// </summary>
        public static int MaxResolution { get; set; }
    }
}
