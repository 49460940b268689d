/*
 * Small extension methods used across the export code: set membership, reference comparison,
 * exception text for the user or the log, product and export type checks, and path joining.
 */
namespace Export
{
    using System;
    using System.IO;
    using System.Threading;
    using FileConverter.Enums;
    using FileConverter.Model;

    public static class Extensions
    {
        public static bool In<T>(this T value, params T[] set)
        {
            // Array.IndexOf uses the type's default equality, and an empty set gives false.
            return Array.IndexOf(set, value) >= 0;
        }

        /// <summary>
        /// Reference equality that also holds for two nulls.
        /// </summary>
        public static bool IsIdenticalTo<T>(this T value, T other) where T : class
        {
            return ReferenceEquals(value, other);
        }

        public static string AsErrorString(this Exception exception)
        {
            // The message alone, for showing to the user; ToStr keeps the type and stack trace.
            return exception.Message;
        }

        /// <summary>
        /// The whole exception with its stack, for the log.
        /// </summary>
        public static string ToStr(this Exception exception)
        {
            return exception.ToString();
        }

        public static EditionInfo GetEditionDetail(this EnumProduct product)
        {
            return new EditionInfo(product);
        }

        public static bool IsCurrentPDF(this EnumProduct product)
        {
            // True only for the four PDF products listed; every other product gives false.
            return product.In(EnumProduct.PDFFileConverterPro, EnumProduct.PDFSplitterPro, EnumProduct.PDFMerger, EnumProduct.PDFCompressor);
        }

        public static bool IsCSV(this EnumExportType exportType)
        {
            // Several members spell CSV with different casing, and all of them count as CSV.
            return exportType.In(EnumExportType.CSV, EnumExportType.csv, EnumExportType.Csv, EnumExportType.CSv);
        }

        public static void DisposeCancellationTokenSource(this CancellationTokenSource source)
        {
            // Safe to call on a null source, so a run that never created one can still be cleaned
            // up.
            source?.Dispose();
        }

        public static string CombinePath(this string basePath, string part)
        {
            return Path.Combine(basePath, part);
        }
    }
}
