/*
 * Holds the state of an export workspace and runs its flow. The user picks a folder or files, by
 * dialog or from the recent list. The load clears the old state through StartProcess, records the
 * pick through ExportDefaults, builds a DirectoryItem tree filtered by CurrentLoadType's
 * extensions, and resets ExportInfo. Selecting then loads the first checked top-level node into
 * the document viewer, which becomes CurrentVM. An export swaps CurrentVM to the conversion view
 * model, which calls OnExportCompleted to bring the preview back. CurrentLoadType must be set
 * before any load, because the recent list, the scan and ExportInfo.Reset all read it. Many flags
 * depend only on the product that CurrentProductProvider reports.
 */
#region Using Directories

using System;
using System.Collections.Generic;

using System.ComponentModel;

using FileConverter.Model;
using _4n6UI.MVVM;
using FileConverter.Enums;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows;
using System.Threading;
using FileConverter.Factory;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Reflection;
using Microsoft.Win32;
using System.Linq;
using _4n6;
using _4n6.Models;
using FileConverter.Properties;

#endregion

namespace Export
{
    /// <summary>
    /// Each stateful setter returns early when the value is unchanged, so a repeated assignment
    /// raises nothing. Otherwise it calls NotifyPropertyChanged with its own name and with the
    /// names of the properties that read it, so bindings re-read them.
    /// </summary>
    public sealed class ExportWorkspaceViewModel : ViewModelBase
    {
        #region Local Variables

