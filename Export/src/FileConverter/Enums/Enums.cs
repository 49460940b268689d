/*
 * Declares the enumerations the converter uses to name export targets, loadable input kinds,
 * products, editions, views, and folder or source kinds. Each is a plain int-backed enum whose
 * members count up by one from the first member, so a member's number depends on where it sits.
 * Some members carry a Description attribute holding display text for code that reads it by
 * reflection. Enums that share a name such as DOC don't share its number, so values must be mapped
 * between them by name, not by cast.
 */
namespace FileConverter.Enums
{
    #region enum EnumCompoundDocument

    /// <summary>
    /// Numbering starts at 1, giving DOC=1, DOT=2, XLS=3 and XLT=4; the default value 0 matches no
    /// member, so an unset field of this type names no kind.
    /// </summary>
    public enum EnumCompoundDocument
    {
        DOC = 1,
        DOT,
        XLS,
        XLT
    }

    #endregion

    #region enum EnumEdition

    /// <summary>
    /// Demo is 0, which is also the value of any unset EnumEdition; the order gives Demo through
    /// Enterprise the values 0 to 3.
    /// </summary>
    public enum EnumEdition
    {
        Demo,
        Standard,
        Pro,
        Enterprise
    }

    #endregion

    #region enum EnumExportType

    /// <summary>
    /// Values follow declaration order from None=0, so inserting a member before XLSX renumbers
    /// everything after it and changes the meaning of any value already stored as a number.
    /// </summary>
    public enum EnumExportType
    {
        None,
        DOC,
        DOCX,
        TXT,
        ODT,
        PDF,
        MD,
        HTML,
        XML,
        XAML,
        MOBI,
        RTF,
        JPEG,
        JPG,
        PNG,
        GIF,
        WEBP,
        TIFF,
        BMP,
        SVG,
        EPS,
        PSD,
        AI,
        DWG,
        DXF,
        DWF,
        DOCM,
        DOTX,
        DOT,
        OTT,
        EMF,
        PPTX,
        EPUB,
        XPS,
        VSD,
        VSDX,
        VSX,
        VTX,
        VDX,
        VSSX,
        VSTX,
        VSDM,
        VSSM,
        VSTM,
        Visio,
        SWF,
        /// <summary>
        /// The Description texts here are only metadata; ToString and Enum.Parse still work with
        /// member names such as ChangePassword.
        /// </summary>
        [System.ComponentModel.Description("Change Password")]
        ChangePassword,
        [System.ComponentModel.Description("Remove Password")]
        RemovePassword,
        BKFRepair,
        [System.ComponentModel.Description("vCard")]
        VCF,
        [System.ComponentModel.Description("Standard Merge")]
        CSV,
        /// <summary>
        /// CSV, csv, Csv and CSv are distinct members because C# names are case-sensitive; any name
        /// lookup that ignores case can't tell them apart, and Csv has no Description text of its
        /// own.
        /// </summary>
        [System.ComponentModel.Description("Advance Merge")]
        csv,
        Csv,
        [System.ComponentModel.Description("Clear Metadata")]
        ClearMetadata,
        [System.ComponentModel.Description("CSV Splitter")]
        CSv,
        Delete,
        Move,
        Copy,
        Remove,
        Email,
        EML,
        PST,
        MSG,
        MBOX,
        ENEX,
        Document,
        JSON,
        Compress,
        XLS,
        XLSX,
    }

    #endregion

    #region enum EnumFolderType

    /// <summary>
    /// None=0 is the default, so a folder type is neither Folder (1) nor FileAsFolder (2) until it
    /// is set.
    /// </summary>
    public enum EnumFolderType
    {
        None,
        Folder,
        FileAsFolder
    }

    #endregion

    #region enum EnumSourceType

    /// <summary>
    /// Kind of source a loaded tree node stands for.
    /// </summary>
    public enum EnumSourceType
    {
        /// <summary>
        /// File is 0, so a fresh EnumSourceType value reads as File rather than as no source.
        /// </summary>
        File,
        Folder,
        Archive
    }

    #endregion

    #region enum EnumLoadType

    /// <summary>
    /// None is 0 and DOC lands at 9 here, against 1 in EnumExportType, so casting
    /// EnumExportType.DOC to this type gives BMP; map by name instead.
    /// </summary>
    public enum EnumLoadType
    {
        None,
        BMP,
        GIF,
        JPEG,
        JPG,
        PNG,
        PSD,
        TIFF,
        WEBP,
        DOC,
        DOCX,
        HTML,
        MD,
        MOBI,
        ODT,
        PDF,
        RTF,
        TXT,
        XAML,
        XML,
        Image,
        DWG,
        DXF,
        DWF,
        CAD,
        DOCM,
        DOTX,
        DOT,
        OTT,
        SVG,
        EMF,
        PPTX,
        ePub,
        XPS,
        EPS,
        AI,
        XLSX,
        XLSM,
        XLS,
        XLT,
        XLA,
        MDB,
        ACCDB,
        PPT,
        PPTM,
        OTM,
        VSDM,
        VSSX,
        VSSM,
        VSTX,
        VSTM,
        DVB,
        GMS,
        SWP,
        CATVBA,
        MVBA,
        /// <summary>
        /// Word through AutoCad, like Image and AllVBAFiles, are plain members in the same number
        /// sequence as the file formats; the enum itself links none of them to any format.
        /// </summary>
        Word,
        Excel,
        Access,
        Powerpoint,
        Outlook,
        Visio,
        AutoCad,
        [System.ComponentModel.Description("VBA Supported")]
        AllVBAFiles,
        POTM,
        VSD,
        VSDX,
        VSX,
        VTX,
        VDX,
        SWF,
        BKF,
        CSV,
        XLSB,
        XLTX,
        DOTM,
        XLTM,
        PPSX,
        POTX,
        PPS,
        PPSM,
        POT,
        MP3,
        MP4,
        LongPathEraser,
        File,
        Folder,
        /// <summary>
        /// vcf is lower-case, so a case-sensitive name lookup against EnumExportType.VCF won't
        /// match it.
        /// </summary>
        vcf,
        EML,
        MSG,
        ICON,
        XCF,
        RW2,
        NEF,
        JPS,
        JFIF,
        HEIF,
        DDS,
        CUR,
        CR2,
        CR3,
        DUPLICATEPHOTOFINDERFILES,
        [System.ComponentModel.Description("Email Account")]
        EmailAccount,
        PST,
        OST,
        ENEX,
        TIF,
        VML,
        ODP,
        ODS
    }

