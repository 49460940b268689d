/*
 * Tests the compressors and preview converters of the Export namespace on files built in a
 * temporary folder, which Dispose deletes with its contents; xUnit makes a new instance per test,
 * so each test gets its own folder. PDF, Office package and image compression must give smaller
 * outputs that still open, a .doc file must be refused, and the presentation and worksheet
 * converters must write their HTML pages in slide order with cells placed by their references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Export;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class CompressorTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps this folder apart from any other run or test instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "compressor-tests-" + Guid.NewGuid().ToString("N"));

        public CompressorTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PdfCompress_ReencodesAndScalesJpegIntoSmallerValidPdf()
        {
            string source = Path.Combine(folder, "in.pdf");
            string output = Path.Combine(folder, "out.pdf");
            using (PdfDocument document = new PdfDocument())
            using (XImage image = XImage.FromStream(new MemoryStream(TestFiles.MakeJpeg(400, 300))))
            {
                // Both pages draw the same XImage, and the check below expects exactly one image
                // object in the output, so the compressor must keep it shared across pages.
                for (int i = 0; i < 2; i++)
                {
                    using (XGraphics graphics = XGraphics.FromPdfPage(document.AddPage()))
                    {
                        graphics.DrawImage(image, 0, 0, 400, 300);
                    }
                }
                document.Save(source);
            }

            // The 400 by 300 image must come out 200 by 150, its longer side brought to 200 and
            // the 4:3 ratio kept.
            PdfCompressor.Compress(source, output, 30, 200, true);

            Assert.True(new FileInfo(output).Length < new FileInfo(source).Length);
            using (PdfDocument result = PdfReader.Open(output, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, result.PageCount);
                // Single fails if more than one image object is left, such as an unreferenced
                // original beside the scaled copy.
                PdfDictionary image = result.Internals.GetAllObjects().OfType<PdfDictionary>().Single(d => d.Elements.GetName("/Subtype") == "/Image");
                Assert.Equal(200, image.Elements.GetInteger("/Width"));
                Assert.Equal(150, image.Elements.GetInteger("/Height"));
                // The stream bytes must decode on their own as an image of the stated size, so the
                // dictionary's width and height match the data.
                using (Image decoded = Image.FromStream(new MemoryStream(image.Stream.Value)))
                {
                    Assert.Equal(new Size(200, 150), decoded.Size);
                }
            }
        }

        [Theory]
        [InlineData("docx", "word/document.xml", "word/media/image1.jpeg")]
        [InlineData("xlsx", "xl/workbook.xml", "xl/media/image1.jpg")]
        [InlineData("pptx", "ppt/presentation.xml", "ppt/media/image1.jpg")]
        public void PackageCompress_ShrinksJpegAndKeepsParts(string kind, string xmlPart, string jpegPart)
        {
            string source = Path.Combine(folder, "in." + kind);
            string output = Path.Combine(folder, "out." + kind);
            // Two hundred repeated items make a part that deflates well; the source is stored with
            // NoCompression, and the XML is later compared byte for byte, so the part may be
            // repacked but not altered.
            string xml = "<?xml version=\"1.0\"?><root>" + string.Concat(Enumerable.Repeat("<item>text</item>", 200)) + "</root>";
            // Word's image part ends in .jpeg and the other two in .jpg, so both extensions are
            // covered.
            TestFiles.WriteZip(source, CompressionLevel.NoCompression,
                ("[Content_Types].xml", Encoding.UTF8.GetBytes("<Types/>")), (xmlPart, Encoding.UTF8.GetBytes(xml)), (jpegPart, TestFiles.MakeJpeg(400, 300)));

            // Each kind has its own entry point: Word's takes an int and a flag, the spreadsheet
            // and presentation ones a long.
            if (kind == "docx")
            {
                WordCompressor.Compress(source, output, 40, false);
            }
            else if (kind == "xlsx")
            {
                SpreadsheetConverter.Compress(source, output, 40L);
            }
            else
            {
                PresentationConverter.Compress(source, output, 40L);
            }

            Assert.True(new FileInfo(output).Length < new FileInfo(source).Length);
            using (ZipArchive sourceZip = new ZipArchive(File.OpenRead(source)))
            using (ZipArchive zip = new ZipArchive(File.OpenRead(output)))
            {
                // The output must hold the same parts in the same order as the source, none
                // dropped or added.
                Assert.Equal(new[] { "[Content_Types].xml", xmlPart, jpegPart }, zip.Entries.Select(e => e.FullName));
                Assert.Equal(xml, Encoding.UTF8.GetString(TestFiles.ReadEntry(zip, xmlPart)));
                byte[] jpeg = TestFiles.ReadEntry(zip, jpegPart);
                // Besides the package as a whole shrinking, the JPEG part on its own must be
                // smaller than the source's.
                Assert.True(jpeg.Length < TestFiles.ReadEntry(sourceZip, jpegPart).Length);
                using (Image image = Image.FromStream(new MemoryStream(jpeg)))
                {
                    // Package compression must keep the image's 400 by 300 size, unlike the PDF
                    // path above, which also scales.
                    Assert.Equal(new Size(400, 300), image.Size);
                }
            }
        }

        [Fact]
        public void BinaryDoc_IsNotSupportedForCompressionOrPreview()
        {
            string doc = Path.Combine(folder, "old.doc");
            // A file with a .doc name and a short binary header; the compressor and the preview
            // converter must both refuse it with NotSupportedException.
            File.WriteAllBytes(doc, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1, 0, 0, 0, 0 });

            Assert.Throws<NotSupportedException>(() => WordCompressor.Compress(doc, Path.Combine(folder, "out.doc"), 50, false));
            Assert.Throws<NotSupportedException>(() => PreviewConverter.ConvertDocument(doc, folder, out _));
        }

        [Fact]
        public void ImageCompress_KeepsSizeOrResizes()
        {
            string source = Path.Combine(folder, "in.jpg");
            string kept = Path.Combine(folder, "kept.jpg");
            string resized = Path.Combine(folder, "resized.png");
            File.WriteAllBytes(source, TestFiles.MakeJpeg(400, 300));

            // The first call, with zeros and false, must keep 400 by 300 as a JPEG; the second
            // must give a 160 by 120 PNG whose pixels are gray.
            ImageCompressor.Compress(source, kept, 40, 0, 0, false);
            ImageCompressor.Compress(source, resized, 40, 120, 160, true);

            Assert.True(new FileInfo(kept).Length < new FileInfo(source).Length);
            using (Image image = Image.FromFile(kept))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(400, 300), image.Size);
            }
            using (Bitmap image = new Bitmap(resized))
            {
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(160, 120), image.Size);
                Color pixel = image.GetPixel(80, 60);
                // A gray pixel has equal red, green and blue, which the noisy colour source never
                // gives, so the output must have been converted to grayscale.
                Assert.True(pixel.R == pixel.G && pixel.G == pixel.B);
            }
        }

        [Fact]
        public void PresentationConvert_WritesSlidesInOrder()
        {
            string pptx = Path.Combine(folder, "deck.pptx");
            // Entries are written out of order and slide10 sorts before slide2 as text, so the
            // converter must order slides by their number: 1, 2, 10.
            TestFiles.WriteZip(pptx, CompressionLevel.Optimal,
                ("ppt/slides/slide10.xml", TestFiles.Slide("Third")), ("ppt/slides/slide2.xml", TestFiles.Slide("Second")), ("ppt/slides/slide1.xml", TestFiles.Slide("R&D first")));

            PresentationConverter.Convert(pptx, folder, out List<string> pages);

            Assert.Equal(3, pages.Count);
            // The ampersand is escaped once in the slide XML and must be escaped again in the HTML
            // page as &amp;.
            Assert.Contains("<p>R&amp;D first</p>", File.ReadAllText(pages[0]));
            Assert.Contains("<p>Second</p>", File.ReadAllText(pages[1]));
            Assert.Contains("<p>Third</p>", File.ReadAllText(pages[2]));
        }

        [Fact]
        public void WorksheetConvert_WritesTableWithSharedStringAndNumber()
        {
            // Both parts carry the SpreadsheetML namespace, as a real workbook's parts do.
            const string ns = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
            string xlsx = Path.Combine(folder, "book.xlsx");
            TestFiles.WriteZip(xlsx, CompressionLevel.Optimal,
                ("xl/sharedStrings.xml", Encoding.UTF8.GetBytes("<sst " + ns + "><si><t>Name</t></si></sst>")),
                ("xl/worksheets/sheet1.xml", Encoding.UTF8.GetBytes("<worksheet " + ns + "><sheetData><row r=\"1\">"
                    + "<c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"C1\"><v>42.5</v></c></row></sheetData></worksheet>")));

            SpreadsheetConverter.Convert(xlsx, folder, out List<string> pages);

            // A1 is a shared string (t="s", index 0 gives Name) and C1 a number; the missing B1
            // must appear as an empty cell, so columns follow the cell references, not the order
            // of the c elements.
            Assert.Contains("<tr><td>Name</td><td></td><td>42.5</td></tr>", File.ReadAllText(Assert.Single(pages)));
        }
    }
}
