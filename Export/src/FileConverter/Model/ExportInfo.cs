/*
 * Holds a set of observable on/off switches that a bound view can read to decide which output
 * formats and extra tools to offer for the current input. Each switch is a bool property with a
 * private backing field. Its setter stores a changed value and then raises NotifyPropertyChanged
 * with the property's own name, so listeners hear only real changes. Reset drives all the switches
 * together through reflection: it turns off every public bool property and turns on only the one
 * named Is, then the load type's name, then ExportSupported. Flags whose names do not follow that
 * pattern can only be switched on by direct assignment, because Reset always turns them off.
 */
using _4n6UI.MVVM;

namespace FileConverter.Model
{
    /// <summary>
    /// Inherits NotifyPropertyChanged from NotifyUIBase, and every setter below calls it after
    /// storing a new value.
    /// </summary>
    public class ExportInfo : NotifyUIBase
    {
        
        /// <summary>
        /// Does nothing itself, so every flag starts false, the default for bool, until Reset or a
        /// setter changes it.
        /// </summary>
        public ExportInfo()
        {
        }

        /// <summary>
        /// Clears every flag, then offers the loaded type's own format again: a compressed copy
        /// keeps the format of its source.
        /// </summary>
        public void Reset(FileConverter.Enums.EnumLoadType loadType)
        {
            // GetProperties returns the public properties of the runtime type, inherited ones
            // included, so a bool property added here or in a subclass joins Reset without further
            // code. Their order does not matter, because each flag is decided on its own.
            foreach (System.Reflection.PropertyInfo flag in GetType().GetProperties())
            {
                // Only properties of exactly bool type are touched; a property of any other type,
                // bool? included, is skipped and keeps its value.
                if (flag.PropertyType == typeof(bool))
                {
                    // The wanted name is built from the enum value's text, so a member named Png
                    // gives IsPngExportSupported and only that flag ends true. OrdinalIgnoreCase
                    // lets a member spelled Dxf reach IsDXFExportSupported. It also turns on
                    // together names that differ only in case. A value with no single named member
                    // prints as digits or a comma list and matches nothing, leaving every flag
                    // false. SetValue runs the setter, so events go out only for flags whose value
                    // actually changes.
                    flag.SetValue(this, string.Equals(flag.Name, "Is" + loadType + "ExportSupported", System.StringComparison.OrdinalIgnoreCase));
                }
            }
        }
        
        /// <summary>
        /// All writes to this field in the class go through the setter, so each change raises its
        /// event; the same holds for every backing field below.
        /// </summary>
        private bool isJpegExportSupported;
        /// <summary>
        /// Reset selects this flag when the load type's name is Jpeg in any case, and clears it
        /// otherwise.
        /// </summary>
        public bool IsJpegExportSupported
        {
            get
            {
                return isJpegExportSupported;
            }
            set
            {
                // Equal values return early, so a repeated Reset or a rebinding that writes the
                // same value raises no event.
                if (isJpegExportSupported == value)
                    return;
                isJpegExportSupported = value;
                // The string must equal the property name for a binding to refresh. Renaming the
                // property also changes the name Reset compares against.
                NotifyPropertyChanged("IsJpegExportSupported");
            }
        }

        private bool isJpgExportSupported;
        /// <summary>
        /// Jpeg and Jpg are different full names, so Reset turns on at most one of the two,
        /// whichever the load type spells.
        /// </summary>
        public bool IsJpgExportSupported
        {
            get
            {
                return isJpgExportSupported;
            }
            set
            {
                if (isJpgExportSupported == value)
                    return;
                isJpgExportSupported = value;
                NotifyPropertyChanged("IsJpgExportSupported");
            }
        }

        private bool isPngExportSupported;
        /// <summary>
        /// Turned on by Reset only for a load type named Png; any other load type leaves it false.
        /// </summary>
        public bool IsPngExportSupported
        {
            get
            {
                return isPngExportSupported;
            }
            set
            {
                if (isPngExportSupported == value)
                    return;
                isPngExportSupported = value;
                NotifyPropertyChanged("IsPngExportSupported");
            }
        }

