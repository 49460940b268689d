/*
 * Drives DocumentViewModel through one folder of mixed files: loading lists the documents and
 * images, a search filters by name only when its command runs, and showing a file converts it in
 * the background into HTML pages that the page commands step through. Show selects a file and
 * polls until the conversion ends or 60 seconds pass, since the conversion runs off the test
 * thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Export;
using FileConverter.Model;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class DocumentViewModelTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "viewer-tests-" + Guid.NewGuid().ToString("N"));

        public DocumentViewModelTests()
        {
            // Touching ProgramStart runs its static setup before the view model below is made.
            ProgramStart.Ensure();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LoadsFiltersConvertsAndPages()
        {
            File.WriteAllBytes(Path.Combine(folder, "report.pdf"), TestFiles.TextPdf("First page text", "Second page text"));
            // The upper-case DOCX extension checks that file types are matched whatever their
            // case.
            TestFiles.WriteZip(Path.Combine(folder, "notes.DOCX"), CompressionLevel.Optimal, ("word/document.xml", Encoding.UTF8.GetBytes(
                "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>Meeting notes</w:t></w:r></w:p></w:body></w:document>")));
            TestFiles.WriteZip(Path.Combine(folder, "budget.xlsx"), CompressionLevel.Optimal, ("xl/worksheets/sheet1.xml", Encoding.UTF8.GetBytes(
                "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData><row r=\"1\"><c r=\"A1\"><v>1250</v></c></row></sheetData></worksheet>")));
            TestFiles.WriteZip(Path.Combine(folder, "slides.pptx"), CompressionLevel.Optimal,
                ("ppt/slides/slide1.xml", TestFiles.Slide("Opening slide")), ("ppt/slides/slide2.xml", TestFiles.Slide("Closing slide")));
            // The .TMP file must be left out of the list, upper-case extension and all.
            File.WriteAllText(Path.Combine(folder, "left.TMP"), "temporary");
            // Only the .jpg name matters here: the file must be listed and treated as an image
            // with no pages.
            File.WriteAllBytes(Path.Combine(folder, "photo.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            DirectoryItem directory = new DirectoryItem { Name = "docs", Path = folder, Files = Directory.GetFiles(folder).ToList() };
            DocumentViewModel viewer = new DocumentViewModel();

            viewer.LoadFolder(directory);
            Assert.Equal(new[] { "budget.xlsx", "notes.DOCX", "photo.jpg", "report.pdf", "slides.pptx" }, viewer.FilesToDisplay.Select(file => file.Name).OrderBy(name => name));
            // Each FileItem's Length must be filled from the file on disk.
            Assert.All(directory.FileItems, file => Assert.Equal(new FileInfo(file.Path).Length, file.Length));

            // Setting SearchText alone leaves all five files; the filter applies only when
            // SearchCommand runs, and REP must match report.pdf regardless of case.
            viewer.SearchText = "REP";
            Assert.Equal(5, viewer.FilesToDisplay.Count);
            viewer.SearchCommand.Execute(null);
            Assert.Equal("report.pdf", Assert.Single(viewer.FilesToDisplay).Name);
            viewer.ClearSearchCommand.Execute(null);
            Assert.Equal(5, viewer.FilesToDisplay.Count);

            Show(viewer, "report.pdf");
            Assert.Equal(2, viewer.SelectedFilePageCount);
            Assert.Contains("First page text", viewer.HTMLPage);
            viewer.GoToNextPageCommand.Execute(null);
            Assert.Equal(2, viewer.CurrentPage);
            Assert.Contains("Second page text", viewer.HTMLPage);
            // Next on the last page leaves the page at 2.
            viewer.GoToNextPageCommand.Execute(null);
            Assert.Equal(2, viewer.CurrentPage);
            viewer.GoToPreviousPageCommand.Execute(null);
            Assert.Contains("First page text", viewer.HTMLPage);
            // A page number past the end sent through GoToPageCommand goes back to page 1.
            viewer.CurrentPage = 7;
            viewer.GoToPageCommand.Execute(null);
            Assert.Equal(1, viewer.CurrentPage);

            // budget.xlsx is selected without waiting before another file is shown; it must end
            // enabled, so switching files during a conversion does not leave the earlier file
            // disabled.
            FileItem left = viewer.FilesToDisplay.Single(file => file.Name == "budget.xlsx");
            viewer.SelectedFile = left;
            Show(viewer, "notes.DOCX");
            Assert.True(left.IsEnable);
            Assert.Contains("Meeting notes", viewer.HTMLPage);
            Show(viewer, "budget.xlsx");
            Assert.Contains("<td>1250</td>", viewer.HTMLPage);
            Show(viewer, "slides.pptx");
            Assert.Contains("Opening slide", viewer.HTMLPage);
            viewer.GoToNextPageCommand.Execute(null);
            Assert.Contains("Closing slide", viewer.HTMLPage);

            // An image gets no HTML pages: the count is 0 and HTMLPage is empty, while IsImageFile
            // is set and IsPPTFile is not.
            Show(viewer, "photo.jpg");
            Assert.True(viewer.IsImageFile);
            Assert.False(viewer.IsPPTFile);
            Assert.Equal(0, viewer.SelectedFilePageCount);
            Assert.Empty(viewer.HTMLPage);
        }

        /// <summary>
        /// Selects the file and waits for its conversion, which runs on a pool thread and disables
        /// the file until it ends.
        /// </summary>
        private static void Show(DocumentViewModel viewer, string name)
        {
            viewer.SelectedFile = viewer.FilesToDisplay.Single(file => file.Name == name);
            Stopwatch waited = Stopwatch.StartNew();
            // Both signals must clear; after 60 seconds the loop stops and the asserts that follow
            // report what is still missing.
            while ((viewer.IsProcessing || !viewer.SelectedFile.IsEnable) && waited.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(20);
            }
        }
    }
}
