/*
 * Turns one EnumProduct edition value into a fixed set of boolean feature flags that say which
 * menus and file-loading types that edition exposes. The constructor computes each flag once by
 * checking whether the edition is in a list of enum values, then writes it through the public
 * property. So each flag that comes out true passes the change check and calls FirePropertyChanged
 * with its own name. Each property keeps one private backing field and skips both the store and
 * the notification when the new value equals the current one. Nothing in the class recomputes
 * flags after construction; later changes come only from callers using the setters.
 */
using FileConverter.Enums;
using _4n6UI.MVVM;

namespace FileConverter.Model
{
    /// <summary>
    /// Holds the per-edition feature flags and derives from NotifyUIBase so its setters can call
    /// FirePropertyChanged; a caller must pass the edition when creating it, because no
    /// parameterless constructor is declared.
    /// </summary>
    public class EditionInfo : NotifyUIBase
    {
        #region " Fields.. "
        /// <summary>
        /// Backing fields for the flag properties; as bool fields they start false, which is why
        /// the constructor only has to name the editions that turn a flag on.
        /// </summary>
        private bool _IsImageFilesMasterMenuAllowed;
        private bool _IsImageFilesSubMenuAllowed;
        private bool _IsDocumentFilesMasterMenuAllowed;
        private bool _IsDocumentFilesSubMenuAllowed;
        private bool _IsVBAPasswordRemoverMasterMenuAllowed;
        private bool _IsVBAPasswordRemoverSubMenuAllowed;
        private bool _IsBKFRepairMasterMenuAllowed;
        private bool _IsBKFRepairSubMenuAllowed;
        private bool _IsCSVToVCardMasterMenuAllowed;
        private bool _IsCSVToVCardSubMenuAllowed;
        private bool _IsMetaRaserMasterMenuAllowed;
        private bool _IsLoadingTypeBKF;
        private bool _IsLoadingTypeCSV;
        private bool _IsLoadingTypeExcel;
        private bool _IsAllFileFolderSupprotedManuAllowed;
        private bool _IsVCardDuplicateRemoverMenuAllowed;
        private bool _IsEmail2SQL;
        private bool _IsOnlineMailMenuSupported;
        private bool _IsPSTReporter;
        private bool _IsLoadingEnex;
        private bool _IsDocumentsAllowed;
        private bool _IsDocumentCompressorSupported;
        #endregion

        #region " Properties.. "
        public bool IsImageFilesMasterMenuAllowed
        {
            set
            {
                // Equal values return before storing or notifying; because the fields start false,
                // every flag the constructor computes as false ends here and fires nothing.
                if (_IsImageFilesMasterMenuAllowed == value)
                {
                    return;
                }

                _IsImageFilesMasterMenuAllowed = value;
                // The string passed must match the property name exactly, since it is the only
                // thing tying the notification to this property; renaming the property without
                // updating the string leaves listeners that go by name unaware of changes.
                FirePropertyChanged("IsImageFilesMasterMenuAllowed");
            }
            get { return _IsImageFilesMasterMenuAllowed; }
        }

        /// <summary>
        /// Sub menu flag, set independently of the master menu flag above, so the constructor can
        /// turn one on without the other.
        /// </summary>
        public bool IsImageFilesSubMenuAllowed
        {
            set
            {
                if (_IsImageFilesSubMenuAllowed == value)
                {
                    return;
                }

                _IsImageFilesSubMenuAllowed = value;
                FirePropertyChanged("IsImageFilesSubMenuAllowed");
            }
            get { return _IsImageFilesSubMenuAllowed; }
        }

        public bool IsDocumentFilesMasterMenuAllowed
        {
            set
            {
                if (_IsDocumentFilesMasterMenuAllowed == value)
                {
                    return;
                }

                _IsDocumentFilesMasterMenuAllowed = value;
                FirePropertyChanged("IsDocumentFilesMasterMenuAllowed");
            }
            get { return _IsDocumentFilesMasterMenuAllowed; }
        }

        public bool IsDocumentFilesSubMenuAllowed
        {
            set
            {
                if (_IsDocumentFilesSubMenuAllowed == value)
                {
                    return;
                }

                _IsDocumentFilesSubMenuAllowed = value;
                FirePropertyChanged("IsDocumentFilesSubMenuAllowed");
            }
            get { return _IsDocumentFilesSubMenuAllowed; }
        }

