namespace Export
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using FileConverter.Enums;

    /// <summary>
    /// A load type's file extension is its name in lower case with a dot (".docx"). The group
    /// types stand for the extensions of their members, and a folder or file load for all of them.
    /// </summary>
    public static class LoadTypeExtensions
    {
        private static readonly Dictionary<EnumLoadType, EnumLoadType[]> groups = new Dictionary<EnumLoadType, EnumLoadType[]>
        {
            { EnumLoadType.Word, new[] { EnumLoadType.DOC, EnumLoadType.DOCX, EnumLoadType.DOCM, EnumLoadType.DOT, EnumLoadType.DOTX, EnumLoadType.DOTM, EnumLoadType.RTF, EnumLoadType.ODT, EnumLoadType.OTT } },
            { EnumLoadType.Excel, new[] { EnumLoadType.XLS, EnumLoadType.XLSX, EnumLoadType.XLSM, EnumLoadType.XLSB, EnumLoadType.XLTX, EnumLoadType.CSV, EnumLoadType.ODS } },
            { EnumLoadType.Powerpoint, new[] { EnumLoadType.PPT, EnumLoadType.PPTX, EnumLoadType.PPTM, EnumLoadType.PPS, EnumLoadType.PPSX, EnumLoadType.PPSM, EnumLoadType.POT, EnumLoadType.POTX, EnumLoadType.ODP } },
            { EnumLoadType.Image, new[] { EnumLoadType.JPG, EnumLoadType.JPEG, EnumLoadType.PNG, EnumLoadType.BMP, EnumLoadType.GIF, EnumLoadType.TIFF, EnumLoadType.TIF } }
        };

        public static string GetExtension(this EnumLoadType type)
        {
            return "." + type.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// The member's Description where it has one, else its extension.
        /// </summary>
        public static string GetDescription(this EnumLoadType type)
        {
            DescriptionAttribute description = (DescriptionAttribute)typeof(EnumLoadType).GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            return description == null ? type.GetExtension() : description.Description;
        }

        public static List<string> GetSupportedExtensions(this EnumLoadType type)
        {
            IEnumerable<EnumLoadType> types = new[] { type };
            if (type.In(EnumLoadType.Folder, EnumLoadType.File))
            {
                types = new[] { EnumLoadType.PDF }.Concat(groups.Values.SelectMany(members => members));
            }
            else if (groups.ContainsKey(type))
            {
                types = groups[type];
            }

            return types.Select(GetExtension).ToList();
        }

        /// <summary>
        /// The extensions as a file dialog filter takes them: "pdf,doc,docx".
        /// </summary>
        public static string GetExtensions(this EnumLoadType type)
        {
            return string.Join(",", type.GetSupportedExtensions().Select(extension => extension.TrimStart('.')));
        }

        public static string GetFolderDetail(this EnumLoadType type)
        {
            return string.Format("Select a folder of {0} files", type);
        }

        public static string GetDetail(this EnumLoadType type)
        {
            return string.Format("Select {0} files", type);
        }
    }
}
