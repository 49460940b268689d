// Stand-in for the obfuscator's hidden string and constant tables. The tables are not in the
// source and are not recreated here: a string reads as its index, a constant as the value at its
// offset of the embedded data (0 past its end), and the embedded data is the resource as it is.
namespace Export
{
    using System;
    using System.Globalization;
    using System.IO;

    public static class ResourceLoader
    {
        public static string GetString(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }

        public static string avm(int index)
        {
            return GetString(index);
        }
    }

    internal sealed partial class EmbeddedResources
    {
        internal static int GetInt32(int offset)
        {
            return offset + sizeof(int) <= embeddedData.Length ? BitConverter.ToInt32(embeddedData, offset) : 0;
        }

        internal static double GetDouble(int offset)
        {
            return offset + sizeof(double) <= embeddedData.Length ? BitConverter.ToDouble(embeddedData, offset) : 0;
        }
    }

    internal sealed partial class BufferPool
    {
        internal static byte[] Read(long key, Stream stream)
        {
            if (stream == null)
            {
                return new byte[0];
            }

            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