        private bool isGifExportSupported;
        /// <summary>
        /// For a load type named Gif, Reset sets this flag alone and clears every other bool
        /// property.
        /// </summary>
        public bool IsGifExportSupported
        {
            get
            {
                return isGifExportSupported;
            }
            set
            {
                if (isGifExportSupported == value)
                    return;
                isGifExportSupported = value;
                NotifyPropertyChanged("IsGifExportSupported");
            }
        }

        private bool isWebpExportSupported;
        /// <summary>
        /// Because the match ignores case, an enum member spelled WebP or Webp selects this flag.
        /// </summary>
        public bool IsWebpExportSupported
        {
            get
            {
                return isWebpExportSupported;
            }
            set
            {
                if (isWebpExportSupported == value)
                    return;
                isWebpExportSupported = value;
                NotifyPropertyChanged("IsWebpExportSupported");
            }
        }

        private bool isTiffExportSupported;
        /// <summary>
        /// The name is Tiff, not Tif, so Reset selects it only for a load type spelled Tiff.
        /// </summary>
        public bool IsTiffExportSupported
        {
            get
            {
                return isTiffExportSupported;
            }
            set
            {
                if (isTiffExportSupported == value)
                    return;
                isTiffExportSupported = value;
                NotifyPropertyChanged("IsTiffExportSupported");
            }
        }

        private bool isBmpExportSupported;
        /// <summary>
        /// Selected for a load type named Bmp; the equality guard keeps a repeated Reset with Bmp
        /// silent for this flag.
        /// </summary>
        public bool IsBmpExportSupported
        {
            get
            {
                return isBmpExportSupported;
            }
            set
            {
                if (isBmpExportSupported == value)
                    return;
                isBmpExportSupported = value;
                NotifyPropertyChanged("IsBmpExportSupported");
            }
        }

        private bool isSvgExportSupported;
        /// <summary>
        /// Reset sets this for a load type named Svg and clears it for all others.
        /// </summary>
        public bool IsSvgExportSupported
        {
            get
            {
                return isSvgExportSupported;
            }
            set
            {
                if (isSvgExportSupported == value)
                    return;
                isSvgExportSupported = value;
                NotifyPropertyChanged("IsSvgExportSupported");
            }
        }

        private bool isEpsExportSupported;
        /// <summary>
        /// Selected only by a load type named Eps.
        /// </summary>
        public bool IsEpsExportSupported
        {
            get
            {
                return isEpsExportSupported;
            }
            set
            {
                if (isEpsExportSupported == value)
                    return;
                isEpsExportSupported = value;
                NotifyPropertyChanged("IsEpsExportSupported");
            }
        }

        private bool isPsdExportSupported;
        /// <summary>
        /// Selected only by a load type named Psd.
        /// </summary>
        public bool IsPsdExportSupported
        {
            get
            {
                return isPsdExportSupported;
            }
            set
            {
                if (isPsdExportSupported == value)
                    return;
                isPsdExportSupported = value;
                NotifyPropertyChanged("IsPsdExportSupported");
            }
        }

        private bool isAiExportSupported;
        /// <summary>
        /// Reset compares whole property names, so only a load type whose full name is Ai selects
        /// this flag, not one whose name merely contains those letters.
        /// </summary>
        public bool IsAiExportSupported
        {
            get
            {
                return isAiExportSupported;
            }
            set
            {
                if (isAiExportSupported == value)
                    return;
                isAiExportSupported = value;
                NotifyPropertyChanged("IsAiExportSupported");
            }
        }

        private bool isPdfExportSupported;
        /// <summary>
        /// Distinct from IsPDFWithIconSupported, whose name lacks the ExportSupported ending. A Pdf
        /// load type therefore turns this one on and leaves that one off.
        /// </summary>
        public bool IsPdfExportSupported
        {
            get
            {
                return isPdfExportSupported;
            }
            set
            {
                if (isPdfExportSupported == value)
                    return;
                isPdfExportSupported = value;
                NotifyPropertyChanged("IsPdfExportSupported");
            }
        }

        private bool isDocExportSupported;
        /// <summary>
        /// Full-name equality keeps a Doc load type from also selecting IsDocxExportSupported or
        /// IsDocmExportSupported.
        /// </summary>
        public bool IsDocExportSupported
        {
            get
            {
                return isDocExportSupported;
            }
            set
            {
                if (isDocExportSupported == value)
                    return;
                isDocExportSupported = value;
                NotifyPropertyChanged("IsDocExportSupported");
            }
        }