        public bool IsVBAPasswordRemoverMasterMenuAllowed
        {
            set
            {
                if (_IsVBAPasswordRemoverMasterMenuAllowed == value)
                {
                    return;
                }

                _IsVBAPasswordRemoverMasterMenuAllowed = value;
                FirePropertyChanged("IsVBAPasswordRemoverMasterMenuAllowed");
            }
            get { return _IsVBAPasswordRemoverMasterMenuAllowed; }
        }

        public bool IsVBAPasswordRemoverSubMenuAllowed
        {
            set
            {
                if (_IsVBAPasswordRemoverSubMenuAllowed == value)
                {
                    return;
                }

                _IsVBAPasswordRemoverSubMenuAllowed = value;
                FirePropertyChanged("IsVBAPasswordRemoverSubMenuAllowed");
            }
            get { return _IsVBAPasswordRemoverSubMenuAllowed; }
        }

        public bool IsBKFRepairMasterMenuAllowed
        {
            set
            {
                if (_IsBKFRepairMasterMenuAllowed == value)
                {
                    return;
                }

                _IsBKFRepairMasterMenuAllowed = value;
                FirePropertyChanged("IsBKFRepairMasterMenuAllowed");
            }
            get { return _IsBKFRepairMasterMenuAllowed; }
        }

        public bool IsBKFRepairSubMenuAllowed
        {
            set
            {
                if (_IsBKFRepairSubMenuAllowed == value)
                {
                    return;
                }

                _IsBKFRepairSubMenuAllowed = value;
                FirePropertyChanged("IsBKFRepairSubMenuAllowed");
            }
            get { return _IsBKFRepairSubMenuAllowed; }
        }

        public bool IsCSVToVCardMasterMenuAllowed
        {
            set
            {
                if (_IsCSVToVCardMasterMenuAllowed == value)
                {
                    return;
                }

                _IsCSVToVCardMasterMenuAllowed = value;
                FirePropertyChanged("IsCSVToVCardMasterMenuAllowed");
            }
            get { return _IsCSVToVCardMasterMenuAllowed; }
        }

        public bool IsCSVToVCardSubMenuAllowed
        {
            set
            {
                if (_IsCSVToVCardSubMenuAllowed == value)
                {
                    return;
                }

                _IsCSVToVCardSubMenuAllowed = value;
                FirePropertyChanged("IsCSVToVCardSubMenuAllowed");
            }
            get { return _IsCSVToVCardSubMenuAllowed; }
        }

        public bool IsMetaRaserMasterMenuAllowed
        {
            set
            {
                if (_IsMetaRaserMasterMenuAllowed == value)
                {
                    return;
                }

                _IsMetaRaserMasterMenuAllowed = value;
                FirePropertyChanged("IsMetaRaserMasterMenuAllowed");
            }
            get { return _IsMetaRaserMasterMenuAllowed; }
        }

        /// <summary>
        /// Loading-type flags are decided apart from menu flags; XLReporter, for example, gets
        /// loading flags while appearing in no master menu list.
        /// </summary>
        public bool IsLoadingTypeBKF
        {
            set
            {
                if (_IsLoadingTypeBKF == value)
                {
                    return;
                }

                _IsLoadingTypeBKF = value;
                FirePropertyChanged("IsLoadingTypeBKF");
            }
            get { return _IsLoadingTypeBKF; }
        }

        public bool IsLoadingTypeCSV
        {
            set
            {
                if (_IsLoadingTypeCSV == value)
                {
                    return;
                }

                _IsLoadingTypeCSV = value;
                FirePropertyChanged("IsLoadingTypeCSV");
            }
            get { return _IsLoadingTypeCSV; }
        }

        public bool IsLoadingTypeExcel
        {
            set
            {
                if (_IsLoadingTypeExcel == value)
                {
                    return;
                }

                _IsLoadingTypeExcel = value;
                FirePropertyChanged("IsLoadingTypeExcel");
            }
            get { return _IsLoadingTypeExcel; }
        }

        /// <summary>
        /// The property name and the string handed to FirePropertyChanged share the same spelling,
        /// so bindings and listeners must use it exactly as written here.
        /// </summary>
        public bool IsAllFileFolderSupprotedManuAllowed
        {
            set
            {
                if (_IsAllFileFolderSupprotedManuAllowed == value)
                {
                    return;
                }

                _IsAllFileFolderSupprotedManuAllowed = value;
                FirePropertyChanged("IsAllFileFolderSupprotedManuAllowed");
            }
            get { return _IsAllFileFolderSupprotedManuAllowed; }
        }

