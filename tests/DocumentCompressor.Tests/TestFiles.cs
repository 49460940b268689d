/*
 * Builds the inputs the tests feed to the converters and compressors: text PDFs through PdfPig's
 * builder, slide XML, a noisy JPEG through System.Drawing, and zip packages through
 * System.IO.Compression, plus a reader for one entry of a zip. Each helper returns bytes or writes
 * to a given path, so a test decides exactly which parts a package holds and in which order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace DocumentCompressor.Tests
{
    /// <summary>
    /// Input files the tests make.
    /// </summary>
    internal static class TestFiles
    {
        /// <summary>
        /// A PDF with one page of text for each text given.
        /// </summary>
        internal static byte[] TextPdf(params string[] pageTexts)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (string text in pageTexts)
            {
                // 595 by 842 points is A4; each text sits at 50, 700 in 12-point Helvetica, a
                // standard font that needs no embedding.
                builder.AddPage(595, 842).AddText(text, 12, new PdfPoint(50, 700), font);
            }
            return builder.Build();
        }

        internal static byte[] Slide(string text)
        {
            return Encoding.UTF8.GetBytes("<p:sld xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" "
                + "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><p:cSld><p:spTree><p:sp><p:txBody>"
                + "<a:p><a:r><a:t>" + System.Net.WebUtility.HtmlEncode(text) + "</a:t></a:r></a:p></p:txBody></p:sp></p:spTree></p:cSld></p:sld>");
        }

        /// <summary>
        /// A noisy colour JPEG saved at quality 100, so any lower quality makes it smaller.
        /// </summary>
        internal static byte[] MakeJpeg(int width, int height)
        {
            // The fixed seed gives the same pixels on every run, so the size comparisons come out
            // the same each time.
            Random random = new Random(1);
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (MemoryStream stream = new MemoryStream())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Gradients with up to 39 of noise and a fully random blue channel make
                        // the image hard to compress; at x = 300, red lies between 300 and 339,
                        // taken mod 256 as 44 to 83.
                        bitmap.SetPixel(x, y, Color.FromArgb((x + random.Next(40)) % 256, (y + random.Next(40)) % 256, random.Next(256)));
                    }
                }
                // First throws if GDI+ lists no JPEG encoder.
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                EncoderParameters parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                bitmap.Save(stream, codec, parameters);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Entries are written in the order given, each at the given level, so a test fixes both
        /// the part order and whether parts start out deflated.
        /// </summary>
        internal static void WriteZip(string path, CompressionLevel level, params (string Name, byte[] Data)[] entries)
        {
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                foreach ((string name, byte[] data) in entries)
                {
                    using (Stream stream = zip.CreateEntry(name, level).Open())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
            }
        }

        internal static byte[] ReadEntry(ZipArchive zip, string name)
        {
            // GetEntry gives null for a missing name, so Open then throws and the test fails here.
            using (Stream stream = zip.GetEntry(name).Open())
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