        private bool isDocxExportSupported;
        /// <summary>
        /// Selected only for a load type named Docx; the shorter Doc name does not reach it.
        /// </summary>
        public bool IsDocxExportSupported
        {
            get
            {
                return isDocxExportSupported;
            }
            set
            {
                if (isDocxExportSupported == value)
                    return;
                isDocxExportSupported = value;
                NotifyPropertyChanged("IsDocxExportSupported");
            }
        }

        private bool isTxtExportSupported;
        /// <summary>
        /// Selected for a load type named Txt.
        /// </summary>
        public bool IsTxtExportSupported
        {
            get
            {
                return isTxtExportSupported;
            }
            set
            {
                if (isTxtExportSupported == value)
                    return;
                isTxtExportSupported = value;
                NotifyPropertyChanged("IsTxtExportSupported");
            }
        }

        private bool isOdtExportSupported;
        /// <summary>
        /// Selected for a load type named Odt; the Ott, Odp and Ods flags below are separate names.
        /// </summary>
        public bool IsOdtExportSupported
        {
            get
            {
                return isOdtExportSupported;
            }
            set
            {
                if (isOdtExportSupported == value)
                    return;
                isOdtExportSupported = value;
                NotifyPropertyChanged("IsOdtExportSupported");
            }
        }

        private bool isMdExportSupported;
        /// <summary>
        /// Selected for a load type named Md.
        /// </summary>
        public bool IsMdExportSupported
        {
            get
            {
                return isMdExportSupported;
            }
            set
            {
                if (isMdExportSupported == value)
                    return;
                isMdExportSupported = value;
                NotifyPropertyChanged("IsMdExportSupported");
            }
        }

        private bool isHtmlExportSupported;
        /// <summary>
        /// Separate from IsHTMLWithIconSupported, which Reset never turns on, so an Html load type
        /// leaves that one false.
        /// </summary>
        public bool IsHtmlExportSupported
        {
            get
            {
                return isHtmlExportSupported;
            }
            set
            {
                if (isHtmlExportSupported == value)
                    return;
                isHtmlExportSupported = value;
                NotifyPropertyChanged("IsHtmlExportSupported");
            }
        }

        private bool isXamlExportSupported;
        /// <summary>
        /// Xaml and Xml differ by one letter but compare as unequal, so each load type selects only
        /// its own flag.
        /// </summary>
        public bool IsXamlExportSupported
        {
            get
            {
                return isXamlExportSupported;
            }
            set
            {
                if (isXamlExportSupported == value)
                    return;
                isXamlExportSupported = value;
                NotifyPropertyChanged("IsXamlExportSupported");
            }
        }

        private bool isXmlExportSupported;
        /// <summary>
        /// Selected for a load type named Xml and left false for Xaml.
        /// </summary>
        public bool IsXmlExportSupported
        {
            get
            {
                return isXmlExportSupported;
            }
            set
            {
                if (isXmlExportSupported == value)
                    return;
                isXmlExportSupported = value;
                NotifyPropertyChanged("IsXmlExportSupported");
            }
        }

        private bool isRtfExportSupported;
        /// <summary>
        /// Selected for a load type named Rtf.
        /// </summary>
        public bool IsRtfExportSupported
        {
            get
            {
                return isRtfExportSupported;
            }
            set
            {
                if (isRtfExportSupported == value)
                    return;
                isRtfExportSupported = value;
                NotifyPropertyChanged("IsRtfExportSupported");
            }
        }

        private bool isDXFExportSupported;
        /// <summary>
        /// The name is upper case, but with the case-insensitive match a load type named Dxf still
        /// selects it.
        /// </summary>
        public bool IsDXFExportSupported
        {
            get
            {
                return isDXFExportSupported;
            }
            set
            {
                if (isDXFExportSupported == value)
                    return;
                isDXFExportSupported = value;
                NotifyPropertyChanged("IsDXFExportSupported");
            }
        }

