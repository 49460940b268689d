/*
 * Turns documents into simple HTML preview pages written into a temporary folder, returning the
 * paths of the pages in order. Each converter reads its format directly (PdfPig for PDF, the
 * package XML for OOXML and ODF, a tokenizer for RTF, a small parser for CSV) and builds page
 * bodies with the PreviewPages helpers. PreviewPages.Save then writes one file per page. Previews
 * show only text and tables; binary Office formats are refused with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Export
{
    internal static class PreviewConverter
    {
        /// <summary>
        /// RTF destination groups whose contents are not document text; a group starting with one
        /// of these words is skipped whole.
        /// </summary>
        private static readonly HashSet<string> RtfDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf"
        };

        /// <summary>
        /// Token kinds, in order: control word with optional signed number and its delimiting
        /// space, hex escape \'hh, control symbol, a brace, a run of plain text.
        /// </summary>
        private static readonly Regex RtfToken = new Regex(@"\\([a-zA-Z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\([^a-zA-Z'])|[{}]|[^\\{}]+");

        public static void ConvertVectorImage(string sourcePath, string tempFolder, out List<string> pagePaths)
        {
            // The file's text goes into the body unescaped, so the browser reads it as markup.
            pagePaths = PreviewPages.Save(tempFolder, new[] { PreviewPages.Page(File.ReadAllText(sourcePath)) });
        }

        public static void ConvertEmf(string sourcePath, string tempFolder, out List<string> pagePaths)
        {
            // The metafile is drawn at its own pixel size on white and embedded as a base64 PNG,
            // so the page needs no side file.
            using (Metafile metafile = new Metafile(sourcePath))
            using (Bitmap bitmap = new Bitmap(metafile.Width, metafile.Height))
            using (MemoryStream png = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(metafile, 0, 0, bitmap.Width, bitmap.Height);
                }
                bitmap.Save(png, ImageFormat.Png);
                string image = "<img src=\"data:image/png;base64," + Convert.ToBase64String(png.ToArray()) + "\">";
                pagePaths = PreviewPages.Save(tempFolder, new[] { PreviewPages.Page(image) });
            }
        }

        public static void ConvertDocument(string sourcePath, string tempFolder, out List<string> pagePaths)
        {
            List<string> pages;
            switch (Path.GetExtension(sourcePath).ToLowerInvariant())
            {
                case ".pdf":
                    using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(sourcePath))
                    {
                        // One preview page per PDF page, with text in PdfPig's content order and
                        // line breaks kept by the pre block.
                        pages = pdf.GetPages().Select(page => PreviewPages.Page(PreviewPages.Pre(ContentOrderTextExtractor.GetText(page)))).ToList();
                    }
                    break;
                case ".docx":
                case ".docm":
                case ".dotx":
                case ".dotm":
                    XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                    using (ZipArchive zip = PreviewPages.OpenPackage(sourcePath))
                    {
                        XDocument document = PreviewPages.ReadXml(zip, "word/document.xml");
                        // The ancestor test gives each run of text only to its nearest paragraph,
                        // so text of a paragraph nested inside another is not counted twice.
                        IEnumerable<string> paragraphs = document.Descendants(w + "p")
                            .Select(p => string.Concat(p.Descendants(w + "t").Where(t => t.Ancestors(w + "p").First() == p).Select(t => t.Value)));
                        pages = new List<string> { PreviewPages.Page(PreviewPages.Paragraphs(paragraphs)) };
                    }
                    break;
                case ".odt":
                case ".ott":
                    using (ZipArchive zip = PreviewPages.OpenPackage(sourcePath))
                    {
                        XElement body = PreviewPages.ReadXml(zip, "content.xml").Root;
                        pages = new List<string> { PreviewPages.Page(PreviewPages.Paragraphs(PreviewPages.OdfParagraphs(body))) };
                    }
                    break;
                case ".txt":
                    pages = new List<string> { PreviewPages.Page(PreviewPages.Pre(File.ReadAllText(sourcePath))) };
                    break;
                case ".html":
                case ".htm":
                    // HTML files become the page as they are, without the standard wrapper.
                    pages = new List<string> { File.ReadAllText(sourcePath) };
                    break;
                case ".rtf":
                    pages = new List<string> { PreviewPages.Page(PreviewPages.Pre(RtfText(File.ReadAllText(sourcePath, Encoding.GetEncoding(28591))))) };
                    break;
                default:
                    // Binary formats such as .doc land here and throw.
                    throw new NotSupportedException("No preview for " + Path.GetFileName(sourcePath));
            }
            pagePaths = PreviewPages.Save(tempFolder, pages);
        }

        /// <summary>
        /// Plain text of an RTF document (read as Latin-1, so every byte maps to one char): groups
        /// that start with a destination (\*, font and colour tables, pictures, headers...) are
        /// skipped, \par and \line become line breaks, \'hh is decoded with the \ansicpg code page.
        /// </summary>
        private static string RtfText(string rtf)
        {
            StringBuilder text = new StringBuilder();
            // Each opened group saves the enclosing skip state, which its closing brace restores.
            Stack<bool> outerSkip = new Stack<bool>();
            bool skip = false;
            bool groupStart = false;
            bool dropFallback = false;
            Encoding codePage = Encoding.GetEncoding(1252);
            foreach (Match token in RtfToken.Matches(rtf))
            {
                // True only for the first token after an opening brace, the one place where a
                // destination word can appear.
                bool atGroupStart = groupStart;
                groupStart = token.Value == "{";
                if (groupStart)
                {
                    outerSkip.Push(skip);
                    continue;
                }
                if (token.Value == "}")
                {
                    // An unmatched closing brace resets skipping to false instead of throwing on
                    // an empty stack.
                    skip = outerSkip.Count > 0 && outerSkip.Pop();
                    continue;
                }
                string word = token.Groups[1].Value;
                // Once a group is marked as skipped, every nested group inherits the state,
                // because the value pushed at each brace is the current one.
                skip |= atGroupStart && (token.Value == "\\*" || RtfDestinations.Contains(word));
                if (skip)
                {
                    continue;
                }
                string piece;
                if (word == "par" || word == "line")
                {
                    piece = "\n";
                }
                else if (word == "tab")
                {
                    piece = "\t";
                }
                else if (word == "u" && token.Groups[2].Success)
                {
                    text.Append((char)(int.Parse(token.Groups[2].Value) & 0xFFFF));
                    dropFallback = true;
                    continue;
                }
                else if (word.Length > 0)
                {
                    // Every other control word produces no text; only \ansicpg alters state,
                    // switching the code page for later hex escapes.
                    if (word == "ansicpg" && token.Groups[2].Success)
                    {
                        codePage = Encoding.GetEncoding(int.Parse(token.Groups[2].Value));
                    }
                    continue;
                }
                else if (token.Groups[3].Success)
                {
                    // A hex escape is one byte in the current code page, Windows-1252 until
                    // \ansicpg says otherwise.
                    piece = codePage.GetString(new[] { Convert.ToByte(token.Groups[3].Value, 16) });
                }
                else if (token.Groups[4].Success)
                {
                    string symbol = token.Groups[4].Value;
                    // \~ is a non-breaking space; \\, \{ and \} give the literal character; other
                    // symbols such as \- give nothing.
                    piece = symbol == "~" ? "\u00A0" : "\\{}".Contains(symbol) ? symbol : "";
                }
                else
                {
                    // Raw line breaks in RTF source only wrap the file; real breaks come from \par
                    // and \line.
                    piece = token.Value.Replace("\r", "").Replace("\n", "");
                }
                if (dropFallback && piece.Length > 0)
                {
                    piece = piece.Substring(1);
                    dropFallback = false;
                }
                text.Append(piece);
            }
            return text.ToString();
        }
    }

    internal static partial class PresentationConverter
    {
        public static void Convert(string sourcePath, string tempFolder, out List<string> pagePaths)
        {
            List<string> pages;
            // Only the zip-based presentation formats open; .ppt and .pps throw before reading.
            using (ZipArchive zip = PreviewPages.OpenPackage(sourcePath, ".pptx", ".pptm", ".ppsx", ".ppsm", ".potx", ".potm", ".odp"))
            {
                if (Path.GetExtension(sourcePath).Equals(".odp", StringComparison.OrdinalIgnoreCase))
                {
                    XNamespace draw = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
                    // One preview page per draw:page, that is, per slide.
                    pages = PreviewPages.ReadXml(zip, "content.xml").Descendants(draw + "page")
                        .Select(page => PreviewPages.Page(PreviewPages.Paragraphs(PreviewPages.OdfParagraphs(page)))).ToList();
                }
                else
                {
                    XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
                    // Slides are ordered by their part number, so slide10 follows slide9 and not
                    // slide1.
                    pages = PreviewPages.NumberedParts(zip, "ppt/slides/slide")
                        .Select(slide => PreviewPages.Page(PreviewPages.Paragraphs(
                            slide.Descendants(a + "p").Select(p => string.Concat(p.Descendants(a + "t").Select(t => t.Value))))))
                        .ToList();
                }
            }
            pagePaths = PreviewPages.Save(tempFolder, pages);
        }
    }

    internal static partial class SpreadsheetConverter
    {
        public static void Convert(string sourcePath, string tempFolder, out List<string> pagePaths)
        {
            List<string> pages;
            string extension = Path.GetExtension(sourcePath).ToLowerInvariant();
            if (extension == ".csv")
            {
                // A CSV file gives a single page holding one table.
                pages = new List<string> { PreviewPages.Page(PreviewPages.Table(ParseCsv(File.ReadAllText(sourcePath)))) };
            }
            else
            {
                using (ZipArchive zip = PreviewPages.OpenPackage(sourcePath, ".xlsx", ".xlsm", ".xltx", ".ods"))
                {
                    // Each worksheet or ODS table becomes its own page.
                    pages = (extension == ".ods" ? OdsTables(zip) : XlsxSheets(zip)).Select(rows => PreviewPages.Page(PreviewPages.Table(rows))).ToList();
                }
            }
            pagePaths = PreviewPages.Save(tempFolder, pages);
        }

        /// <summary>
        /// Rows of each worksheet, ordered by sheet part number; a cell lands in the column its
        /// reference names, rows follow the order of the row elements.
        /// </summary>
        private static List<List<List<string>>> XlsxSheets(ZipArchive zip)
        {
            XNamespace s = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            ZipArchiveEntry sharedEntry = zip.GetEntry("xl/sharedStrings.xml");
            List<string> shared = sharedEntry == null
                ? new List<string>()
                : PreviewPages.ReadXml(zip, sharedEntry.FullName).Root.Elements(s + "si")
                    .Select(si => string.Concat(si.Descendants(s + "t").Where(t => t.Parent.Name != s + "rPh").Select(t => t.Value))).ToList();
            var sheets = new List<List<List<string>>>();
            foreach (XDocument sheet in PreviewPages.NumberedParts(zip, "xl/worksheets/sheet"))
            {
                var rows = new List<List<string>>();
                foreach (XElement row in sheet.Descendants(s + "row"))
                {
                    var cells = new List<string>();
                    foreach (XElement cell in row.Elements(s + "c"))
                    {
                        // A cell without a reference goes in the next free column.
                        int column = ColumnIndex((string)cell.Attribute("r"), cells.Count);
                        // Skipped columns are filled with empty cells so that later cells line up
                        // under their column.
                        while (cells.Count < column)
                        {
                            cells.Add("");
                        }
                        string value = (string)cell.Element(s + "v") ?? "";
                        switch ((string)cell.Attribute("t"))
                        {
                            case "s":
                                // Type "s" means the value is an index into the shared strings
                                // list.
                                value = shared[int.Parse(value)];
                                break;
                            case "inlineStr":
                                value = string.Concat(cell.Descendants(s + "t").Select(t => t.Value));
                                break;
                            case "b":
                                value = value == "1" ? "TRUE" : "FALSE";
                                break;
                        }
                        // Numbers, formula strings and errors are shown as their raw stored value,
                        // without number formatting.
                        cells.Add(value);
                    }
                    rows.Add(cells);
                }
                sheets.Add(rows);
            }
            return sheets;
        }

        private static int ColumnIndex(string reference, int next)
        {
            int column = 0;
            foreach (char c in (reference ?? "").TakeWhile(char.IsLetter))
            {
                // Base-26 column letters: "AB12" gives A = 1, then 1 * 26 + 2 = 28, returned as
                // zero-based index 27.
                column = column * 26 + char.ToUpperInvariant(c) - 'A' + 1;
            }
            return column > 0 ? column - 1 : next;
        }

        /// <summary>
        /// Rows of each table:table; repeated rows and cells are expanded, but trailing empty ones
        /// (a sheet often ends in a million repeated empty rows) are dropped.
        /// </summary>
        private static List<List<List<string>>> OdsTables(ZipArchive zip)
        {
            XNamespace table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
            XNamespace text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            var tables = new List<List<List<string>>>();
            foreach (XElement sheet in PreviewPages.ReadXml(zip, "content.xml").Descendants(table + "table"))
            {
                var rows = new List<List<string>>();
                int heldRows = 0;
                foreach (XElement row in sheet.Descendants(table + "table-row"))
                {
                    var cells = new List<string>();
                    int heldCells = 0;
                    // Covered cells, the hidden parts of merged areas, are counted so that later
                    // cells keep their column positions.
                    foreach (XElement cell in row.Elements().Where(e => e.Name == table + "table-cell" || e.Name == table + "covered-table-cell"))
                    {
                        // A cell with several paragraphs shows them on separate lines.
                        string value = string.Join("\n", cell.Elements(text + "p").Select(PreviewPages.OdfText));
                        AddRepeated(cells, ref heldCells, value, (int?)cell.Attribute(table + "number-columns-repeated") ?? 1, value.Length == 0, () => "");
                    }
                    // A row counts as empty when its cell list is empty, which is the case when
                    // all its cells were empty and held back.
                    AddRepeated(rows, ref heldRows, cells, (int?)row.Attribute(table + "number-rows-repeated") ?? 1, cells.Count == 0, () => new List<string>());
                }
                tables.Add(rows);
            }
            return tables;
        }

        private static void AddRepeated<T>(List<T> items, ref int held, T item, int count, bool empty, Func<T> emptyItem)
        {
            // Empty items are only counted; they are added later, and only if a non-empty item
            // follows, which is how trailing empties disappear.
            if (empty)
            {
                held += count;
                return;
            }
            // Example: "a", three empty cells, then "b" gives a, "", "", "", b; without the "b"
            // only a is kept.
            for (; held > 0; held--)
            {
                items.Add(emptyItem());
            }
            items.AddRange(Enumerable.Repeat(item, count));
        }

        private static List<List<string>> ParseCsv(string csv)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < csv.Length; i++)
            {
                char c = csv[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < csv.Length && csv[i + 1] == '"')
                    {
                        field.Append(c);
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    // A quote opens quoting wherever it appears, so the quote characters
                    // themselves never reach the field.
                    quoted = true;
                }
                else if (c == ',' || c == '\r' || c == '\n')
                {
                    row.Add(field.ToString());
                    field.Clear();
                    if (c != ',')
                    {
                        // CRLF counts as a single line end, so Windows files do not produce empty
                        // rows.
                        if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n')
                        {
                            i++;
                        }
                        rows.Add(row);
                        row = new List<string>();
                    }
                }
                else
                {
                    field.Append(c);
                }
            }
            // Flushes a last line that has no line break; a file ending in a newline adds no empty
            // row. Example: a,"b,c" CRLF 1,2 gives [a, "b,c"] and [1, 2].
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }

    /// <summary>
    /// Writing of the preview HTML pages and the package reading the converters share.
    /// </summary>
    internal static class PreviewPages
    {
        private static readonly XNamespace OdfTextNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

        public static List<string> Save(string tempFolder, IEnumerable<string> pages)
        {
            Directory.CreateDirectory(tempFolder);
            // A fresh prefix per call keeps the pages of different previews apart in a shared temp
            // folder.
            string prefix = Guid.NewGuid().ToString("N");
            var paths = new List<string>();
            foreach (string page in pages)
            {
                // Page files are numbered from 1 in the order the pages are given.
                string path = Path.Combine(tempFolder, prefix + "_" + (paths.Count + 1) + ".html");
                File.WriteAllText(path, page);
                paths.Add(path);
            }
            return paths;
        }

        public static string Page(string body)
        {
            // The charset matches the UTF-8 that File.WriteAllText writes; the compatibility meta
            // asks an Internet Explorer-based viewer for its newest document mode.
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"></head>\n<body>\n"
                + body + "\n</body></html>\n";
        }

        public static string Paragraphs(IEnumerable<string> texts)
        {
            // Each text is HTML-encoded, so document content never turns into markup.
            return string.Concat(texts.Select(text => "<p>" + WebUtility.HtmlEncode(text) + "</p>\n"));
        }

        public static string Pre(string text)
        {
            // pre-wrap keeps the text's line breaks while letting long lines wrap.
            return "<pre style=\"white-space: pre-wrap\">" + WebUtility.HtmlEncode(text) + "</pre>";
        }

        public static string Table(IEnumerable<IEnumerable<string>> rows)
        {
            return "<table border=\"1\" cellspacing=\"0\">\n"
                + string.Concat(rows.Select(row => "<tr>" + string.Concat(row.Select(cell => "<td>" + WebUtility.HtmlEncode(cell) + "</td>")) + "</tr>\n"))
                + "</table>";
        }

        /// <summary>
        /// Opens a zip package; with extensions given, any other extension (the binary formats)
        /// throws NotSupportedException.
        /// </summary>
        public static ZipArchive OpenPackage(string path, params string[] extensions)
        {
            // With no extensions given, any file is opened as a zip package.
            if (extensions.Length > 0 && !extensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("No preview for " + Path.GetFileName(path));
            }
            // The archive owns the file stream and closes it when it is disposed.
            return new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read);
        }

        public static XDocument ReadXml(ZipArchive zip, string entryName)
        {
            // A package missing the part throws InvalidDataException naming the entry.
            ZipArchiveEntry entry = zip.GetEntry(entryName) ?? throw new InvalidDataException(entryName + " is missing from the package.");
            using (Stream stream = entry.Open())
            {
                return XDocument.Load(stream);
            }
        }

        /// <summary>
        /// The parts named prefix + number + ".xml", in the order of their numbers.
        /// </summary>
        public static List<XDocument> NumberedParts(ZipArchive zip, string prefix)
        {
            // For the prefix "ppt/slides/slide" the pattern matches "slide12.xml" and captures 12;
            // "slide12.xml.rels" does not match.
            Regex name = new Regex("^" + Regex.Escape(prefix) + @"(\d+)\.xml$");
            return zip.Entries.Select(entry => new { entry, match = name.Match(entry.FullName) })
                .Where(part => part.match.Success)
                .OrderBy(part => int.Parse(part.match.Groups[1].Value))
                .Select(part => ReadXml(zip, part.entry.FullName))
                .ToList();
        }

        /// <summary>
        /// Texts of the text:p and text:h paragraphs under root, in document order.
        /// </summary>
        public static IEnumerable<string> OdfParagraphs(XElement root)
        {
            // Every matching descendant is listed, so paragraphs nested in frames or notes appear
            // as their own entries.
            return root.Descendants().Where(IsOdfParagraph).Select(OdfText);
        }

        /// <summary>
        /// Text of an ODF text element: spaces, tabs and line breaks expanded; a nested paragraph
        /// (in a frame or note) is left out, as it is listed on its own.
        /// </summary>
        public static string OdfText(XElement element)
        {
            return string.Concat(element.Nodes().Select(node =>
            {
                XElement child = node as XElement;
                if (child == null)
                {
                    // Text nodes give their value; comments and processing instructions give
                    // nothing.
                    return (node as XText)?.Value ?? "";
                }
                if (IsOdfParagraph(child))
                {
                    return "";
                }
                switch (child.Name.LocalName)
                {
                    case "s":
                        // text:s stands for c spaces, one when the attribute is missing.
                        return new string(' ', (int?)child.Attribute(OdfTextNamespace + "c") ?? 1);
                    case "tab":
                        return "\t";
                    case "line-break":
                        return "\n";
                    default:
                        // Spans, links and other inline elements are walked recursively for their
                        // text.
                        return OdfText(child);
                }
            }));
        }

        private static bool IsOdfParagraph(XElement element)
        {
            return element.Name == OdfTextNamespace + "p" || element.Name == OdfTextNamespace + "h";
        }
    }
}
