/*
 * Tests for ExportWorkspaceViewModel. One checks that Initialize reports the product edition and
 * lists recent items saved through ExportDefaults, with a repeated folder shown once and first.
 * The other checks that ClearFilterResultCommand restores the full file list after a search. The
 * product is switched to PdfDirectConv for the first test and restored afterward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Export;
using FileConverter.Enums;
using FileConverter.Factory;
using FileConverter.Model;
using FileConverter.Properties;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class WorkspaceTests
    {
        public WorkspaceTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            ProgramStart.Ensure();
        }

        [Fact]
        public void InitializeGivesTheProductEditionAndTheRecentItemsOfAnEarlierLoad()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The folder is added twice with a PDF entry between; the assertions expect the second
            // add to leave a single folder entry at index 0.
            ExportDefaults.AddRecentItems(EnumLoadType.Folder, false, folder);
            ExportDefaults.AddRecentItems(EnumLoadType.PDF, true, "a.pdf");
            ExportDefaults.AddRecentItems(EnumLoadType.Folder, false, folder);
            Settings.Default.Reload();
            // The starting product is kept so the finally block can restore it for later tests.
            EnumProduct started = CurrentProductProvider.GetProduct();
            ProductConfigurator.SetProduct(EnumProduct.PdfDirectConv);
            try
            {
                ExportWorkspaceViewModel workspace = new ExportWorkspaceViewModel();
                workspace.Initialize();

                Assert.True(workspace.ProductInfo.IsDocumentCompressorSupported);
                Assert.False(workspace.ProductInfo.IsEmail2SQL);
                RecentItem newest = workspace.RecentItems[0];
                Assert.Equal(new object[] { folder, EnumLoadType.Folder, false }, new object[] { newest.Path, newest.LoadType, newest.IsFile });
                Assert.Single(workspace.RecentItems, item => item.Path == folder);
            }
            finally
            {
                ProductConfigurator.SetProduct(started);
            }
        }

        [Fact]
        public void ClearFilterShowsEveryFileOfThePreviewAgainAndNeedsAPreview()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "report.txt"), "report");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "notes");
            DocumentViewModel viewer = new DocumentViewModel();
            ExportWorkspaceViewModel workspace = new ExportWorkspaceViewModel();
            // Runs with no viewer, then again at 60 with a viewer that has no folder; the test
            // passes only if neither call throws.
            workspace.ClearFilterResultCommand.Execute(null);
            workspace.DocumentViewerVM = new _4n6UI.MVVM.ViewVMBase<DocumentViewModel>(null, viewer);
            workspace.ClearFilterResultCommand.Execute(null);

            workspace.CurrentVM = workspace.DocumentViewerVM;
            viewer.LoadFolder(new DirectoryItem { Path = folder, Files = Directory.GetFiles(folder).ToList() });
            // Searching "report" narrows the two files to one.
            viewer.SearchText = "report";
            viewer.SearchCommand.Execute(null);
            workspace.ClearFilterResultCommand.Execute(null);

            // Both files, report.txt and notes.txt, must show again after clearing.
            Assert.Equal(2, viewer.FilesToDisplay.Count);
            Directory.Delete(folder, true);
        }
    }
}