        private bool isEmfExportSupported;
        /// <summary>
        /// IsEMFExportSupported differs from this name only in case, so Reset with an Emf load type
        /// sets both true, and any other load type clears both.
        /// </summary>
        public bool IsEmfExportSupported
        {
            get
            {
                return isEmfExportSupported;
            }
            set
            {
                if (isEmfExportSupported == value)
                    return;
                isEmfExportSupported = value;
                NotifyPropertyChanged("IsEmfExportSupported");
            }
        }

        private bool isDocmExportSupported;
        /// <summary>
        /// Selected only for a load type named Docm.
        /// </summary>
        public bool IsDocmExportSupported
        {
            get
            {
                return isDocmExportSupported;
            }
            set
            {
                if (isDocmExportSupported == value)
                    return;
                isDocmExportSupported = value;
                NotifyPropertyChanged("IsDocmExportSupported");
            }
        }

        private bool isDotxExportSupported;
        /// <summary>
        /// Selected only for a load type named Dotx.
        /// </summary>
        public bool IsDotxExportSupported
        {
            get
            {
                return isDotxExportSupported;
            }
            set
            {
                if (isDotxExportSupported == value)
                    return;
                isDotxExportSupported = value;
                NotifyPropertyChanged("IsDotxExportSupported");
            }
        }

        private bool isDotExportSupported;
        /// <summary>
        /// Dot is a prefix of Dotx, yet Reset selects this flag only for the exact name Dot.
        /// </summary>
        public bool IsDotExportSupported
        {
            get
            {
                return isDotExportSupported;
            }
            set
            {
                if (isDotExportSupported == value)
                    return;
                isDotExportSupported = value;
                NotifyPropertyChanged("IsDotExportSupported");
            }
        }

        private bool isOttExportSupported;
        /// <summary>
        /// Selected only for a load type named Ott.
        /// </summary>
        public bool IsOttExportSupported
        {
            get
            {
                return isOttExportSupported;
            }
            set
            {
                if (isOttExportSupported == value)
                    return;
                isOttExportSupported = value;
                NotifyPropertyChanged("IsOttExportSupported");
            }
        }

        private bool isPptxExportSupported;
        /// <summary>
        /// Selected only for a load type named Pptx.
        /// </summary>
        public bool IsPptxExportSupported
        {
            get
            {
                return isPptxExportSupported;
            }
            set
            {
                if (isPptxExportSupported == value)
                    return;
                isPptxExportSupported = value;
                NotifyPropertyChanged("IsPptxExportSupported");
            }
        }

        private bool isEpubExportSupported;
        /// <summary>
        /// Selected only for a load type named Epub.
        /// </summary>
        public bool IsEpubExportSupported
        {
            get
            {
                return isEpubExportSupported;
            }
            set
            {
                if (isEpubExportSupported == value)
                    return;
                isEpubExportSupported = value;
                NotifyPropertyChanged("IsEpubExportSupported");
            }
        }

        private bool isXpsExportSupported;
        /// <summary>
        /// Shares a case-insensitive name with IsXPSExportSupported below, so the two always come
        /// out of Reset with the same value.
        /// </summary>
        public bool IsXpsExportSupported
        {
            get
            {
                return isXpsExportSupported;
            }
            set
            {
                if (isXpsExportSupported == value)
                    return;
                isXpsExportSupported = value;
                NotifyPropertyChanged("IsXpsExportSupported");
            }
        }

        private bool isOdpExportSupported;
        /// <summary>
        /// Selected for a load type named Odp.
        /// </summary>
        public bool IsOdpExportSupported
        {
            get
            {
                return isOdpExportSupported;
            }
            set
            {
                if (isOdpExportSupported == value)
                    return;
                isOdpExportSupported = value;
                NotifyPropertyChanged("IsOdpExportSupported");
            }
        }

        private bool isOdsExportSupported;
        /// <summary>
        /// Selected for a load type named Ods.
        /// </summary>
        public bool IsOdsExportSupported
        {
            get
            {
                return isOdsExportSupported;
            }
            set
            {
                if (isOdsExportSupported == value)
                    return;
                isOdsExportSupported = value;
                NotifyPropertyChanged("IsOdsExportSupported");
            }
        }
        
        private bool isMobiExportSupported;
        /// <summary>
        /// Selected for a load type named Mobi.
        /// </summary>
        public bool IsMobiExportSupported
        {
            get
            {
                return isMobiExportSupported;
            }
            set
            {
                if (isMobiExportSupported == value)
                    return;
                isMobiExportSupported = value;
                NotifyPropertyChanged("IsMobiExportSupported");
            }
        }