        public bool IsVCardDuplicateRemoverMenuAllowed
        {
            set
            {
                if (_IsVCardDuplicateRemoverMenuAllowed == value)
                {
                    return;
                }

                _IsVCardDuplicateRemoverMenuAllowed = value;
                FirePropertyChanged("IsVCardDuplicateRemoverMenuAllowed");
            }
            get { return _IsVCardDuplicateRemoverMenuAllowed; }
        }

        public bool IsEmail2SQL
        {
            set
            {
                if (_IsEmail2SQL == value)
                {
                    return;
                }

                _IsEmail2SQL = value;
                FirePropertyChanged("IsEmail2SQL");
            }
            get { return _IsEmail2SQL; }
        }

        public bool IsOnlineMailMenuSupported
        {
            set
            {
                if (_IsOnlineMailMenuSupported == value)
                {
                    return;
                }

                _IsOnlineMailMenuSupported = value;
                FirePropertyChanged("IsOnlineMailMenuSupported");
            }
            get { return _IsOnlineMailMenuSupported; }
        }

        public bool IsPSTReporter
        {
            set
            {
                if (_IsPSTReporter == value)
                {
                    return;
                }

                _IsPSTReporter = value;
                FirePropertyChanged("IsPSTReporter");
            }
            get { return _IsPSTReporter; }
        }

        public bool IsLoadingEnex
        {
            set
            {
                if (_IsLoadingEnex == value)
                {
                    return;
                }

                _IsLoadingEnex= value;
                FirePropertyChanged("IsLoadingEnex");
            }
            get { return _IsLoadingEnex; }
        }

        public bool IsDocumentsAllowed
        {
            set
            {
                if (_IsDocumentsAllowed == value)
                {
                    return;
                }

                _IsDocumentsAllowed = value;
                FirePropertyChanged("IsDocumentsAllowed");
            }
            get { return _IsDocumentsAllowed; }
        }

        public bool IsDocumentCompressorSupported
        {
            set
            {
                if (_IsDocumentCompressorSupported == value)
                {
                    return;
                }

                _IsDocumentCompressorSupported = value;
                FirePropertyChanged("IsDocumentCompressorSupported");
            }
            get { return _IsDocumentCompressorSupported; }
        }

        #endregion

        /// <summary>
        /// The page that sells a license; it is a setting of the program.
        /// </summary>
        public static string PurchaseURL => FileConverter.Properties.Settings.Default.PurchaseURL;

