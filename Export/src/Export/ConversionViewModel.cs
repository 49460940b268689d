/*
 * Prepares an export run and matches file extensions for the conversion view model. Execute stores
 * the completion callback, resets the list of finished folders and refills the shared folder list
 * from the workspace tree before refreshing the export properties, so each run starts from the
 * current tree and not from an earlier one's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FileConverter.Enums;
using FileConverter.Helpers;
using FileConverter.Model;

namespace Export
{
    public sealed partial class ConversionViewModel
    {
        public void SetExportType(EnumExportType exportType)
        {
            ExportType = exportType;
        }

        /// <summary>
        /// Opens an export of the loaded tree: the checked folders that hold files are queued in
        /// tree order, and onCompleted runs when the export view is closed.
        /// </summary>
        public void Execute(Action onCompleted)
        {
            CloseAction = onCompleted;
            FinishedFolders = new List<DirectoryItem>();
            // The shared folder list is cleared first so that folders from a previous run are not
            // exported twice.
            OpenFileWindow.DirectoryList.Clear();
            // A workspace without folders yields an empty queue; folders that are checked but hold
            // no files are left out.
            OpenFileWindow.DirectoryList.AddRange((ExportWorkspaceViewModel.Instance.AllFolders ?? Enumerable.Empty<DirectoryItem>()).GetAllDirectoryItems().Where(folder => folder.IsChecked == true && folder.FileCount > 0));
            RefreshExportProperties();
        }

        private sealed partial class FileContext
        {
            /// <summary>
            /// The four matchers compare the same way: ordinal and case-insensitive, so ".DOCX"
            /// matches ".docx".
            /// </summary>
            public bool MatchesWordExtension(string extension)
            {
                return string.Equals(File.Extension, extension, StringComparison.OrdinalIgnoreCase);
            }

            public bool MatchesSpreadsheetExtension(string extension)
            {
                return string.Equals(File.Extension, extension, StringComparison.OrdinalIgnoreCase);
            }

            public bool MatchesPresentationExtension(string extension)
            {
                return string.Equals(File.Extension, extension, StringComparison.OrdinalIgnoreCase);
            }

            public bool MatchesImageExtension(string extension)
            {
                return string.Equals(File.Extension, extension, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