        private bool isChangePassword;
        /// <summary>
        /// This is not an ExportSupported name, so Reset always sets it false and only a direct
        /// assignment can turn it on.
        /// </summary>
        public bool IsChangePassword
        {
            get
            {
                return isChangePassword;
            }
            set
            {
                if (isChangePassword == value)
                    return;
                isChangePassword = value;
                NotifyPropertyChanged("IsChangePassword");
            }
        }

        private bool isRemovePassword;
        /// <summary>
        /// Like IsChangePassword, this flag is cleared by every Reset. Nothing here links the two,
        /// so both can be true at once.
        /// </summary>
        public bool IsRemovePassword
        {
            get
            {
                return isRemovePassword;
            }
            set
            {
                if (isRemovePassword == value)
                    return;
                isRemovePassword = value;
                NotifyPropertyChanged("IsRemovePassword");
            }
        }

        private bool isVSDExportSupported;
        /// <summary>
        /// Selected for a load type named VSD in any case; VSDX, VSDM and the other names beginning
        /// with V are separate full-name matches.
        /// </summary>
        public bool IsVSDExportSupported
        {
            get
            {
                return isVSDExportSupported;
            }
            set
            {
                if (isVSDExportSupported == value)
                    return;
                isVSDExportSupported = value;
                NotifyPropertyChanged("IsVSDExportSupported");
            }
        }

        private bool isVSDXExportSupported;
        /// <summary>
        /// Selected for a load type named VSDX.
        /// </summary>
        public bool IsVSDXExportSupported
        {
            get
            {
                return isVSDXExportSupported;
            }
            set
            {
                if (isVSDXExportSupported == value)
                    return;
                isVSDXExportSupported = value;
                NotifyPropertyChanged("IsVSDXExportSupported");
            }
        }

        private bool isVSXExportSupported;
        /// <summary>
        /// Selected for a load type named VSX.
        /// </summary>
        public bool IsVSXExportSupported
        {
            get
            {
                return isVSXExportSupported;
            }
            set
            {
                if (isVSXExportSupported == value)
                    return;
                isVSXExportSupported = value;
                NotifyPropertyChanged("IsVSXExportSupported");
            }
        }

        private bool isVTXExportSupported;
        /// <summary>
        /// Selected for a load type named VTX.
        /// </summary>
        public bool IsVTXExportSupported
        {
            get
            {
                return isVTXExportSupported;
            }
            set
            {
                if (isVTXExportSupported == value)
                    return;
                isVTXExportSupported = value;
                NotifyPropertyChanged("IsVTXExportSupported");
            }
        }

        private bool isVDXExportSupported;
        /// <summary>
        /// Selected for a load type named VDX.
        /// </summary>
        public bool IsVDXExportSupported
        {
            get
            {
                return isVDXExportSupported;
            }
            set
            {
                if (isVDXExportSupported == value)
                    return;
                isVDXExportSupported = value;
                NotifyPropertyChanged("IsVDXExportSupported");
            }
        }

        private bool isVSSXExportSupported;
        /// <summary>
        /// Selected for a load type named VSSX.
        /// </summary>
        public bool IsVSSXExportSupported
        {
            get
            {
                return isVSSXExportSupported;
            }
            set
            {
                if (isVSSXExportSupported == value)
                    return;
                isVSSXExportSupported = value;
                NotifyPropertyChanged("IsVSSXExportSupported");
            }
        }

        private bool isVSTXExportSupported;
        /// <summary>
        /// Selected for a load type named VSTX.
        /// </summary>
        public bool IsVSTXExportSupported
        {
            get
            {
                return isVSTXExportSupported;
            }
            set
            {
                if (isVSTXExportSupported == value)
                    return;
                isVSTXExportSupported = value;
                NotifyPropertyChanged("IsVSTXExportSupported");
            }
        }

        private bool isVSDMExportSupported;
        /// <summary>
        /// Selected for a load type named VSDM.
        /// </summary>
        public bool IsVSDMExportSupported
        {
            get
            {
                return isVSDMExportSupported;
            }
            set
            {
                if (isVSDMExportSupported == value)
                    return;
                isVSDMExportSupported = value;
                NotifyPropertyChanged("IsVSDMExportSupported");
            }
        }