        #region " Constructor.. "
        /// <summary>
        /// Each flag is one comparison of the edition against a fixed list, and no assignment reads
        /// another flag, so their order does not matter. Traced for ALL_PRODUCT, every flag comes
        /// out true except IsDocumentsAllowed and IsDocumentCompressorSupported, whose lists do not
        /// include it; an edition value that appears in none of the lists leaves every flag false.
        /// </summary>
        public EditionInfo(EnumProduct enProductEdition) //By default all Attributes are set as False
        {
            // Only three editions get the image-files master menu, while the sub menu list below
            // has nine, so master and sub menu states must be read separately.
            IsImageFilesMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.BKF ||
                   enProductEdition == EnumProduct.RECOVER;

            // Master menu and sub menu are decided separately. PDFMerger, for example, gets this
            // image-file sub menu while its master menu above stays off.
            IsImageFilesSubMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.PDFMerger ||
                   enProductEdition == EnumProduct.BKF ||
                   enProductEdition == EnumProduct.WEB_REPORTER ||
                   enProductEdition == EnumProduct.PDFReporter ||
                   enProductEdition == EnumProduct.RECOVER ||
                   enProductEdition == EnumProduct.XLReporter ||
                   enProductEdition == EnumProduct.PSTScanner ||
                   enProductEdition == EnumProduct.EmailCollector;


            // PdfDirectConv and HTML get both document-file menus; WEB_REPORTER, PDFReporter,
            // PSTScanner and EmailCollector appear only in the sub menu list that follows.
            IsDocumentFilesMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.HTML ||
                   enProductEdition == EnumProduct.RECOVER ||
                   enProductEdition == EnumProduct.PdfDirectConv;


            IsDocumentFilesSubMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.WEB_REPORTER ||
                   enProductEdition == EnumProduct.PDFReporter ||
                   enProductEdition == EnumProduct.RECOVER ||
                   enProductEdition == EnumProduct.PdfDirectConv ||
                   enProductEdition == EnumProduct.HTML ||
                   enProductEdition == EnumProduct.PSTScanner ||
                   enProductEdition == EnumProduct.EmailCollector;


            // RECOVER reaches the VBA password remover master menu but, unlike VBAPasswordRemover
            // itself, is left out of the sub menu assignment next.
            IsVBAPasswordRemoverMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.RECOVER ||
                   enProductEdition == EnumProduct.VBAPasswordRemover;


            IsVBAPasswordRemoverSubMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.VBAPasswordRemover;


            // The same split applies here: BKF and RECOVER get the BKF repair master menu only,
            // while BKFRepair and ALL_PRODUCT also get the sub menu.
            IsBKFRepairMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.BKF ||
                   enProductEdition == EnumProduct.RECOVER ||
                   enProductEdition == EnumProduct.BKFRepair;


            IsBKFRepairSubMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                enProductEdition == EnumProduct.BKFRepair;


            // Same master and sub pattern as the VBA flags: RECOVER gets the master menu only,
            // while CSVToVCard and ALL_PRODUCT get both.
            IsCSVToVCardMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                         enProductEdition == EnumProduct.RECOVER ||
                            enProductEdition == EnumProduct.CSVToVCard;


            IsCSVToVCardSubMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                         enProductEdition == EnumProduct.CSVToVCard;

            // MetaRaser has only a master menu flag; this class has no sub menu property for it.
            IsMetaRaserMasterMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                         enProductEdition == EnumProduct.RECOVER ||
                            enProductEdition == EnumProduct.MetaRaser;


            // Worked case: XLReporter appears in the BKF, CSV and Excel loading lists, so all
            // three loading flags become true, whereas RECOVER gets BKF and CSV loading but not
            // Excel.
            IsLoadingTypeBKF = enProductEdition == EnumProduct.ALL_PRODUCT ||
                               enProductEdition == EnumProduct.BKF ||
                               enProductEdition == EnumProduct.XLReporter ||
                               enProductEdition == EnumProduct.RECOVER;


            IsLoadingTypeCSV = enProductEdition == EnumProduct.ALL_PRODUCT ||
                               enProductEdition == EnumProduct.RECOVER ||
                               enProductEdition == EnumProduct.XLReporter;


            // Excel loading has the shortest loading list, only ALL_PRODUCT and XLReporter.
            IsLoadingTypeExcel = enProductEdition == EnumProduct.ALL_PRODUCT ||
                                 enProductEdition == EnumProduct.XLReporter;


            // Only ALL_PRODUCT and RECOVER get the all-files-and-folders menu flag.
            IsAllFileFolderSupprotedManuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                                 enProductEdition == EnumProduct.RECOVER;


            IsVCardDuplicateRemoverMenuAllowed = enProductEdition == EnumProduct.ALL_PRODUCT ||
                                                 enProductEdition == EnumProduct.RECOVER ||
                                                 enProductEdition == EnumProduct.VCardDuplicateRemover;


            // Tied to ALL_PRODUCT alone; no other edition value enables it.
            IsEmail2SQL = enProductEdition == EnumProduct.ALL_PRODUCT;

            // Besides ALL_PRODUCT and RECOVER, only EmailCollector enables the online mail menu.
            IsOnlineMailMenuSupported = enProductEdition == EnumProduct.ALL_PRODUCT ||
                                        enProductEdition == EnumProduct.RECOVER ||
                                        enProductEdition == EnumProduct.EmailCollector;

            // The PST reporter flag follows PSTScanner; that edition also gets the image and
            // document sub menus above.
            IsPSTReporter = enProductEdition == EnumProduct.ALL_PRODUCT ||
                            enProductEdition == EnumProduct.PSTScanner;

            // Enex loading is on for EnexReporter and ALL_PRODUCT only, so RECOVER, which gets BKF
            // and CSV loading, does not get this type.
            IsLoadingEnex = enProductEdition == EnumProduct.ALL_PRODUCT ||
                            enProductEdition == EnumProduct.EnexReporter;

            // FREE enables only this flag, and ALL_PRODUCT leaves it off. A FREE edition therefore
            // has every other flag false.
            IsDocumentsAllowed = enProductEdition == EnumProduct.FREE;

            // PdfDirectConv is the only edition with this flag, and ALL_PRODUCT lacks it, so
            // ALL_PRODUCT is not a superset of every edition; traced, PdfDirectConv ends with the
            // two document-file menus and this flag true and every other flag false.
            IsDocumentCompressorSupported = enProductEdition == EnumProduct.PdfDirectConv;

        }
        #endregion
    }
}