        private bool _isCompactViewSupported;
        private Action _actionOpenRegisterWindow;
        private Action _actionOpenNewRegisterWindow;
        private Action _actionOpenAboutWindow;
        private Action<bool, string> _actionOpoenMailIDWindow;
        private Action _actionManageMailIDWindow;
        private bool _isTreeviewGridEnabled = true;
        /// <summary>
        /// Both folder fields are filled by the load methods with the same top-level nodes.
        /// AllFolders is a separate List built from Folders, so replacing one collection does not
        /// replace the other.
        /// </summary>
        private List<DirectoryItem> _allFolders;
        private ObservableCollection<DirectoryItem> _folders;
        private bool _isFolderLoaded;
        private DirectoryItem _selectedFolder;
        /// <summary>
        /// Starts as a new ExportInfo. Loads call Reset on this object instead of replacing it.
        /// </summary>
        private ExportInfo _exportInfo = new ExportInfo();
        private bool _isExportInitialized;
        private bool _isExportProcessing;
        /// <summary>
        /// Tri-state. OnExportCompleted sets it back to null, and otherwise it holds whatever true
        /// or false was assigned through IsExportPaused.
        /// </summary>
        private bool? _isExportPaused;
        private string _isExportOrActions;
        private bool _isAnyFileExported;
        private Action _closeAction;
        private EditionInfo _productInfo;
        private bool _isPopupOpen;
        /// <summary>
        /// Compares the string "False" with itself, so the field starts as true.
        /// </summary>
        private bool _isViewLoaded = Boolean.FalseString.Equals(bool.FalseString);
        private Action _folderCheckChangedAction;
        /// <summary>
        /// Backs IsCSVAdvanceMerge. StartProcess resets it to null on every load and on every
        /// clear.
        /// </summary>
        private bool? _isAdvanceMerge;
        private bool _isProcessing;
        private bool _isSelectedFolderLoaded = Boolean.FalseString.Equals(bool.FalseString);
        /// <summary>
        /// Null until ResetCancellation creates it. CancelLoading cancels whichever source is
        /// current, and a cancelled source stays cancelled until ResetCancellation replaces it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;
        private string _ownerMailID;
        /// <summary>
        /// Starts true. Within this class only ClearStartupFlag writes it, and only from true to
        /// false.
        /// </summary>
        public bool isStartupPending = true;
        private bool _isMailServerRecords;
        /// <summary>
        /// Public field written by ExportCommand_Execute with the type of the last export started.
        /// Writing it raises no notification.
        /// </summary>
        public EnumExportType selectedExportType;
        private bool _isSearchOptionVisible;
        private ViewVMBase<DocumentViewModel> _documentViewerVM;
        private ViewVMBase<ConversionViewModel> _exportDocumentCompressorVM;
        /// <summary>
        /// Holds the view model being shown. That is DocumentViewerVM after a preview load,
        /// ExportDocumentCompressorVM once an export starts, and null after ClearCurrentView.
        /// </summary>
        private object _currentVM;
        private bool _isMailSearchInProcess;
        private List<RecentItem> _recentItems;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs when the static Instance is initialized, so CurrentProductProvider.GetProduct must
        /// already answer on the class's first use.
        /// </summary>
        public ExportWorkspaceViewModel()
        {
            // Decided once here from the current product. Only the private IsMailServerRecords
            // setter can change it later.
            _isMailServerRecords = CurrentProductProvider.GetProduct().In(EnumProduct.ReadNotepad2Text, EnumProduct.RTFConvert, EnumProduct.OCRWord, EnumProduct.OCRWordForMac, EnumProduct.ReadDXFFile, EnumProduct.ReadDICOMFile);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The one workspace of the program: the main window shows it and the export view models
        /// report their state to it.
        /// </summary>
        public static ExportWorkspaceViewModel Instance { get; } = new ExportWorkspaceViewModel();

        public WorkspaceExplorer Explorer { get; } = new WorkspaceExplorer();

        /// <summary>
        /// Set once a load has scanned the source tree; an export start clears it.
        /// </summary>
        public bool IsSceanningCompleted { get; set; }

        /// <summary>
        /// Product-gated flags like this one call CurrentProductProvider.GetProduct on every read
        /// and have no setter. No code here raises their names, so they are only re-read when a
        /// binding re-reads them for another reason.
        /// </summary>
        public bool IsMailAccess
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertEmailToPST, EnumProduct.ReadEmailFile, EnumProduct.ReadMBOXFile, EnumProduct.ReadOSTFile, EnumProduct.ReadPSTFile);
            }
        }

        public bool IsConfigureMail
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.SplitMixedFiles, EnumProduct.EmailToSearchablePDF, EnumProduct.SearchInEmailFiles);
            }
        }

        public bool IsFolder
        {
            get
            {
                DirectoryItem itm = SelectedFolder;
                // With no selection this is true, because the string "False" equals itself.
                // Otherwise only a node whose FolderType is Folder counts, so a node of any other
                // folder type gives false.
                return itm == null ? Boolean.FalseString.Equals(bool.FalseString) : itm.FolderType == EnumFolderType.Folder;
            }
        }

        public bool IsCompactViewSupported
        {
            get { return _isCompactViewSupported; }
            set
            {
                if (_isCompactViewSupported == value)
                    return;

                _isCompactViewSupported = value;
                NotifyPropertyChanged("IsCompactViewSupported");
            }
        }

        public Action ActionOpenRegisterWindow
        {
            get { return _actionOpenRegisterWindow; }
            set
            {
                // Delegates are compared by reference, so a freshly created delegate for the same
                // method still counts as a change and raises the notifications.
                if (ReferenceEquals(_actionOpenRegisterWindow, value))
                    return;

                _actionOpenRegisterWindow = value;
                NotifyPropertyChanged("ActionOpenRegisterWindow");

                NotifyPropertyChanged("ProductName");
            }
        }

        public Action ActionOpenNewRegisterWindow
        {
            get { return _actionOpenNewRegisterWindow; }
            set
            {
                if (ReferenceEquals(_actionOpenNewRegisterWindow, value))
                    return;

                _actionOpenNewRegisterWindow = value;
                NotifyPropertyChanged("ActionOpenNewRegisterWindow");
            }
        }

        public Action ActionOpenAboutWindow
        {
            get { return _actionOpenAboutWindow; }
            set
            {
                if (ReferenceEquals(_actionOpenAboutWindow, value))
                    return;

                _actionOpenAboutWindow = value;
                NotifyPropertyChanged("ActionOpenAboutWindow");

                NotifyPropertyChanged("ProductName");
            }
        }

        public Action<bool, string> ActionOpoenMailIDWindow
        {
            get { return _actionOpoenMailIDWindow; }
            set
            {
                if (ReferenceEquals(ActionOpoenMailIDWindow, value))
                    return;

                _actionOpoenMailIDWindow = value;
                NotifyPropertyChanged("ActionOpoenMailIDWindow");
            }
        }

        public Action ActionManageMailIDWindow
        {
            get { return _actionManageMailIDWindow; }
            set
            {
                if (ReferenceEquals(_actionManageMailIDWindow, value))
                    return;

                _actionManageMailIDWindow = value;
                NotifyPropertyChanged("ActionManageMailIDWindow");
            }
        }

        public bool IsTreeviewGridEnabled
        {
            get { return _isTreeviewGridEnabled; }
            set
            {
                if (_isTreeviewGridEnabled == value)
                    return;

                _isTreeviewGridEnabled = value;
                NotifyPropertyChanged("IsTreeviewGridEnabled");
            }
        }

        /// <summary>
        /// IsAdvanceSearchSupported, IsShowAdvanceSearch and IsSearchOptionSupported test the same
        /// two products, so the three always agree.
        /// </summary>
        public bool IsAdvanceSearchSupported
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertPDFPortfolioFolder, EnumProduct.CreateSingleFromFolder);
            }
        }

        public bool IsShowAdvanceSearch
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertPDFPortfolioFolder, EnumProduct.CreateSingleFromFolder);
            }
        }

        public List<DirectoryItem> AllFolders
        {
            get { return _allFolders; }
            set
            {
                if (ReferenceEquals(_allFolders, value))
                    return;

                // Raises every name that depends on the folder list. StartProcess sets it to null
                // before each new tree is built.
                _allFolders = value;
                NotifyPropertyChanged("AllFolders");
                NotifyPropertyChanged("Folders");
                NotifyPropertyChanged("FolderCount");
                NotifyPropertyChanged("TreeViewCollection");
                NotifyPropertyChanged("IsShowCompactView");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("BindableFolders");
            }
        }

        public ObservableCollection<DirectoryItem> Folders
        {
            get { return _folders; }
            set
            {
                if (ReferenceEquals(Folders, value))
                    return;

                // The loaders assign Folders first and AllFolders right after, so the names shared
                // by both setters are raised twice per load.
                _folders = value;
                NotifyPropertyChanged("Folders");
                NotifyPropertyChanged("FolderCount");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("BindableFolders");
            }
        }

        public bool IsFolderLoaded
        {
            get { return _isFolderLoaded; }
            set
            {
                if (_isFolderLoaded == value)
                    return;

                _isFolderLoaded = value;
                NotifyPropertyChanged("IsFolderLoaded");
            }
        }

        public DirectoryItem SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                // Within this class, LoadSelectedFolder assigns the first checked top-level node
                // here and StartProcess assigns null.
                if (ReferenceEquals(_selectedFolder, value))
                    return;

                _selectedFolder = value;
                NotifyPropertyChanged("SelectedFolder");
                // IsFolder and IsDataAvailable read SelectedFolder, which is why they are raised
                // here.
                NotifyPropertyChanged("IsFolder");
                NotifyPropertyChanged("IsShowCompactView");
                NotifyPropertyChanged("AllFolders");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("FileOrFolder");
                NotifyPropertyChanged("IsDroopDownPopupButtonSupported");
            }
        }

        public string FileOrFolder
        {
            get
            {
                // Every product outside these four gets "Files". These four get an empty string.
                if (!CurrentProductProvider.GetProduct().In(EnumProduct.ConvertToTIFF_Separate, EnumProduct.ArrangeFilesSeparately, EnumProduct.ArrangeFilesSeparately_Mac, EnumProduct.ArrangeFilesSeparately_Linux))
                {
                    return "Files";
                }

                return "";
            }
        }

        public ExportInfo ExportInfo
        {
            get { return _exportInfo; }
            set
            {
                if (ReferenceEquals(_exportInfo, value))
                    return;

                // The load methods call ExportInfo.Reset on the existing object and never use this
                // setter, so loading raises no ExportInfo notification.
                _exportInfo = value;
                NotifyPropertyChanged("ExportInfo");
                NotifyPropertyChanged("IsShowCompactView");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("DocumentViewerVM");
            }
        }

        public bool IsExportInitialized
        {
            get { return _isExportInitialized; }
            set
            {
                if (_isExportInitialized == value)
                    return;

                _isExportInitialized = value;
                NotifyPropertyChanged("IsExportInitialized");
                NotifyPropertyChanged("IsShowCompactView");
                NotifyPropertyChanged("ExportDocumentCompressorVM");
            }
        }

        public bool IsExportProcessing
        {
            get { return _isExportProcessing; }
            set
            {
                if (_isExportProcessing == value)
                    return;

                _isExportProcessing = value;
                NotifyPropertyChanged("IsExportProcessing");
            }
        }

        public bool? IsExportPaused
        {
            get { return _isExportPaused; }
            set
            {
                // Nullable.Equals treats null as equal to null and unequal to true or false.
                // Moving to or from null therefore raises the notification.
                if (Nullable.Equals(_isExportPaused, value))
                    return;

                _isExportPaused = value;
                NotifyPropertyChanged("IsExportPaused");
            }
        }

        public string IsExportOrActions
        {
            get { return _isExportOrActions; }
            set
            {
                // Ordinal comparison, under which null and an empty string count as different
                // values.
                if (String.Equals(_isExportOrActions, value))
                    return;

                _isExportOrActions = value;
                NotifyPropertyChanged("IsExportOrActions");
            }
        }

        public bool IsAnyFileExported
        {
            get { return _isAnyFileExported; }
            set
            {
                if (_isAnyFileExported == value)
                    return;

                _isAnyFileExported = value;
                NotifyPropertyChanged("IsAnyFileExported");
            }
        }

        public Action CloseAction
        {
            get { return _closeAction; }
            set
            {
                if (ReferenceEquals(_closeAction, value))
                    return;

                _closeAction = value;
                NotifyPropertyChanged("CloseAction");
            }
        }

        public EditionInfo ProductInfo
        {
            get { return _productInfo; }
            set
            {
                if (ReferenceEquals(_productInfo, value))
                    return;

                _productInfo = value;
                NotifyPropertyChanged("ProductInfo");
            }
        }

        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
            set
            {
                if (_isPopupOpen == value)
                    return;

                _isPopupOpen = value;
                NotifyPropertyChanged("IsPopupOpen");
            }
        }

        public bool IsDataAvailable
        {
            get
            {
                DirectoryItem itm = SelectedFolder;
                // No selection gives false, because the string "False" is compared with "True".
                // Otherwise a node with TotalCount 0 gives false and one with TotalCount 5 gives
                // true.
                return itm == null ? Boolean.FalseString.Equals(bool.TrueString) : itm.TotalCount > 0;
            }
        }

        public bool IsViewLoaded
        {
            get { return _isViewLoaded; }
            set
            {
                if (_isViewLoaded == value)
                    return;

                _isViewLoaded = value;
                NotifyPropertyChanged("IsViewLoaded");
            }
        }

        public Action FolderCheckChangedAction
        {
            get { return _folderCheckChangedAction; }
            set
            {
                if (ReferenceEquals(_folderCheckChangedAction, value))
                    return;

                _folderCheckChangedAction = value;
                NotifyPropertyChanged("FolderCheckChangedAction");
            }
        }

        public bool? IsCSVAdvanceMerge
        {
            get { return _isAdvanceMerge; }
            set
            {
                if (Nullable.Equals(_isAdvanceMerge, value))
                    return;

                _isAdvanceMerge = value;
                NotifyPropertyChanged("IsCSVAdvanceMerge");
            }
        }

        public bool IsDroopDownPopupButtonSupported
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.CreateSingleFromFolder, EnumProduct.CreateMultipleOfSelectedDocuments, EnumProduct.CreateMultipleOfSelectedDocumentsAndSubFolder);
            }
        }

        public bool IsCancelButtonSupported
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertToHTML, EnumProduct.ConvertToPDFA, EnumProduct.ReadEmailFile, EnumProduct.ReadPSTFile, EnumProduct.ReadOSTFile, EnumProduct.ReadMBOXFile);
            }
        }

        public bool IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                if (_isProcessing == value)
                    return;

                _isProcessing = value;
                // IsProcessing and IsMailSearchInProcess each raise the other's name, so a binding
                // on either refreshes when the other changes.
                NotifyPropertyChanged("IsProcessing");
                NotifyPropertyChanged("IsMailSearchInProcess");
            }
        }

        /// <summary>
        /// Starts true from its field initializer. LoadSelectedFolder sets it false at its start
        /// and back to true in its finally block.
        /// </summary>
        public bool IsSelectedFolderLoaded
        {
            get { return _isSelectedFolderLoaded; }
            set
            {
                if (_isSelectedFolderLoaded == value)
                    return;

                _isSelectedFolderLoaded = value;
                NotifyPropertyChanged("IsSelectedFolderLoaded");
            }
        }

        public string OwnerMailID
        {
            get { return _ownerMailID; }
            set
            {
                if (String.Equals(_ownerMailID, value))
                    return;

                _ownerMailID = value;
                NotifyPropertyChanged("OwnerMailID");
            }
        }

        /// <summary>
        /// Private, so only this class can change the flag after the constructor sets it.
        /// </summary>
        private bool IsMailServerRecords
        {
            get { return _isMailServerRecords; }
            set
            {
                if (_isMailServerRecords == value)
                    return;

                _isMailServerRecords = value;
                NotifyPropertyChanged("IsMailServerRecords");
            }
        }

        public bool IsShowStartupImage
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertPDFPortfolioFolder, EnumProduct.CreateSingleFromFolder, EnumProduct.ConvertToTIFF_Separate, EnumProduct.ArrangeFilesSeparately, EnumProduct.ArrangeFilesSeparately_Mac, EnumProduct.ArrangeFilesSeparately_Linux);
            }
        }

        public bool IsSearchOptionSupported
        {
            get
            {
                return CurrentProductProvider.GetProduct().In(EnumProduct.ConvertPDFPortfolioFolder, EnumProduct.CreateSingleFromFolder);
            }
        }

        public bool IsSearchOptionVisible
        {
            get
            {
                return _isSearchOptionVisible;
            }

            set
            {
                if (_isSearchOptionVisible == value)
                    return;

                _isSearchOptionVisible = value;
                NotifyPropertyChanged("IsSearchOptionVisible");
                NotifyPropertyChanged("ArrowDirection");
            }
        }

        public bool IsCompactView
        {
            get
            {
                // Stored in the application Settings object, not in a field. The setter assigns
                // Settings.Default.IsCompactView but does not call Save.
                return Settings.Default.IsCompactView;
            }

            set
            {
                if (IsCompactView == value)
                    return;

                // Changing the mode does not recompute IsActionPreview on the nodes.
                // CompactViewCommand runs PopulateActionVisiblity for that.
                Settings.Default.IsCompactView = value;
                NotifyPropertyChanged("Folders");
                NotifyPropertyChanged("FolderCount");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("IsShowCompactView");
                NotifyPropertyChanged("TreeViewCollection");
            }
        }

        public ViewVMBase<DocumentViewModel> DocumentViewerVM
        {
            get { return _documentViewerVM; }
            set
            {
                // CreateDocumentViewer assigns this on every LoadSelectedFolder call that gets
                // past the export check. When GetInstance returns the same wrapper, the setter
                // returns early and raises nothing.
                if (ReferenceEquals(DocumentViewerVM, value))
                    return;

                _documentViewerVM = value;
                NotifyPropertyChanged("Folders");
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("DocumentViewerVM");
            }
        }

        public ViewVMBase<ConversionViewModel> ExportDocumentCompressorVM
        {
            get { return _exportDocumentCompressorVM; }
            set
            {
                // Assigned by CreateExportViewer on each export. Returning the same wrapper from
                // GetInstance raises nothing.
                if (ReferenceEquals(_exportDocumentCompressorVM, value))
                    return;

                _exportDocumentCompressorVM = value;
                NotifyPropertyChanged("IsDataAvailable");
                NotifyPropertyChanged("ExportDocumentCompressorVM");
            }
        }

        /// <summary>
        /// Typed as object because it holds either of the two panel wrappers, or null.
        /// </summary>
        public object CurrentVM
        {
            get { return _currentVM; }
            set
            {
                if (ReferenceEquals(_currentVM, value))
                    return;

                _currentVM = value;
                NotifyPropertyChanged("CurrentVM");
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Every command getter here builds a new RelayCommand on each read. The command forwards
        /// to a handler in the button-action region.
        /// </summary>
        public RelayCommand SelectFolderCommand
        {
            get
            {
                return new RelayCommand(SelectFolderCommand_Execute);
            }
        }

        public RelayCommand<EnumLoadType> ChooseFolderCommand
        {
            get
            {
                return new RelayCommand<EnumLoadType>(ChooseFolderCommand_Execute);
            }
        }

        public RelayCommand<EnumLoadType> ChooseFileCommand
        {
            get
            {
                return new RelayCommand<EnumLoadType>(ChooseFileCommand_Execute);
            }
        }

        public RelayCommand ClearFilesFoldersCommand
        {
            get
            {
                return new RelayCommand(ClearFilesFoldersCommand_Execute);
            }
        }

        public RelayCommand<EnumExportType> ExportCommand
        {
            get
            {
                return new RelayCommand<EnumExportType>(ExportCommand_Execute);
            }
        }

        public RelayCommand AboutCommand
        {
            get
            {
                return new RelayCommand(AboutCommand_Execute);
            }
        }

        public RelayCommand RegisterCommand
        {
            get
            {
                return new RelayCommand(RegisterCommand_Execute);
            }
        }

        public RelayCommand BuyNowCommand
        {
            get
            {
                // The purchase address is handed to Process.Start, so the shell picks the program
                // that opens it.
                return new RelayCommand(() => Process.Start(EditionInfo.PurchaseURL));
            }
        }

        public RelayCommand OpenFolderCommand
        {
            get
            {
                return new RelayCommand(OpenFolderCommand_Execute);
            }
        }

        public RelayCommand CompactViewCommand
        {
            get
            {
                return new RelayCommand(CompactViewCommand_Execute);
            }
        }

        public RelayCommand FolderCheckChangedCommand
        {
            get
            {
                return new RelayCommand(FolderCheckChangedCommand_Execute);
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return new RelayCommand(CancelCommand_Execute);
            }
        }

        public RelayCommand OpenSearchOptionCommand
        {
            get
            {
                return new RelayCommand(OpenSearchOptionCommand_Execute);
            }
        }

        public RelayCommand ClearFilterResultCommand
        {
            get
            {
                return new RelayCommand(ClearFilterResultCommand_Execute);
            }
        }

        public bool IsMailSearchInProcess
        {
            get
            {
                return _isMailSearchInProcess;
            }

            set
            {
                if (_isMailSearchInProcess == value)
                    return;

                _isMailSearchInProcess = value;
                NotifyPropertyChanged("IsProcessing");
                NotifyPropertyChanged("IsMailSearchInProcess");
            }
        }

        #endregion

        #region Private Methods

        #region Common Methods

        private void CancelLoading()
        {
            try
            {
                // The field is read into a local so that the null test and the Cancel call use the
                // same source.
                CancellationTokenSource cts = _cancellationTokenSource;
                if (cts != null)
                {
                    cts.Cancel();
                }

                // Cleared even when no source exists yet, so Cancel always ends a mail search as
                // far as the flags are concerned.
                IsMailSearchInProcess = false;
            }
            catch (Exception exp)
            {
                // Exceptions from Cancel, such as one thrown for an already disposed source, are
                // shown to the user and not rethrown.
                MessageHelper.ShowError(exp, exp.Message);
            }
        } // CancelLoading

        public void RefreshView()
        {
        }

        private void ClearStartupFlag()
        {
            try
            {
                // One-way: true becomes false, and a false value is left alone.
                if (isStartupPending)
                {
                    isStartupPending = false;
                }
            }
            catch (Exception exp)
            {
                MessageHelper.ShowError(exp, exp.Message);
            }
        } // ClearStartupFlag

        private void SelectFolder()
        {
            try
            {
                // Selection changes are ignored while a load or mail search runs.
                // UIHelper.RefreshCommands still runs in finally on that early return.
                if (IsProcessing || IsMailSearchInProcess)
                {
                    return;
                }

                // LoadSelectedFolder has no catch of its own, so its exceptions end up in the
                // handler below.
                LoadSelectedFolder();
            }
            catch (Exception exp)
            {
                MessageHelper.ShowError(exp, "Problem occurred in SelectFolder: " + exp.Message);
            }
            finally
            {
                UIHelper.RefreshCommands();
            }
        } // SelectFolder

        private void LoadSelectedFolder()
        {
            // Without a catch, exceptions pass to the caller. The finally block re-enables the
            // tree and marks the load done on every exit, including each early return below.
            try
            {
                // Both flags drop before the export check, so the tree stays disabled only for the
                // length of this call.
                IsSelectedFolderLoaded = false;
                IsTreeviewGridEnabled = false;

                // While an export runs, nothing changes, not even the document viewer or the
                // selection.
                if (IsExportProcessing)
                {
                    return;
                }

                // The viewer is created before the selection is known, so DocumentViewerVM is
                // reassigned even when no preview follows.
                CreateDocumentViewer();
                // Only AllFolders is searched, and it holds the top-level nodes. The first one
                // whose IsSelected is true wins. With no tree loaded, the selection becomes null.
                SelectedFolder = AllFolders == null ? null : AllFolders.FirstOrDefault(p => p.IsSelected == true);

                if (SelectedFolder == null)
                {
                    ClearCurrentView();
                    return;
                }

                // For these products the method stops here once IsViewLoaded is true, keeping the
                // current view. IsViewLoaded starts true, so this holds from the first call unless
                // something sets it false.
                if (IsViewLoaded && CurrentProductProvider.GetProduct().In(EnumProduct.ConvertToTIFF, EnumProduct.MultipleWordToPDF, EnumProduct.Images2PDF, EnumProduct.ExcelFiles2PDF, EnumProduct.ArrangeFilesSeparately, EnumProduct.ArrangeFilesSeparately_Mac, EnumProduct.ArrangeFilesSeparately_Linux, EnumProduct.HTML2PDF, EnumProduct.CSV2PDF, EnumProduct.PPT2PDF, EnumProduct.AllPages2PDF, EnumProduct.ConverttoPDFPortfolioFolder, EnumProduct.ConvertSelectedFilesToHTML, EnumProduct.ConvertToTIFF_Separate, EnumProduct.CreateSingleFromFolder, EnumProduct.ConvertPDFPortfolioFolder))
                {
                    return;
                }

                if (CurrentProductProvider.GetProduct() == EnumProduct.ConvertMultipleFoldersToPDFPortfolio)
                {
                    return;
                }

                // Archive sources get no preview and keep whatever view is currently shown.
                if (SelectedFolder.SourceType == EnumSourceType.Archive)
                {
                    return;
                }

                // Example: a non-File source with FileCount 3 is loaded into the document viewer
                // and shown. A File source, or any node with FileCount 0, clears the view.
                if (SelectedFolder.SourceType != EnumSourceType.File && SelectedFolder.FileCount > 0)
                {
                    DocumentViewerVM.ViewModel.LoadFolder(SelectedFolder);
                    CurrentVM = DocumentViewerVM;
                }
                else
                {
                    ClearCurrentView();
                }
            }
            finally
            {
                IsSelectedFolderLoaded = true;
                IsTreeviewGridEnabled = true;
            }
        } // LoadSelectedFolder

        /// <summary>
        /// Static and independent of any instance. It opens the current user's Regedit applet key
        /// for writing. If no value named after the entry assembly's file name exists, it adds one
        /// as DWORD 1; an existing value is left as it is.
        /// </summary>
        public static void WriteRegistrySetting()
        {
            try
            {
                bool free = false;
                string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // OpenSubKey returns null when the key is absent. GetValue then throws, the outer
                // empty catch swallows the error, and the finally block skips Close because key is
                // null.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Applets\Regedit", true);
                try
                {
                    if (!free)
                    {
                        object value = key.GetValue(name);
                        if (value == null)
                        {
                            key.SetValue(name, (uint)(1), RegistryValueKind.DWord);
                        }
                    }
                    else
                    {
                        key.DeleteValue(name);
                    }
                }
                finally
                {
                    if (key != null) key.Close();
                }
            }
            catch
            {
            }
        } // WriteRegistrySetting

        #endregion

        #region Choose Folder

        /// <summary>
        /// CurrentLoadType is set before loading because the load reads it. A cancelled dialog leaves the
        /// current tree and CurrentLoadType unchanged.
        /// </summary>
        private void ChooseFolderCommand_Execute(EnumLoadType loadType)
        {
            try
            {
                // The dialog works as a folder picker, and EnsurePathExists rejects a typed path
                // that does not exist.
                var dialog = new CommonOpenFileDialog();
                dialog.IsFolderPicker = true;
                dialog.Title = loadType.GetFolderDetail();
                dialog.EnsurePathExists = true;

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    CurrentLoadType = loadType;
                    IsPopupOpen = false;
                    RefreshAfterSelection();
                    // The whole chosen tree is scanned synchronously inside this call, so a large
                    // folder blocks until the scan ends.
                    LoadSourceFolder(dialog.FileName);
                }
            }
            catch (Exception exp)
            {
                MessageHelper.ShowError(exp, "Problem Occure In Chooselatest");
            }
        } // Choose Folder

        public void RefreshAfterSelection()
        {
        }

        #endregion

        #region Choose File

        private void ChooseFileCommand_Execute(EnumLoadType loadType)
        {
            try
            {
                var dialog = new CommonOpenFileDialog();
                // Title and filter both come from loadType, so the dialog only offers that type's
                // extensions.
                dialog.Title = loadType.GetDetail();

                // The filter label is the enum name followed by " Files.", and its extensions come
                // from the same loadType.
                dialog.Filters.Add(new CommonFileDialogFilter(string.Format("{0} Files.", loadType), loadType.GetExtensions()));
                dialog.EnsureFileExists = true;
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // Guards LoadSourceFiles, whose First() call would throw on an empty array.
                    if (dialog.FileNames.Count() > 0)
                    {
                        IsPopupOpen = false;
                        CurrentLoadType = loadType;
                        RefreshAfterSelection();
                        LoadSourceFiles(dialog.FileNames.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(ex, "Problem occurred in ChooseFile" + ex.Message);
            }
        } // Choose File

        #endregion

        #region Clear Item

        /// <summary>
        /// Only after a Yes answer is CurrentLoadType reset to None and the tree emptied. Recent items are
        /// kept.
        /// </summary>
        private void ClearFilesFolders()
        {
            try
            {
                // Uses a WinForms message box captioned with the WinForms product name. Any answer
                // other than Yes leaves everything loaded.
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to clear all the loaded files and folders?", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    CurrentLoadType = EnumLoadType.None;
                    StartProcess();
                }
            }
            catch (Exception exp)
            {
                MessageHelper.ShowError(exp, "Problem Occur In Clear Files" + exp.Message);
            }
        } // ClearFilesFolders

        #endregion

        #region Export

        /// <summary>
        /// Passed to ConversionViewModel.Execute as the completion callback. It clears the view,
        /// drops IsProcessing and the pause state, then rebuilds the preview for whichever
        /// top-level node is still checked. Exceptions from LoadSelectedFolder are not caught here.
        /// </summary>
        private void OnExportCompleted()
        {
            ClearCurrentView();
            IsProcessing = false;
            IsExportPaused = null;
            LoadSelectedFolder();
        } // OnExportCompleted

        /// <summary>
        /// Export type and CurrentLoadType are handed over before Execute. IsProcessing is true only while
        /// Execute itself runs. OnExportCompleted is the completion callback.
        /// </summary>
        private void ExportCommand_Execute(EnumExportType exportType)
        {
            try
            {
                selectedExportType = exportType;
                IsProcessing = true;
                // The conversion view model becomes CurrentVM before it is configured, replacing
                // the document preview on screen.
                CreateExportViewer();
                ExportDocumentCompressorVM.ViewModel.SetExportType(exportType);
                // CurrentLoadType is an enum, so the conversion view model gets the value at this
                // moment. Later changes here do not reach it.
                ExportDocumentCompressorVM.ViewModel.CurrentLoadType = CurrentLoadType;
                ExportDocumentCompressorVM.ViewModel.Execute(OnExportCompleted);
                IsProcessing = false;
                // Reached only when Execute returns without throwing. If it throws,
                // IsExportInitialized keeps its previous value.
                IsExportInitialized = true;
            }
            catch (Exception exp)
            {
                IsProcessing = false;
                MessageHelper.ShowError(exp, "Problem Occure In Export Methods" + exp.Message);
            }
        } // Export methods

        #endregion

        #region About_Window And Register_Window Open

        private void AboutCommand_Execute()
        {
            // Read into a local so the null test and the call use the same delegate. With no
            // action set, the command does nothing.
            Action act = ActionOpenAboutWindow;
            if (act == null)
            {
                return;
            }

            act();
        }

        private void RegisterCommand_Execute()
        {
            OpenRegisterWindow();
        }

        private void OpenRegisterWindow()
        {
            Action act = ActionOpenRegisterWindow;
            if (act != null)
            {
                act();
            }

            // ProductName is raised whether or not a register action was set.
            NotifyPropertyChanged("ProductName");
        }

        public override void Initialize()
        {
            // Recent items are loaded before ProductInfo is taken from the product's edition
            // detail. The ProductInfo setter raises its own notification.
            RefreshRecentItems();
            ProductInfo = CurrentProductProvider.GetProduct().GetEditionDetail();
        }

        #endregion

        #region Load_Export_Folder

        /// <summary>
        /// StartProcess must run first, because it nulls the tree and selection that are rebuilt
        /// below. CurrentLoadType must already be set: AddRecentItems, CreateFolderItem and
        /// ExportInfo.Reset all read it.
        /// </summary>
        private void LoadSourceFolder(string path)
        {
            try
            {
                StartProcess();
                // Recorded as a folder entry, with isFile false, before the scan. A scan that then
                // throws still leaves the path in the recent list.
                AddRecentItems(false, path);
                List<DirectoryItem> topLevelItems = new List<DirectoryItem>();
                // A null parent makes the chosen folder the only root node, and CreateFolderItem
                // builds its whole subtree here.
                topLevelItems.Add(CreateFolderItem(null, path));
                this.Folders = new ObservableCollection<DirectoryItem>(topLevelItems);
                // AllFolders gets its own List holding the same single root node, not a flattened
                // list of subfolders.
                this.AllFolders = this.Folders.ToList();
                // Reset runs on the existing ExportInfo object with the load type used for this
                // tree.
                ExportInfo.Reset(CurrentLoadType);
                IsFolderLoaded = true;
                IsSceanningCompleted = true;
                PopulateActionVisiblity();
                SendSyncNotifications();
            }
            catch (Exception exp)
            {
                // If CreateFolderItem throws, Folders and AllFolders stay null from StartProcess
                // and IsFolderLoaded stays false.
                MessageHelper.ShowError(exp, "Problem occurred in LoadFolder");
            }
        }

        /// <summary>
        /// The name is the CurrentLoadType name wrapped as a group name. For EnumLoadType.None this gives
        /// "FilesNone_Group".
        /// </summary>
        private string GetGroupName()
        {
            return "Files" + CurrentLoadType.ToString() + "_Group";
        }

        private void LoadSourceFiles(params string[] paths)
        {
            // There is no try/catch here. The callers ChooseFileCommand_Execute and
            // RecentFilesCommand_Execute catch and show errors, and paths must hold at least one
            // entry for First() below.
            StartProcess();
            AddRecentItems(true, paths);
            List<DirectoryItem> topLevelItems = new List<DirectoryItem>();
            // One synthetic group node holds every chosen file in its Files list. Its SubFolders
            // and Parent are not assigned.
            DirectoryItem group = new DirectoryItem();
            group.Files = paths.ToList();
            // Evaluates to false, because the string "False" is compared with "True".
            group.IsRootDirectory = Boolean.FalseString.Equals(bool.TrueString);
            // The group name comes from GetGroupName.
            group.Name = GetGroupName();
            // The group's Path is the directory of the first path only. Files from other
            // folders are still grouped under it.
            group.Path = Path.GetDirectoryName(group.Files.First());
            topLevelItems.Add(group);

            this.Folders = new ObservableCollection<DirectoryItem>(topLevelItems);
            // As in LoadSourceFolder, AllFolders holds the same single group node.
            this.AllFolders = Folders.ToList();
            ExportInfo.Reset(CurrentLoadType);
            IsFolderLoaded = true;
            IsSceanningCompleted = true;
            PopulateActionVisiblity();
            SendSyncNotifications();
        }

        public void OnPathsDropped(params string[] paths)
        {
        }

        #endregion

        #region Syncing Methods

        private void CreateDocumentViewer()
        {
            // GetInstance pairs the ContentPanel view type with DocumentViewModel.
            // LoadSelectedFolder loads folders into the returned wrapper's ViewModel.
            DocumentViewerVM = ViewVMBase.GetInstance<DocumentViewModel>(typeof(ContentPanel), typeof(DocumentViewModel));
        }

        private void StartProcess()
        {
            // IsProcessing goes true and back to false within this synchronous call, so bindings
            // receive both notifications without a lasting busy state.
            this.IsProcessing = true;
            this.IsCSVAdvanceMerge = null;
            // Clears the merge option, both folder lists, the selection and the shown view model.
            // OwnerMailID becomes an empty string, not null. ExportInfo and the recent items are
            // left alone.
            this.AllFolders = null;
            this.Folders = null;
            this.SelectedFolder = null;
            this.OwnerMailID = string.Empty;
            ClearCurrentView();
            IsFolderLoaded = false;
            IsProcessing = false;
            // Command availability is re-queried once the load state has been cleared.
            UIHelper.RefreshCommands();
        } // Starting Process

        private void SendSyncNotifications()
        {
            // Whatever the product, each path raises FileOrFolder exactly once. The product checks
            // only decide which return ends the method.
            if (CurrentProductProvider.GetProduct().In(EnumProduct.ConvertToTIFF, EnumProduct.MultipleWordToPDF, EnumProduct.Images2PDF, EnumProduct.ExcelFiles2PDF, EnumProduct.ArrangeFilesSeparately, EnumProduct.ArrangeFilesSeparately_Mac, EnumProduct.ArrangeFilesSeparately_Linux, EnumProduct.HTML2PDF, EnumProduct.CSV2PDF, EnumProduct.PPT2PDF, EnumProduct.AllPages2PDF, EnumProduct.ConverttoPDFPortfolioFolder, EnumProduct.ConvertSelectedFilesToHTML))
            {
                this.NotifyPropertyChanged("FileOrFolder");
                return;
            }

            if (CurrentProductProvider.GetProduct() == EnumProduct.ConvertMultipleFoldersToPDFPortfolio)
            {
                this.NotifyPropertyChanged("FileOrFolder");
                return;
            }

            this.NotifyPropertyChanged("FileOrFolder");
        } // Send Sync Notification

        private void ClearCurrentView()
        {
            // Only CurrentVM is nulled. DocumentViewerVM and ExportDocumentCompressorVM keep their
            // wrappers.
            CurrentVM = null;
        }

        private void CreateExportViewer()
        {
            // GetInstance pairs the OptionsPanel view type with ConversionViewModel, and the
            // result becomes the shown view at once.
            ExportDocumentCompressorVM = ViewVMBase.GetInstance<ConversionViewModel>(typeof(OptionsPanel), typeof(ConversionViewModel));
            CurrentVM = ExportDocumentCompressorVM;
        }

        #endregion

        #region Get Items

        public IEnumerable<DirectoryItem> EnumerateChildFolders(DirectoryItem parent, string path)
        {
            // Lazy because of yield. Directory.GetDirectories runs when enumeration starts, not
            // when this method is called, so its exceptions surface at the consumer's ToList or
            // foreach.
            foreach (string folderPath in Directory.GetDirectories(path))
            {
                // Each child node, with its whole subtree, is built at the moment it is yielded,
                // with parent as its Parent.
                yield return CreateFolderItem(parent, folderPath);
            }
        }

        /// <summary>
        /// Builds one tree node for the folder at path, as a child of parent. Subfolders are
        /// scanned recursively and at once, because ToList forces the lazy enumeration. If this
        /// folder's subfolder list is denied, UnauthorizedAccessException is swallowed. The node
        /// then keeps its name, path, type and parent, but SubFolders and Files stay
        /// unset. Any other IO exception reaches the caller.
        /// </summary>
        private DirectoryItem CreateFolderItem(DirectoryItem parent, string path)
        {
            // Created outside the try, so a partly filled node can still be returned after an
            // UnauthorizedAccessException is caught.
            DirectoryItem folder = new DirectoryItem();

            try
            {
                // The supported extensions are read from CurrentLoadType once per folder visited.
                List<string> supportedExtensions = CurrentLoadType.GetSupportedExtensions();
                DirectoryInfo dir = new DirectoryInfo(path);

                // Set properties.
                folder.Name = dir.Name;
                folder.Path = dir.FullName;
                folder.FolderType = EnumFolderType.Folder;
                folder.IsRootDirectory = Boolean.FalseString.Equals(bool.TrueString);
                folder.Parent = parent;
                // SubFolders is assigned before Files. A denied GetDirectories call
                // therefore skips the file list as well.
                folder.SubFolders = this.EnumerateChildFolders(folder, folder.Path).ToList();
                // Only this folder's own files are listed. Each extension includes its dot and is
                // lower-cased, so "Scan.PDF" becomes ".pdf" and matches only if the list holds
                // exactly ".pdf", since List.Contains compares strings case-sensitively.
                folder.Files = dir.GetFiles().Where(p => supportedExtensions.Contains(p.Extension.ToLower())).Select(p => p.FullName).ToList();
            }
            catch (UnauthorizedAccessException)
            {
            }
            return folder;
        }

        public void ResetCancellation()
        {
            // Replaces the source without cancelling or disposing the old one. The token field is
            // taken from the new source, so the two stay paired.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        private void PopulateActionVisiblity()
        {
            try
            {
                if (this.AllFolders != null)
                {
                    // Only the nodes in AllFolders are visited, which after a load are the
                    // top-level nodes.
                    foreach (DirectoryItem itm in this.AllFolders)
                    {
                        // A node without DirectoryItemExtended never gets the preview action.
                        if (itm.DirectoryItemExtended == null)
                        {
                            itm.IsActionPreview = false;
                            continue;
                        }
                        // In compact view, a node for which IsMoreThanSixty returns true gets
                        // true; otherwise only a Folder source does, so a File source gets false.
                        // Outside compact view, every node with extended data gets true.
                        itm.IsActionPreview = this.IsCompactView ? (itm.IsMoreThanSixty() ? true : itm.SourceType == EnumSourceType.Folder) : true;
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are only logged, and nodes after the failing one keep their earlier
                // IsActionPreview value.
                MessageHelper.LogError(exp.Message);
            }
        }

        #endregion

        #region Recent Files

        public List<RecentItem> RecentItems
        {
            get { return _recentItems; }
            set
            {
                if (ReferenceEquals(RecentItems, value))
                    return;

                _recentItems = value;
                // Raises Folders as well as RecentItems whenever the list reference changes.
                NotifyPropertyChanged("Folders");
                NotifyPropertyChanged("RecentItems");
            }
        }

        public RelayCommand<RecentItem> RecentFilesCommand
        {
            get
            {
                return new RelayCommand<RecentItem>(RecentFilesCommand_Execute);
            }
        }

        /// <summary>
        /// CurrentLoadType is taken from the item before anything else, so the load and the recent-list
        /// update use the item's type. A missing path with LoadType None does nothing but refresh
        /// the list.
        /// </summary>
        private void RecentFilesCommand_Execute(RecentItem item)
        {
            try
            {
                CurrentLoadType = item.LoadType;
                // The path passes if it exists either as a file or as a directory, whatever IsFile
                // says. IsFile alone then picks the loader.
                if (File.Exists(item.Path) || Directory.Exists(item.Path))
                {
                    if (item.IsFile)
                    {
                        IsPopupOpen = false;
                        LoadSourceFiles(item.Path);
                    }
                    else
                    {
                        IsPopupOpen = false;
                        LoadSourceFolder(item.Path);
                    }
                }
                else if (CurrentLoadType != EnumLoadType.None)
                {
                    // The tree is cleared before the question is asked, so a No answer still
                    // leaves nothing loaded.
                    StartProcess();
                    if (MessageHelper.Show("The selected item could not be found. Do you want to remove it from the recent list?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // Removed by path from the RecentItems list currently held.
                        ExportDefaults.RemoveRecentItem(item.Path, RecentItems);
                    }
                }
                // Runs after every branch. The load paths already refreshed the list through
                // AddRecentItems, so here it is reloaded a second time.
                RefreshRecentItems();
            }
            catch (Exception exp)
            {
                MessageHelper.ShowError(exp, "Problem Occure In Recent Files");
            }
        }

        private void RefreshRecentItems()
        {
            // RefreshAfterSelection runs first. The list is then replaced by a fresh one from
            // ExportDefaults, which raises RecentItems and Folders when the reference differs.
            RefreshAfterSelection();
            RecentItems = ExportDefaults.GetRecentItems();
        }

        /// <summary>
        /// Records the paths under CurrentLoadType, so CurrentLoadType must be set beforehand.
        /// </summary>
        private void AddRecentItems(bool isFile, params string[] paths)
        {
            // Every path is stored under the same CurrentLoadType and isFile flag, then the shown
            // list is reloaded from ExportDefaults.
            ExportDefaults.AddRecentItems(CurrentLoadType, isFile, paths);
            RefreshRecentItems();
        }

        #endregion

        #region Using Button Action

        private void SelectFolderCommand_Execute()
        {
            SelectFolder();
        } // SelectFolder Methods

        private void ClearFilesFoldersCommand_Execute()
        {
            ClearFilesFolders();
        } // ClearFilesFolders Methods

        private void OpenFolderCommand_Execute()
        {
            // Needs a SelectedFolder. Its Path goes to Process.Start, which opens it with the
            // shell. For a file group, that path is the directory of its first file.
            Process.Start(SelectedFolder.Path);
        } // OpenFolder Methods

        private void CompactViewCommand_Execute()
        {
            // Recomputes IsActionPreview for the current IsCompactView setting. The setting itself
            // is not changed here.
            PopulateActionVisiblity();
        } // Compact View

        private void FolderCheckChangedCommand_Execute()
        {
            // Only clears isStartupPending.
            ClearStartupFlag();
        } // On CheckBox Change Selection

        private void CancelCommand_Execute()
        {
            // Cancels the current load source, if any, and clears the mail-search flag.
            CancelLoading();
        } // Cancel Method

        private void OpenSearchOptionCommand_Execute()
        {
            // Toggles the search panel, and the setter also raises ArrowDirection.
            this.IsSearchOptionVisible = !(this.IsSearchOptionVisible);
        } // Select Search Filter

        private void ClearFilterResultCommand_Execute()
        {
            ClearFilterResult();
        }

        /// <summary>
        /// Shows every file of the previewed folder again.
        /// </summary>
        private void ClearFilterResult()
        {
            // Acts only while the document viewer is the shown view. While the export panel is
            // shown or the view is empty, the search text is left as it is.
            if (DocumentViewerVM != null && ReferenceEquals(CurrentVM, DocumentViewerVM))
            {
                DocumentViewerVM.ViewModel.SearchText = string.Empty;
            }
        }

        #endregion

        #endregion
    } // End Of Class ExportWorkspaceViewModel
} // End Of Namespace