        private bool isVSSMExportSupported;
        /// <summary>
        /// Selected for a load type named VSSM.
        /// </summary>
        public bool IsVSSMExportSupported
        {
            get
            {
                return isVSSMExportSupported;
            }
            set
            {
                if (isVSSMExportSupported == value)
                    return;
                isVSSMExportSupported = value;
                NotifyPropertyChanged("IsVSSMExportSupported");
            }
        }

        private bool isVSTMExportSupported;
        /// <summary>
        /// Selected for a load type named VSTM.
        /// </summary>
        public bool IsVSTMExportSupported
        {
            get
            {
                return isVSTMExportSupported;
            }
            set
            {
                if (isVSTMExportSupported == value)
                    return;
                isVSTMExportSupported = value;
                NotifyPropertyChanged("IsVSTMExportSupported");
            }
        }

        private bool isXPSExportSupported;
        /// <summary>
        /// Matches the same load type as IsXpsExportSupported, because only case separates the
        /// names; each setter still raises its own event.
        /// </summary>
        public bool IsXPSExportSupported
        {
            get
            {
                return isXPSExportSupported;
            }
            set
            {
                if (isXPSExportSupported == value)
                    return;
                isXPSExportSupported = value;
                NotifyPropertyChanged("IsXPSExportSupported");
            }
        }

        private bool isEMFExportSupported;
        /// <summary>
        /// Paired with IsEmfExportSupported by the case-insensitive match, so Reset gives both the
        /// same value.
        /// </summary>
        public bool IsEMFExportSupported
        {
            get
            {
                return isEMFExportSupported;
            }
            set
            {
                if (isEMFExportSupported == value)
                    return;
                isEMFExportSupported = value;
                NotifyPropertyChanged("IsEMFExportSupported");
            }
        }

        private bool isSWFExportSupported;
        /// <summary>
        /// Selected for a load type named SWF.
        /// </summary>
        public bool IsSWFExportSupported
        {
            get
            {
                return isSWFExportSupported;
            }
            set
            {
                if (isSWFExportSupported == value)
                    return;
                isSWFExportSupported = value;
                NotifyPropertyChanged("IsSWFExportSupported");
            }
        }

        private bool isvCardExportSupported;
        /// <summary>
        /// The lower-case v does not matter to the case-insensitive match, so a load type named
        /// VCard selects this flag.
        /// </summary>
        public bool IsvCardExportSupported
        {
            get
            {
                return isvCardExportSupported;
            }
            set
            {
                if (isvCardExportSupported == value)
                    return;
                isvCardExportSupported = value;
                NotifyPropertyChanged("IsvCardExportSupported");
            }
        }

        private bool isCsvExportSupported;
        /// <summary>
        /// The only CSV-related flag that Reset can switch on, for a load type named Csv. The CSV
        /// tool flags further down are always cleared by Reset.
        /// </summary>
        public bool IsCsvExportSupported
        {
            get
            {
                return isCsvExportSupported;
            }
            set
            {
                if (isCsvExportSupported == value)
                    return;
                isCsvExportSupported = value;
                NotifyPropertyChanged("IsCsvExportSupported");
            }
        }

        private bool isExcelToCsvWizard;
        /// <summary>
        /// Cleared by every Reset; only a direct assignment turns it on.
        /// </summary>
        public bool IsExcelToCsvWizard
        {
            get
            {
                return isExcelToCsvWizard;
            }
            set
            {
                if (isExcelToCsvWizard == value)
                    return;
                isExcelToCsvWizard = value;
                NotifyPropertyChanged("IsExcelToCsvWizard");
            }
        }

        private bool isMetaRaserSupported;
        /// <summary>
        /// Cleared by every Reset, since its name does not end in ExportSupported.
        /// </summary>
        public bool IsMetaRaserSupported
        {
            get
            {
                return isMetaRaserSupported;
            }
            set
            {
                if (isMetaRaserSupported == value)
                    return;
                isMetaRaserSupported = value;
                NotifyPropertyChanged("IsMetaRaserSupported");
            }
        }