    #endregion

    #region enum EnumOffice2010zippedXLSType

    /// <summary>
    /// Starts at 1, so DOCM=1 through POTM=4, and 0 names no member.
    /// </summary>
    public enum EnumOffice2010zippedXLSType
    {
        DOCM = 1,
        XLSM,
        PPTM,
        POTM
    }

    #endregion

    #region enum EnumProduct

    /// <summary>
    /// FileConverter=1, ImageConverter=2 and so on, one per line; 0 names no member, and reordering
    /// lines changes the number of every product after the moved one.
    /// </summary>
    public enum EnumProduct
    {
        FileConverter = 1,
        ImageConverter,
        DocumentJoiner,
        DocumentConverter,
        VBAPasswordRemover,
        BKFRepair,
        CSVToVCard,
        ExcelToVCard,
        ExcelToCsvWizard,
        CSVMerge,
        Wipe,
        MetaRaser,
        CSVSplitter,
        LongPathEraser,
        CSVDuplicateRemover,
        VCardDuplicateRemover,
        DuplicateRemover,
        DiskSpy,
        Diskover,
        USBHistoryReporter,
        Email2SQL,
        CSVBuddy,
        DuplicatePhotoFinder,
        EmailAnalytics,
        PSTReporter,
        Mailraser,
        ENEXConverter,
        ENEXSplitter,
        ENEXMerge,
        DocumentSplitter,
        EDiskover,
        DocumentCompressor,
        ALL_PRODUCT,
        BKF,
        RECOVER,
        WEB_REPORTER,
        PDFReporter,
        XLReporter,
        PSTScanner,
        EmailCollector,
        HTML,
        PdfDirectConv,
        EnexReporter,
        FREE,
        ImageFileConverter,
        PDFSplitterPro,
        PDFFileConverterPro,
        ExcelFileConverterPro,
        PSTMergerForCrystal,
        AtchmntIndexPro,
        BulkFileDeleter,
        EDRMConverter,
        WordFileConverterPro,
        OutlookFileConverter,
        OutlookFileConverterPro,
        PSTMergerForOutlook,
        PowerPointFileConverter,
        PDFMerger,
        WordMerger,
        ExcelMerger,
        PDFCompressor,
        ImageCompressor,
        ExcelCompressor,
        WordCompressor,
        PowerPointCompressor,
        OCRWord,
        OCRWordForMac,
        RTFConvert,
        ReadDICOMFile,
        ReadDXFFile,
        ReadNotepad2Text,
        ConvertEmailToPST,
        ReadEmailFile,
        ReadMBOXFile,
        ReadOSTFile,
        ReadPSTFile,
        EmailToSearchablePDF,
        SearchInEmailFiles,
        SplitMixedFiles,
        ConvertPDFPortfolioFolder,
        CreateSingleFromFolder,
        ArrangeFilesSeparately,
        ArrangeFilesSeparately_Linux,
        ArrangeFilesSeparately_Mac,
        ConvertToTIFF_Separate,
        CreateMultipleOfSelectedDocuments,
        CreateMultipleOfSelectedDocumentsAndSubFolder,
        ConvertToHTML,
        ConvertToPDFA,
        AllPages2PDF,
        CSV2PDF,
        ConvertSelectedFilesToHTML,
        ConvertToTIFF,
        ConverttoPDFPortfolioFolder,
        ExcelFiles2PDF,
        HTML2PDF,
        Images2PDF,
        MultipleWordToPDF,
        PPT2PDF,
        ConvertMultipleFoldersToPDFPortfolio
    }

    #endregion

    #region public enum EnumView

    /// <summary>
    /// None=0 is the default view; the rest count up from ExportImageView=1 to
    /// DuplicatePhotoFinderView=17.
    /// </summary>
    public enum EnumView
    {
        None,
        ExportImageView,
        ExportDocumentView,
        FolderView,
        VBAFileView,
        BKFRepair,
        CSVToVCard,
        Home,
        Disk,
        Drive,
        FileFolder,
        Option,
        ScanDuplicates,
        ScanResult,
        Explorer,
        TextSearchResultView,
        USBHistoryReporter,
        DuplicatePhotoFinderView
    }

    #endregion

}
