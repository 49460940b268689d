/*
 * Holds the fixed texts, separators and date formats used to build export log entries and user
 * messages. It also builds two log file paths under ViewModelBase.TempFolderPath.
 */
using System.IO;
using Export;

namespace FileConverter.Helpers
{
    /// <summary>
    /// Texts and formats of the export code.
    /// </summary>
    public static class Constant
    {
        public const string ProductTitleName = "Document Compressor";
        public const string TrialExportLimitReached = "The demo version has reached its export limit. Register the full version to export more.";
        public const string StopExportConfimation = "Do you want to stop the export?";
        /// <summary>
        /// A Windows line break; LogEntryEnd and the separator line use the same sequence.
        /// </summary>
        public const string LogEntryNewLine = "\r\n";
        /// <summary>
        /// Uses 24-hour HH and zero-padded fields, so timestamps in this form sort correctly as
        /// plain text.
        /// </summary>
        public const string LogEntryDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string LogEntryPathSeparator = " > ";
        public const string LogEntrySeperatorLine = "\r\n----------------------------------------\r\n";
        public const string LogEntryPreFixError = "Error: ";
        public const string LogEntryEnd = "\r\n";
        public const string LogEntryPreFixSeperator = "========================================";
        public const string LogEntryPreFixDate = " on ";
        /// <summary>
        /// dddd and MMMM give the full weekday and month names in the formatting culture, so the
        /// text differs between cultures.
        /// </summary>
        public const string LogEntryReportDateTimeFormat = "dddd, dd MMMM yyyy HH:mm";
        public const string LogEntryPreFixFile = "File: ";
        public const string LogEntryPreFixNoOfFilesExportedWithNoError = "Files exported without error: ";
        public const string LogEntryPreFixInformation = "Information: ";
        public const string LogEntryNoItemsExported = "No items were exported.";
        /// <summary>
        /// A composite format: string.Format with 12 and 3 gives "12 files exported from 3
        /// sources."
        /// </summary>
        public const string LogEntryExportSummaryFormat = "{0} files exported from {1} sources.";

        public static class LogFilePath
        {
            /// <summary>
            /// Static readonly, so TempFolderPath is read once, when LogFilePath is first used; a
            /// later change to it does not move these paths.
            /// </summary>
            public static readonly string LogEntryExportInfo = Path.Combine(ViewModelBase.TempFolderPath, "ExportInfo.log");
            public static readonly string ErrorLog = Path.Combine(ViewModelBase.TempFolderPath, "Error.log");
        }

        public static class FileExtension
        {
            public const string PDFFileConverterPro = "PDF";
            public const string TXTFileNoExtension = "";
        }

        public static class LogTitle
        {
            public const string FileExport = "File export failed";
            public const string OperationCancelled = "Operation cancelled";
        }

        public static class FilePaths
        {
            public const string SelectYourFolder = "Select your export folder";
        }
    }
}