        private bool isCSVSplitterSupported;
        /// <summary>
        /// Cleared by every Reset, even for a Csv load type.
        /// </summary>
        public bool IsCSVSplitterSupported
        {
            get
            {
                return isCSVSplitterSupported;
            }
            set
            {
                if (isCSVSplitterSupported == value)
                    return;
                isCSVSplitterSupported = value;
                NotifyPropertyChanged("IsCSVSplitterSupported");
            }
        }

        private bool isRepairSupported;
        /// <summary>
        /// Cleared by every Reset; set it after Reset to keep it on.
        /// </summary>
        public bool IsRepairSupported
        {
            get
            {
                return isRepairSupported;
            }
            set
            {
                if (isRepairSupported == value)
                    return;
                isRepairSupported = value;
                NotifyPropertyChanged("IsRepairSupported");
            }
        }

        private bool isLongPathEraserSupported;
        /// <summary>
        /// Cleared by every Reset.
        /// </summary>
        public bool IsLongPathEraserSupported
        {
            get
            {
                return isLongPathEraserSupported;
            }
            set
            {
                if (isLongPathEraserSupported == value)
                    return;
                isLongPathEraserSupported = value;
                NotifyPropertyChanged("IsLongPathEraserSupported");
            }
        }

        private bool isCSVDuplicateRemoverSupported;
        /// <summary>
        /// The property has no Is prefix, unlike its field, and its event carries the property's
        /// own name. Reset still finds it by type and clears it.
        /// </summary>
        public bool CSVDuplicateRemoverSupported
        {
            get
            {
                return isCSVDuplicateRemoverSupported;
            }
            set
            {
                if (isCSVDuplicateRemoverSupported == value)
                    return;
                isCSVDuplicateRemoverSupported = value;
                NotifyPropertyChanged("CSVDuplicateRemoverSupported");
            }
        }

        private bool isVCardDuplicateRemoverSupported;
        /// <summary>
        /// Cleared by every Reset, independent of IsvCardExportSupported above.
        /// </summary>
        public bool IsVCardDuplicateRemoverSupported
        {
            get
            {
                return isVCardDuplicateRemoverSupported;
            }
            set
            {
                if (isVCardDuplicateRemoverSupported == value)
                    return;
                isVCardDuplicateRemoverSupported = value;
                NotifyPropertyChanged("IsVCardDuplicateRemoverSupported");
            }
        }

        private bool isDuplicateRemoverSupported;
        /// <summary>
        /// Cleared by every Reset; nothing here ties it to the CSV or vCard remover flags.
        /// </summary>
        public bool IsDuplicateRemoverSupported
        {
            get
            {
                return isDuplicateRemoverSupported;
            }
            set
            {
                if (isDuplicateRemoverSupported == value)
                    return;
                isDuplicateRemoverSupported = value;
                NotifyPropertyChanged("IsDuplicateRemoverSupported");
            }
        }

        private bool isEmail2SQL;
        /// <summary>
        /// Cleared by every Reset.
        /// </summary>
        public bool IsEmail2SQL
        {
            get
            {
                return isEmail2SQL;
            }
            set
            {
                if (isEmail2SQL == value)
                    return;
                isEmail2SQL = value;
                NotifyPropertyChanged("IsEmail2SQL");
            }
        }

        private bool isCSVBuddySupported;
        /// <summary>
        /// Cleared by every Reset.
        /// </summary>
        public bool IsCSVBuddySupported
        {
            get
            {
                return isCSVBuddySupported;
            }
            set
            {
                if (isCSVBuddySupported == value)
                    return;
                isCSVBuddySupported = value;
                NotifyPropertyChanged("IsCSVBuddySupported");
            }
        }

        private bool isPSTReporter;
        /// <summary>
        /// Cleared by every Reset.
        /// </summary>
        public bool IsPSTReporter
        {
            get
            {
                return isPSTReporter;
            }
            set
            {
                if (isPSTReporter == value)
                    return;
                isPSTReporter = value;
                NotifyPropertyChanged("IsPSTReporter");
            }
        }

        private bool isEnexSplitSupported;
        /// <summary>
        /// Split and merge are separate flags with no link between them here, so both may be on at
        /// once; Reset clears both.
        /// </summary>
        public bool IsEnexSplitSupported
        {
            get
            {
                return isEnexSplitSupported;
            }
            set
            {
                if (isEnexSplitSupported == value)
                    return;
                isEnexSplitSupported = value;
                NotifyPropertyChanged("IsEnexSplitSupported");
            }
        }

