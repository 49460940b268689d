/*
 * Keeps one static CultureInfo for the whole assembly; null until assigned.
 */
namespace Export
{
    using System.Globalization;

    internal sealed class CultureHolder
    {
        internal static CultureInfo Culture;
    }
}
