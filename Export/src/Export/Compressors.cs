/*
 * Makes PDFs, zip-based office documents and image files smaller by decoding and re-encoding their
 * JPEG images. ImageRecoder does the image work in a fixed order: decode, optionally scale down,
 * draw onto a new bitmap with Redraw, optionally desaturate, then encode with SaveJpeg at the
 * given quality. PdfCompressor and OfficePackage replace an embedded image only when the new bytes
 * are shorter, so a file never gains size from an image that compresses worse. The Word,
 * spreadsheet and presentation compressors all hand the file to OfficePackage.Rewrite; the
 * spreadsheet and presentation ones always pass grayscale as false.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Export
{
    /// <summary>
    /// Edits image objects inside an existing PDF rather than building a new document, so text,
    /// vector content and page structure pass through unchanged.
    /// </summary>
    internal static class PdfCompressor
    {
        /// <summary>
        /// Re-encodes the RGB JPEG images of a PDF; an image keeps its old stream unless the new one is smaller.
        /// </summary>
        public static void Compress(string sourcePath, string outputPath, int quality, int maxResolution, bool grayscale)
        {
            // Modify mode is needed so that stream values and dictionary entries can be replaced
            // before saving to a different path.
            using (PdfDocument document = PdfReader.Open(sourcePath, PdfDocumentOpenMode.Modify))
            {
                // Walks every indirect object in the document, not only the objects reachable from
                // pages, so an image shared by several pages is handled once.
                foreach (PdfDictionary image in document.Internals.GetAllObjects().OfType<PdfDictionary>())
                {
                    // Any object without a stream, any non-image object and any image that is not
                    // an 8-bit RGB JPEG is left exactly as it was.
                    if (image.Stream == null || image.Elements.GetName("/Subtype") != "/Image" || !IsRgbJpeg(image))
                    {
                        continue;
                    }
                    byte[] original = image.Stream.Value;
                    // maxResolution bounds the larger side in pixels, so the reported size can be
                    // smaller than the image dictionary's old Width and Height.
                    byte[] recoded = ImageRecoder.RecodeJpeg(original, quality, maxResolution, grayscale, out Size size);
                    // An equal or larger result is dropped, keeping the original bytes and
                    // dictionary untouched.
                    if (recoded.Length >= original.Length)
                    {
                        continue;
                    }
                    image.Stream.Value = recoded;
                    image.Elements.SetInteger("/Length", recoded.Length);
                    // Width and Height must follow any scaling, or viewers would read the new
                    // stream with the old dimensions.
                    image.Elements.SetInteger("/Width", size.Width);
                    image.Elements.SetInteger("/Height", size.Height);
                    // The old decode parameters described the old stream and must not be applied
                    // to the freshly encoded one.
                    image.Elements.Remove("/DecodeParms");
                }
                // These save options make PdfSharp deflate the content streams at its strongest
                // level, which can shrink the file even when no image changed.
                document.Options.NoCompression = false;
                document.Options.CompressContentStreams = true;
                document.Options.FlateEncodeMode = PdfFlateEncodeMode.BestCompression;
                document.Save(outputPath);
            }
        }

        /// <summary>
        /// Only 8-bit, three-component JPEGs are touched: the re-encoded stream always has three
        /// components, so gray and CMYK images would no longer match their colour space.
        /// </summary>
        private static bool IsRgbJpeg(PdfDictionary image)
        {
            PdfItem filter = image.Elements.GetValue("/Filter");
            // A filter array holding exactly one entry is unwrapped; arrays holding several
            // filters stay arrays and fail the name test below.
            if (filter is PdfArray filters && filters.Elements.Count == 1)
            {
                filter = filters.Elements[0];
            }
            if (!(filter is PdfName name) || name.Value != "/DCTDecode" || image.Elements.GetInteger("/BitsPerComponent") != 8)
            {
                return false;
            }
            PdfItem colorSpace = image.Elements.GetValue("/ColorSpace");
            PdfArray array = colorSpace as PdfArray;
            // The colour space family is the first entry of an array such as [/ICCBased stream],
            // or the name itself when the colour space is a bare name.
            string family = array != null && array.Elements.Count > 0 ? array.Elements.GetName(0) : (colorSpace as PdfName)?.Value;
            // An ICC-based space only counts when its profile dictionary declares three components
            // through /N.
            return family == "/DeviceRGB" || family == "/CalRGB"
                || family == "/ICCBased" && array.Elements.Count > 1 && array.Elements.GetDictionary(1)?.Elements.GetInteger("/N") == 3;
        }
    }

    internal static class WordCompressor
    {
        public static void Compress(string sourcePath, string outputPath, int quality, bool grayscale)
        {
            // The int quality widens to the long that OfficePackage takes.
            OfficePackage.Rewrite(sourcePath, outputPath, quality, grayscale);
        }
    }

    internal static partial class SpreadsheetConverter
    {
        public static void Compress(string sourcePath, string outputPath, long quality)
        {
            OfficePackage.Rewrite(sourcePath, outputPath, quality, false);
        }
    }

    internal static partial class PresentationConverter
    {
        public static void Compress(string sourcePath, string outputPath, long quality)
        {
            OfficePackage.Rewrite(sourcePath, outputPath, quality, false);
        }
    }

    internal static class ImageCompressor
    {
        /// <summary>
        /// Resizes to width x height when both are positive and saves in the format the output
        /// extension names.
        /// </summary>
        public static void Compress(string sourcePath, string outputPath, int quality, int height, int width, bool grayscale)
        {
            string extension = Path.GetExtension(outputPath).ToLowerInvariant();
            bool jpeg = extension == ".jpg" || extension == ".jpeg";
            // An unsupported extension throws here, before the source file is opened or the output
            // file created.
            ImageFormat format = jpeg ? ImageFormat.Jpeg : FormatOf(extension);
            Bitmap bitmap;
            // Image.FromFile keeps its file open until it is disposed, so the source is disposed
            // before File.Create runs, which lets the output path be the source path.
            using (Image source = Image.FromFile(sourcePath))
            {
                // Unless both width and height are positive, the image keeps its own pixel size;
                // no aspect ratio is preserved when both are given.
                Size size = width > 0 && height > 0 ? new Size(width, height) : source.Size;
                // JPEG cannot hold alpha, so it gets a 24-bit bitmap with a white background;
                // other formats get 32-bit ARGB and keep transparency.
                bitmap = ImageRecoder.Redraw(source, size, jpeg ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb, grayscale);
            }
            using (bitmap)
            using (FileStream output = File.Create(outputPath))
            {
                if (jpeg)
                {
                    ImageRecoder.SaveJpeg(bitmap, output, quality);
                }
                else
                {
                    bitmap.Save(output, format);
                }
            }
        }

        private static ImageFormat FormatOf(string extension)
        {
            switch (extension)
            {
                case ".png":
                    return ImageFormat.Png;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                default:
                    // Any extension not listed here, for example ".webp", fails with
                    // NotSupportedException rather than falling back to some default format.
                    throw new NotSupportedException("No image format for the extension '" + extension + "'.");
            }
        }
    }

    /// <summary>
    /// Rewrites an OOXML or ODF zip package, re-encoding its JPEG parts.
    /// </summary>
    internal static class OfficePackage
    {
        private const string MimetypeEntry = "mimetype";

        public static void Rewrite(string sourcePath, string outputPath, long quality, bool grayscale)
        {
            using (FileStream input = File.OpenRead(sourcePath))
            {
                // The first four bytes tell a zip package ("PK", 3, 4) apart from an OLE compound
                // file, the container of the older binary Office formats.
                byte[] signature = new byte[4];
                int read = input.Read(signature, 0, signature.Length);
                if (read < 4 || signature[0] != 0x50 || signature[1] != 0x4B || signature[2] != 0x03 || signature[3] != 0x04)
                {
                    bool compoundFile = read == 4 && signature[0] == 0xD0 && signature[1] == 0xCF && signature[2] == 0x11 && signature[3] == 0xE0;
                    throw new NotSupportedException(compoundFile
                        ? "Binary (OLE compound file) documents cannot be compressed: " + sourcePath
                        : "The file is not a zip package: " + sourcePath);
                }
                // The signature read moved the stream forward by four bytes; the zip reader needs
                // to start at the beginning.
                input.Position = 0;
                // leaveOpen is true because the outer using owns the input stream; the target
                // archive owns and closes its own FileStream.
                using (ZipArchive source = new ZipArchive(input, ZipArchiveMode.Read, true))
                using (ZipArchive target = new ZipArchive(File.Create(outputPath), ZipArchiveMode.Create))
                {
                    // ODF readers expect the stored mimetype entry first; OrderBy keeps the rest in order.
                    foreach (ZipArchiveEntry entry in source.Entries.OrderBy(e => e.FullName == MimetypeEntry ? 0 : 1))
                    {
                        byte[] data;
                        using (Stream stream = entry.Open())
                        using (MemoryStream buffer = new MemoryStream())
                        {
                            stream.CopyTo(buffer);
                            data = buffer.ToArray();
                        }
                        string extension = Path.GetExtension(entry.FullName).ToLowerInvariant();
                        // Parts are chosen by extension alone; the zero maxSide keeps each image's
                        // pixel size and only changes its encoding.
                        if (extension == ".jpg" || extension == ".jpeg")
                        {
                            // RecodeJpeg always produces a three-component JPEG, so an embedded
                            // gray or CMYK JPEG part comes back as RGB.
                            byte[] recoded = ImageRecoder.RecodeJpeg(data, quality, 0, grayscale, out _);
                            // As in the PDF path, a re-encoding that is not shorter is thrown
                            // away.
                            if (recoded.Length < data.Length)
                            {
                                data = recoded;
                            }
                        }
                        // The mimetype entry is stored uncompressed because ODF readers look for
                        // it as plain bytes; every other entry is deflated at the optimal level.
                        ZipArchiveEntry copy = target.CreateEntry(entry.FullName,
                            entry.FullName == MimetypeEntry ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
                        // Copying the timestamps keeps the rewritten package's entries dated like
                        // the source entries instead of the time of compression.
                        copy.LastWriteTime = entry.LastWriteTime;
                        using (Stream stream = copy.Open())
                        {
                            stream.Write(data, 0, data.Length);
                        }
                    }
                }
            }
        }
    }

    internal static class ImageRecoder
    {
        /// <summary>
        /// Decodes a JPEG and encodes it again as a three-component JPEG, scaled so that its larger
        /// side is at most maxSide when maxSide is positive.
        /// </summary>
        public static byte[] RecodeJpeg(byte[] jpeg, long quality, int maxSide, bool grayscale, out Size size)
        {
            using (MemoryStream input = new MemoryStream(jpeg))
            using (Image source = Image.FromStream(input))
            {
                // size starts as the decoded size and is changed only when scaling applies, so
                // callers get the real output dimensions either way.
                size = source.Size;
                int larger = Math.Max(size.Width, size.Height);
                if (maxSide > 0 && larger > maxSide)
                {
                    // Example: 4000x3000 with maxSide 1500 gives scale 0.375 and a new size of
                    // 1500x1125.
                    double scale = (double)maxSide / larger;
                    // Math.Max keeps both sides at least 1 pixel, which matters for very thin
                    // images, where the shorter side could otherwise round down to 0.
                    size = new Size(Math.Max(1, (int)Math.Round(size.Width * scale)), Math.Max(1, (int)Math.Round(size.Height * scale)));
                }
                using (Bitmap bitmap = Redraw(source, size, PixelFormat.Format24bppRgb, grayscale))
                using (MemoryStream output = new MemoryStream())
                {
                    SaveJpeg(bitmap, output, quality);
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Draws the image onto a new bitmap of the given size and pixel format (white behind
        /// transparent pixels when the format has no alpha).
        /// </summary>
        public static Bitmap Redraw(Image source, Size size, PixelFormat format, bool grayscale)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height, format);
            // Keeping the source DPI preserves the physical print size; a zero resolution is
            // skipped because SetResolution would not take it.
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
            {
                bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            }
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                // For formats without alpha, white is what shows through any transparent source
                // pixels once drawn.
                graphics.Clear(Image.IsAlphaPixelFormat(format) ? Color.Transparent : Color.White);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                // Mirrored tiling stops the high-quality resampler from blending edge pixels with
                // empty space, which would otherwise leave a dark or faded border.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                graphics.DrawImage(source, new Rectangle(Point.Empty, size), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
            // Desaturation runs after scaling, so it touches only the pixels of the final size.
            if (grayscale)
            {
                Desaturate(bitmap);
            }
            return bitmap;
        }

        public static void SaveJpeg(Image image, Stream output, long quality)
        {
            // First throws InvalidOperationException if the system has no JPEG encoder installed.
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                // GDI+ reads the quality parameter as a 0 to 100 long; lower values give smaller
                // files and more visible artefacts.
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                image.Save(output, codec, parameters);
            }
        }

        /// <summary>
        /// Sets the three colour bytes of each 24 or 32 bpp pixel to its luma; alpha is kept.
        /// </summary>
        private static void Desaturate(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            try
            {
                // Bytes per pixel: 3 for 24 bpp and 4 for 32 bpp, where the fourth byte is alpha
                // and is never written.
                int step = Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
                // Stride may include padding beyond Width times step; the inner loop stops at the
                // pixel data, so padding bytes are copied back unchanged.
                byte[] bytes = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                for (int y = 0; y < data.Height; y++)
                {
                    for (int i = y * data.Stride, end = i + data.Width * step; i < end; i += step)
                    {
                        // GDI+ stores pixels as blue, green, red, so the weights are 0.114 B,
                        // 0.587 G and 0.299 R; pure red (0, 0, 255) becomes 76245 / 1000 = 76.
                        byte luma = (byte)((bytes[i] * 114 + bytes[i + 1] * 587 + bytes[i + 2] * 299) / 1000);
                        bytes[i] = bytes[i + 1] = bytes[i + 2] = luma;
                    }
                }
                Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