        private bool isEnexMergeSupported;
        /// <summary>
        /// Cleared by every Reset together with the split flag.
        /// </summary>
        public bool IsEnexMergeSupported
        {
            get
            {
                return isEnexMergeSupported;
            }
            set
            {
                if (isEnexMergeSupported == value)
                    return;
                isEnexMergeSupported = value;
                NotifyPropertyChanged("IsEnexMergeSupported");
            }
        }

        private bool isDeleteMailSupported;
        /// <summary>
        /// Cleared by every Reset.
        /// </summary>
        public bool IsDeleteMailSupported
        {
            get
            {
                return isDeleteMailSupported;
            }
            set
            {
                if (isDeleteMailSupported == value)
                    return;
                isDeleteMailSupported = value;
                NotifyPropertyChanged("IsDeleteMailSupported");
            }
        }

        private bool isSplitDoccumentSupported;
        /// <summary>
        /// Cleared by every Reset, whatever load type is given.
        /// </summary>
        public bool IsSplitDoccumentSupported
        {
            get
            {
                return isSplitDoccumentSupported;
            }
            set
            {
                if (isSplitDoccumentSupported == value)
                    return;
                isSplitDoccumentSupported = value;
                NotifyPropertyChanged("IsSplitDoccumentSupported");
            }
        }

        private bool isCSVWithIconSupported;
        /// <summary>
        /// The name ends in WithIconSupported, so no load type can make Reset select it, even one
        /// named Csv.
        /// </summary>
        public bool IsCSVWithIconSupported
        {
            get
            {
                return isCSVWithIconSupported;
            }
            set
            {
                if (isCSVWithIconSupported == value)
                    return;
                isCSVWithIconSupported = value;
                NotifyPropertyChanged("IsCSVWithIconSupported");
            }
        }

        private bool isEMLWithIconSupported;
        /// <summary>
        /// Cleared by every Reset; only a direct assignment turns it on.
        /// </summary>
        public bool IsEMLWithIconSupported
        {
            get
            {
                return isEMLWithIconSupported;
            }
            set
            {
                if (isEMLWithIconSupported == value)
                    return;
                isEMLWithIconSupported = value;
                NotifyPropertyChanged("IsEMLWithIconSupported");
            }
        }

        private bool isPDFWithIconSupported;
        /// <summary>
        /// Cleared by every Reset, even when a Pdf load type turns on IsPdfExportSupported.
        /// </summary>
        public bool IsPDFWithIconSupported
        {
            get
            {
                return isPDFWithIconSupported;
            }
            set
            {
                if (isPDFWithIconSupported == value)
                    return;
                isPDFWithIconSupported = value;
                NotifyPropertyChanged("IsPDFWithIconSupported");
            }
        }

        private bool isHTMLWithIconSupported;
        /// <summary>
        /// Cleared by every Reset, even when an Html load type turns on IsHtmlExportSupported.
        /// </summary>
        public bool IsHTMLWithIconSupported
        {
            get
            {
                return isHTMLWithIconSupported;
            }
            set
            {
                if (isHTMLWithIconSupported == value)
                    return;
                isHTMLWithIconSupported = value;
                NotifyPropertyChanged("IsHTMLWithIconSupported");
            }
        }

        private bool isJsonSupported;
        /// <summary>
        /// The name has no Export part, so even a load type named Json leaves this flag false after
        /// Reset.
        /// </summary>
        public bool IsJsonSupported
        {
            get
            {
                return isJsonSupported;
            }
            set
            {
                if (isJsonSupported == value)
                    return;
                isJsonSupported = value;
                NotifyPropertyChanged("IsJsonSupported");
            }
        }

        private bool isCompressSupported;
        /// <summary>
        /// Reset clears this for every load type, so a caller that wants compression offered must
        /// set it after calling Reset.
        /// </summary>
        public bool IsCompressSupported
        {
            get
            {
                return isCompressSupported;
            }
            set
            {
                if (isCompressSupported == value)
                    return;
                isCompressSupported = value;
                NotifyPropertyChanged("IsCompressSupported");
            }
        }
    }
}
