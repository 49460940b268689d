/*
 * Drives a batch export and holds its options. Most options live in static OpenFileWindow members,
 * so every instance shares them. StartExport checks product, trial, password and selection rules,
 * clears progress, then runs RunExportWorker on a long-running Task. The worker walks
 * QueuedDirectories, skips folders already in ExportedFolders and calls the overridable ExportItem
 * for each one; subclasses record outputs with RecordExportedFile and RecordExportedFolder and
 * report problems through LogFileExport or LogFolderExport. Pause and stop both cancel the token,
 * and the worker's finally block turns the request flags into paused or reset state, mirrored on
 * ExportWorkspaceViewModel.Instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Winforms = System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using FileConverter;
using FileConverter.Enums;
using FileConverter.Helpers;
using FileConverter.Model;
using _4n6UI.MVVM;

namespace Export
{
    /// <summary>
    /// Setters raise change notifications only when the value really changes. Lists that are
    /// changed in place (Add, Clear) bypass their setters, so RefreshExportProperties raises those
    /// notifications instead.
    /// </summary>
    public class ExportViewModel : ViewModelBase
    {
        #region Private Declarations
        /// <summary>
        /// The folder ExportProcess is working on; CurrentFolderExportPath is derived from its
        /// HashFileName, so that path needs this to be non-null.
        /// </summary>
        private DirectoryItem currentExportFolder;
        /// <summary>
        /// Folders finished in the current run. ExportProcess skips any folder found here, which is
        /// what lets ResumeExport continue after a pause; ResetProcessView empties it.
        /// </summary>
        private List<DirectoryItem> exportedFolders = new List<DirectoryItem>();
        private EnumExportType exportType = default;
        /// <summary>
        /// Output paths written so far. ExportItem passes this list's Contains to the password
        /// check, and RecordExportedFile appends to it.
        /// </summary>
        private List<string> exportedFiles = new List<string>();
        private int exportedFileCount = 0;
        /// <summary>
        /// Captures the static export path once, when the instance is constructed; later changes to
        /// ExportPath do not update this field.
        /// </summary>
        private string openFileFolder = OpenFileWindow.ExportPath;
        private string showExportDetails;
        private bool isShowExportDetails = false;
        private string vbaPassword = string.Empty;
        /// <summary>
        /// Accumulated text of every WriteLogEntry and WriteReportEntry call since the last reset.
        /// </summary>
        private string errorLogs = string.Empty;
        private int errorCount = 0;
        private Action closeAction = null;
        /// <summary>
        /// Recreated with a fresh CancellationTokenSource by each StartProcessingThread call, so a
        /// resume never reuses a token that has already been cancelled.
        /// </summary>
        private Task exportTask;
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Protected so overrides of ExportItem can poll the same token that pause and stop cancel.
        /// </summary>
        protected CancellationToken cancellationToken;
        private string generalExportInfo = string.Empty;
        private int generalExportInfoTotalCount = 0;
        private int generalExportInfoExportedCount = 0;
        /// <summary>
        /// Tri-state paused flag: the shown code sets it to null when an export starts, resumes or
        /// resets, and to true only in the worker's finally block after a pause request.
        /// </summary>
        private bool? isExportPaused = null;
        private bool isPauseRequested = false;
        private bool isStopRequested = false;
        private bool isExportSuccessfullyCompleted = false;
        private string fileExportPath;
        private bool isSingleFileExportForFolder = false;
        /// <summary>
        /// Running item total. The worker copies it into ExportedFileCount when the run was
        /// cancelled, so the displayed count matches the work done before the pause or stop.
        /// </summary>
        public int processedItemCount;
        /// <summary>
        /// Per-file report rows: Item1 is the file text, Item2 the number exported without error
        /// and Item3 optional information, as consumed by BuildExportReport.
        /// </summary>
        private List<Tuple<string, int, string>> _mailRaserExportLogRecord = null;
        /// <summary>
        /// Set by RunExportWorker when ExportProcess throws out of its per-folder handling.
        /// </summary>
        protected string errorMessage;
        private bool isExportProcessing = false;
        #endregion

        public ExportViewModel()
        {
        }

        #region Overridden Properties: IsExportProcessing

        /// <summary>
        /// Hides the base member with `new`, so code that reads it through a ViewModelBase
        /// reference sees the base property, not this one. A change also re-raises ExportedFolders
        /// for bindings that depend on both.
        /// </summary>
        public new bool IsExportProcessing
        {
            get => isExportProcessing;
            set
            {
                if (isExportProcessing == value)
                    return;

                isExportProcessing = value;
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged(nameof(this.IsExportProcessing));
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Each getter builds a new RelayCommand on every read. SaveCommand hides the base command
        /// with `new`, and PauseCommand maps to CancelExport, which cancels rather than suspends
        /// the task.
        /// </summary>
        public new RelayCommand SaveCommand => new RelayCommand(StartExport);
        public RelayCommand PauseCommand => new RelayCommand(CancelExport);
        public RelayCommand ResumeCommand => new RelayCommand(ResumeExport);
        public RelayCommand StopCommand => new RelayCommand(ConfirmStopExport);
        public RelayCommand CloseCommand => new RelayCommand(CloseExport);
        public RelayCommand BrowseCommand => new RelayCommand(BrowseForFolder);
        public RelayCommand OpenExportedFolderCommand => new RelayCommand(OpenExportFolder);
        public RelayCommand CloseExportSuccessAlertPopupCommand => new RelayCommand(CloseExportSuccessAlertPopup);
        public RelayCommand OpenLogEntryCommand => new RelayCommand(OpenLogEntry);

        /// <summary>
        /// Hands the export-info log path to the shell. A failure is shown to the user as a
        /// notification instead of being logged.
        /// </summary>
        void OpenLogEntry()
        {
            try
            {
                Process.Start(Constant.LogFilePath.LogEntryExportInfo);
            }
            catch (Exception ex)
            {
                WindowManager.ShowNotificationView(ex.AsErrorString());
            }
        }
        #endregion

        #region Public Custom Properties

        public int TotalCheckedFolders => CountCheckedFolders();

        /// <summary>
        /// Counts the shared DirectoryList, except that the two products checked here count the
        /// shared FileList instead. StartExport refuses to run when this returns 0.
        /// </summary>
        public int CountCheckedFolders()
        {
            int checkedFolders = OpenFileWindow.DirectoryList.Count;

            if (ProductHelper.IsCurrentProduct(EnumProduct.ImageFileConverter, EnumProduct.PDFSplitterPro))
                checkedFolders = OpenFileWindow.FileList.Count;

            return checkedFolders;
        }

        /// <summary>
        /// One product always gets its fixed extension constant. A second product maps HTML, CSV
        /// and TXT to the enum name, e.g. EnumExportType.CSV gives "CSV". Every other product, and
        /// any other export type of that second product, falls through to the no-extension TXT
        /// constant.
        /// </summary>
        public string GetExportTypeName()
        {
            if (ProductHelper.CurrentProduct == EnumProduct.PDFFileConverterPro)
            {
                return Constant.FileExtension.PDFFileConverterPro;
            }
            else if (ProductHelper.CurrentProduct == EnumProduct.ExcelFileConverterPro)
            {
                if (ExportType == EnumExportType.HTML)
                    return EnumExportType.HTML.ToString();
                else if (ExportType == EnumExportType.CSV)
                    return EnumExportType.CSV.ToString();
                else if (ExportType == EnumExportType.TXT)
                    return EnumExportType.TXT.ToString();
            }

            return Constant.FileExtension.TXTFileNoExtension;
        }

        /// <summary>
        /// Guards run in order, and the first failing guard shows its notification and returns
        /// before any state changes: the trial block for one product, a missing password for CSV
        /// export of another product, the trial block for two further products, and an empty
        /// selection.
        /// </summary>
        protected virtual void StartExport()
        {
            if (ProductHelper.CurrentProduct == EnumProduct.DocumentCompressor)
            {
                if (GlobalSetting.CurrentInstance.IsTrial)
                {
                    WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText005);
                    return;
                }
            }

            if (ProductHelper.CurrentProduct == EnumProduct.ExcelFileConverterPro)
            {
                if (ExportType == EnumExportType.CSV)
                {
                    if (string.IsNullOrWhiteSpace(VBAPassword))
                    {
                        WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText002);
                        return;
                    }
                }
            }

            if (ProductHelper.IsCurrentProduct(EnumProduct.PSTMergerForCrystal, EnumProduct.PDFSplitterPro))
            {
                if (GlobalSetting.CurrentInstance.IsTrial)
                {
                    WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText045);
                    return;
                }
            }

            if (TotalCheckedFolders == 0)
            {
                WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText018);
                return;
            }

            // Clears the workspace selection's exported state so this run starts with an empty
            // collection and no current items.
            ExportWorkspaceViewModel.Instance.Explorer.Selection.ExportedItems = new DirectoryItemCollection();
            ExportWorkspaceViewModel.Instance.Explorer.Selection.CurrentItems = null;
            ExportWorkspaceViewModel.Instance.Explorer.Selection.IsExported = false;
            FileHelper.EnsureDirectory(true, TempFolderPath);
            this.ErrorLogs = string.Empty;
            this.ErrorCount = 0;
            processedItemCount = 0;
            // ResetProcessView empties ExportedFolders and ExportedFiles, so a new start exports
            // every queued folder again. It also sets IsExportProcessing to false, which is why
            // the processing flags are set only after this call.
            ResetProcessView();
            this.IsExportPaused = null;
            this.IsExportProcessing = true;
            ExportWorkspaceViewModel.Instance.IsExportPaused = null;
            ExportWorkspaceViewModel.Instance.IsExportProcessing = true;
            // A new empty list replaces the previous one; its setter raises IsLogReported, which
            // now reads false.
            this.mailRaserExportLogRecord = new List<Tuple<string, int, string>>();
            StartProcessingThread(RunExportWorker);
        }

        #endregion

        #region Item Count

        /// <summary>
        /// Sums SelectedDirectoryPages over the queue, e.g. folders of 3 and 5 pages give 8.
        /// </summary>
        public double TotalFilesToExportCount => QueuedDirectories.Sum(x => x.SelectedDirectoryPages);

        public int TotalFolders => QueuedDirectories.Count;

        /// <summary>
        /// The folders queued for export, shared by every instance like the other export options.
        /// </summary>
        public List<DirectoryItem> QueuedDirectories => OpenFileWindow.DirectoryList;

        #endregion

        #region CurrentExportFolder        
        /// <summary>
        /// Raises CurrentFolderExportPath too, because that path is computed from the folder's
        /// HashFileName.
        /// </summary>
        public DirectoryItem CurrentExportFolder
        {
            get => currentExportFolder;
            set
            {
                if (currentExportFolder.IsIdenticalTo(value))
                    return;

                currentExportFolder = value;
                OnPropertyChanged(nameof(this.CurrentExportFolder));
                OnPropertyChanged(nameof(this.CurrentFolderExportPath));
            }
        }
        #endregion

        #region ExportedFolders        
        /// <summary>
        /// Some notifications pass string names, which must match the bound property names exactly
        /// to have any effect.
        /// </summary>
        public List<DirectoryItem> ExportedFolders
        {
            get => exportedFolders;
            set
            {
                if (exportedFolders.IsIdenticalTo(value))
                    return;

                exportedFolders = value;
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged("IsShowFoldersAsTree");
                OnPropertyChanged("CompleteMessage");
                OnPropertyChanged("TopFolder");
            }
        }
        #endregion

        #region ExportType     
        /// <summary>
        /// True whenever CurrentLoadType holds any value other than EnumLoadType.None.
        /// </summary>
        public bool IsCurrentLoadType => CurrentLoadType != EnumLoadType.None;

        /// <summary>
        /// Also notifies the computed flags that read ExportType, so image-quality, single-PDF and
        /// password options refresh together.
        /// </summary>
        public EnumExportType ExportType
        {
            get => exportType;
            set
            {
                if (exportType == value)
                    return;

                exportType = value;
                OnPropertyChanged(nameof(this.ExportType));
                OnPropertyChanged(nameof(this.IsImageQualityOptionSupported));
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged(nameof(this.IsChangeInVBAPassword));
                OnPropertyChanged(nameof(this.IsImageSaveAsSinglePDFSupported));
            }
        }
        #endregion

        #region ExportedFiles        
        /// <summary>
        /// Replacing the list raises ExportedFolders and the completion bindings as well as itself.
        /// Appends made through RecordExportedFile bypass this setter and rely on
        /// RefreshExportProperties.
        /// </summary>
        public List<string> ExportedFiles
        {
            get => exportedFiles;
            set
            {
                if (exportedFiles.IsIdenticalTo(value))
                    return;

                exportedFiles = value;
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged("IsShowFoldersAsTree");
                OnPropertyChanged("CompleteMessage");
                OnPropertyChanged(nameof(this.ExportedFiles));
            }
        }
        #endregion

        #region ExportedFileCount

        /// <summary>
        /// Incremented by RecordExportedFile and overwritten from processedItemCount when a run is
        /// cancelled.
        /// </summary>
        public int ExportedFileCount
        {
            get => exportedFileCount;
            set
            {
                if (exportedFileCount == value)
                    return;

                exportedFileCount = value;
                OnPropertyChanged(nameof(this.ExportedFileCount));
            }
        }
        #endregion

        #region OpenFileFolder
        /// <summary>
        /// The comparison ignores case, so a new value that differs only in letter case is not
        /// stored.
        /// </summary>
        public string OpenFileFolder
        {
            get => openFileFolder;
            set
            {
                if (string.Equals(openFileFolder, value, StringComparison.OrdinalIgnoreCase))
                    return;

                openFileFolder = value;
                OnPropertyChanged(nameof(this.OpenFileFolder));
            }
        }
        #endregion

        #region ShowExportDetails
        /// <summary>
        /// Uses the same case-insensitive comparison, so a change of letter case alone is neither
        /// stored nor notified.
        /// </summary>
        public string ShowExportDetails
        {
            get => showExportDetails;
            set
            {
                if (string.Equals(showExportDetails, value, StringComparison.OrdinalIgnoreCase))
                    return;

                showExportDetails = value;
                OnPropertyChanged(nameof(this.ShowExportDetails));
            }
        }
        #endregion

        #region IsShowExportDetails
        public bool IsShowExportDetails
        {
            get => isShowExportDetails;
            set
            {
                if (isShowExportDetails == value)
                    return;

                isShowExportDetails = value;
                OnPropertyChanged(nameof(this.IsShowExportDetails));
            }
        }
        #endregion

        #region IsCommonExportOptionsRequired
        public bool IsCommonExportOptionsRequired => ProductHelper.CurrentProduct == EnumProduct.PDFFileConverterPro;
        #endregion

        #region VBA Password

        /// <summary>
        /// The comparison is case-sensitive, so a new value that differs only in letter case is
        /// stored. Stored values are trimmed.
        /// </summary>
        public string VBAPassword
        {
            get => vbaPassword;
            set
            {
                // The raw value is compared with the stored trimmed one, so setting " abc " when
                // "abc" is stored counts as a change: it stores "abc" again and raises both
                // notifications.
                if (string.Equals(vbaPassword, value, StringComparison.Ordinal))
                    return;

                vbaPassword = StringHelper.SafeTrim(value);
                OnPropertyChanged(nameof(this.VBAPassword));
                OnPropertyChanged(nameof(this.IsChangeInVBAPassword));
            }
        }

        #endregion

        #region Error Log

        /// <summary>
        /// Grows by appending text in WriteLogEntry and WriteReportEntry; each append goes through
        /// this setter and raises a notification.
        /// </summary>
        public string ErrorLogs
        {
            get => errorLogs;
            set
            {
                if (string.Equals(errorLogs, value, StringComparison.OrdinalIgnoreCase))
                    return;

                errorLogs = value;
                OnPropertyChanged(nameof(this.ErrorLogs));
            }
        }
        #endregion

        #region ErrorCount
        /// <summary>
        /// Zeroed by StartExport and raised by one per log entry. ResetProcessView leaves it
        /// unchanged.
        /// </summary>
        public int ErrorCount
        {
            get => errorCount;
            set
            {
                if (errorCount == value)
                    return;

                errorCount = value;
                OnPropertyChanged(nameof(this.ErrorCount));
            }
        }
        #endregion

        #region CloseAction
        /// <summary>
        /// Invoked by CloseExport before the view is reset; a null value means close only resets
        /// the progress state.
        /// </summary>
        public Action CloseAction
        {
            get => closeAction;
            set
            {
                if (closeAction.IsIdenticalTo(value))
                    return;

                closeAction = value;
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged(nameof(this.CloseAction));
            }
        }
        #endregion

        #region General Export Info

        /// <summary>
        /// True only for the three products listed here.
        /// </summary>
        public bool IsExportingGeneralInfo
        {
            get
            {
                return ProductHelper.IsCurrentProduct(EnumProduct.ImageFileConverter,
                                                        EnumProduct.ExcelFileConverterPro,
                                                        EnumProduct.PSTMergerForCrystal);
            }
        }

        /// <summary>
        /// Emptied by ResetProcessView, together with the two counts below, which are set back to
        /// 0.
        /// </summary>
        public string GeneralExportInfo
        {
            get => generalExportInfo;
            set
            {
                if (string.Equals(generalExportInfo, value, StringComparison.OrdinalIgnoreCase))
                    return;

                generalExportInfo = value;
                OnPropertyChanged(nameof(this.GeneralExportInfo));
            }
        }

        public int GeneralExportInfoTotalCount
        {
            get => generalExportInfoTotalCount;
            set
            {
                if (generalExportInfoTotalCount == value)
                    return;

                generalExportInfoTotalCount = value;
                OnPropertyChanged(nameof(this.GeneralExportInfoTotalCount));
            }
        }

        public int GeneralExportInfoExportedCount
        {
            get => generalExportInfoExportedCount;
            set
            {
                if (generalExportInfoExportedCount == value)
                    return;

                generalExportInfoExportedCount = value;
                OnPropertyChanged(nameof(this.GeneralExportInfoExportedCount));
            }
        }
        #endregion

        #region IsChangeInVBAPassword

        /// <summary>
        /// True only for XLS and XLSX. The ExportType and VBAPassword setters both raise it, so
        /// bindings refresh when either one changes.
        /// </summary>
        public bool IsChangeInVBAPassword => this.ExportType == EnumExportType.XLS || this.ExportType == EnumExportType.XLSX;
        #endregion

        #region IsExportPaused

        /// <summary>
        /// Nullable.Equals treats two nulls as equal, so resetting an already-null value raises
        /// nothing.
        /// </summary>
        public bool? IsExportPaused
        {
            get => isExportPaused;
            set
            {
                if (Nullable.Equals(isExportPaused, value))
                    return;

                isExportPaused = value;
                OnPropertyChanged(nameof(this.IsExportPaused));
            }
        }
        #endregion

        #region IsPauseRequested

        /// <summary>
        /// Set by CancelExport before it cancels the token. The worker's finally block reads it to
        /// choose the paused outcome, then clears it last.
        /// </summary>
        public bool IsPauseRequested
        {
            get => isPauseRequested;
            set
            {
                if (isPauseRequested == value)
                    return;

                isPauseRequested = value;
                OnPropertyChanged(nameof(this.IsPauseRequested));
            }
        }
        #endregion

        #region IsStopRequested
        /// <summary>
        /// Set only while a worker is running. The worker's finally block answers it with
        /// ResetProcessView, which also clears it.
        /// </summary>
        public bool IsStopRequested
        {
            get => isStopRequested;
            set
            {
                if (isStopRequested == value)
                    return;

                isStopRequested = value;
                OnPropertyChanged(nameof(this.IsStopRequested));
            }
        }
        #endregion

        #region IsExportSuccessfullyCompleted
        /// <summary>
        /// Bound to the success popup; CloseExportSuccessAlertPopup and ResetProcessView clear it.
        /// </summary>
        public bool IsExportSuccessfullyCompleted
        {
            get => isExportSuccessfullyCompleted;
            set
            {
                if (isExportSuccessfullyCompleted == value)
                    return;

                isExportSuccessfullyCompleted = value;
                OnPropertyChanged(nameof(this.IsExportSuccessfullyCompleted));
            }
        }
        #endregion

        #region IsDeleteOptionRequired

        /// <summary>
        /// False for the three products listed here and true for every other product.
        /// </summary>
        public bool IsDeleteOptionRequired
        {
            get
            {
                return !(ProductHelper.IsCurrentProduct(EnumProduct.PDFFileConverterPro,
                                                        EnumProduct.ExcelFileConverterPro,
                                                        EnumProduct.AtchmntIndexPro));
            }
        }
        #endregion

        #region IsImageQualityOptionSupported
        /// <summary>
        /// The inverse of the three-product check: those products get false, all others true.
        /// </summary>
        public bool IsImageQualityOptionSupported
        {
            get
            {
                return !ProductHelper.IsCurrentProduct(
                                    EnumProduct.ExcelFileConverterPro,
                                    EnumProduct.ImageFileConverter,
                                    EnumProduct.PSTMergerForCrystal);
            }
        }
        #endregion

        #region IsImageSaveAsSinglePDFSupported
        /// <summary>
        /// For the three listed products this follows ExportType and is true only for HTML; every
        /// other product gets true regardless of ExportType.
        /// </summary>
        public bool IsImageSaveAsSinglePDFSupported
        {
            get
            {
                if (ProductHelper.IsCurrentProduct(EnumProduct.ExcelFileConverterPro,
                                                    EnumProduct.ImageFileConverter,
                                                    EnumProduct.PSTMergerForCrystal))
                {
                    return this.ExportType == EnumExportType.HTML;
                }
                return true;
            }
        }
        #endregion

        #region IsPauseSupported
        /// <summary>
        /// Two products cannot pause; for them this is false.
        /// </summary>
        public bool IsPauseSupported => !ProductHelper.IsCurrentProduct(EnumProduct.PDFFileConverterPro, EnumProduct.ImageFileConverter);
        #endregion

        #region CurrentFolderExportPath
        /// <summary>
        /// Joins ExportPath with the current folder's HashFileName, so it needs CurrentExportFolder
        /// to be set.
        /// </summary>
        protected string CurrentFolderExportPath => ExportPath.CombinePath(CurrentExportFolder.HashFileName);
        #endregion

        #region FileExportPath

        /// <summary>
        /// Case-insensitive like the other path setters; a change also refreshes
        /// CurrentFolderExportPath.
        /// </summary>
        public string FileExportPath
        {
            get => fileExportPath;
            set
            {
                if (string.Equals(fileExportPath, value, StringComparison.OrdinalIgnoreCase))
                    return;

                fileExportPath = value;
                OnPropertyChanged(nameof(this.FileExportPath));
                OnPropertyChanged(nameof(this.CurrentFolderExportPath));
            }
        }
        #endregion

        #region IsSingleFileExportForFolder
        public bool IsSingleFileExportForFolder
        {
            get => isSingleFileExportForFolder;
            set
            {
                if (isSingleFileExportForFolder == value)
                    return;

                isSingleFileExportForFolder = value;
                OnPropertyChanged(nameof(this.IsSingleFileExportForFolder));
            }
        }
        #endregion

        #region mailRaserExportLogRecord
        /// <summary>
        /// Replacing the list raises IsLogReported and the completion bindings. Rows added in place
        /// do not, so the worker raises IsLogReported itself when it ends.
        /// </summary>
        public List<Tuple<string, int, string>> mailRaserExportLogRecord
        {
            get => _mailRaserExportLogRecord;
            set
            {
                if (_mailRaserExportLogRecord.IsIdenticalTo(value))
                    return;

                _mailRaserExportLogRecord = value;
                OnPropertyChanged(nameof(this.IsLogReported));
                OnPropertyChanged(nameof(this.ExportedFolders));
                OnPropertyChanged("IsShowFoldersAsTree");
                OnPropertyChanged("CompleteMessage");
                OnPropertyChanged(nameof(this.mailRaserExportLogRecord));
            }
        }
        #endregion

        #region IsLogReported
        /// <summary>
        /// Reads the backing field directly: false for null or an empty list, true once a row
        /// exists.
        /// </summary>
        public bool IsLogReported
        {
            get
            {
                List<Tuple<string, int, string>> exportLogRecord = this._mailRaserExportLogRecord;

                if (exportLogRecord == null)
                {
                    return false;
                }
                return exportLogRecord.Count > 0;
            }
        }
        #endregion

        #region IsLogSupported
        /// <summary>
        /// False only for the one product checked here.
        /// </summary>
        public bool IsLogSupported => !ProductHelper.IsCurrentProduct(EnumProduct.PDFFileConverterPro);
        #endregion

        #region Excel PDFFileConverterPro

        #region ExportPath
        /// <summary>
        /// Stored in the static OpenFileWindow.ExportPath, so every instance sees the same value.
        /// The comparison ignores case, so "C:\Out" does not replace "c:\out".
        /// </summary>
        public string ExportPath
        {
            get => OpenFileWindow.ExportPath;
            set
            {
                if (string.Equals(ExportPath, value, StringComparison.OrdinalIgnoreCase))
                    return;

                OpenFileWindow.ExportPath = value;
                OnPropertyChanged(nameof(this.ExportPath));
                OnPropertyChanged(nameof(this.FileExportPath));
                OnPropertyChanged(nameof(this.CurrentFolderExportPath));
            }
        }

        #endregion

        #region IsOpenFolderAfterExport
        /// <summary>
        /// This property and the option properties after it keep their values in static
        /// OpenFileWindow members. Each setter compares through its own getter, so an unchanged
        /// value raises nothing.
        /// </summary>
        public bool IsOpenFolderAfterExport
        {
            get => OpenFileWindow.OpenFolderAfterExport;
            set
            {
                if (IsOpenFolderAfterExport == value)
                    return;

                OpenFileWindow.OpenFolderAfterExport = value;
                OnPropertyChanged(nameof(this.IsOpenFolderAfterExport));
            }
        }
        #endregion

        #region IsSaveAsSingleFile
        public bool IsSaveAsSingleFile
        {
            get => OpenFileWindow.SaveAsSingleFile;
            set
            {
                if (IsSaveAsSingleFile == value)
                    return;

                OpenFileWindow.SaveAsSingleFile = value;
                OnPropertyChanged(nameof(this.IsSaveAsSingleFile));
            }
        }
        #endregion

        #region IsDeleteOldFolder
        public bool IsDeleteOldFolder
        {
            get => OpenFileWindow.DeleteOldFolder;
            set
            {
                if (IsDeleteOldFolder == value)
                    return;

                OpenFileWindow.DeleteOldFolder = value;
                OnPropertyChanged(nameof(this.IsDeleteOldFolder));

            }
        }
        #endregion

        #region IsCompactView
        public bool IsCompactView
        {
            get => OpenFileWindow.UESaveAsCompactView;
            set
            {
                if (IsCompactView == value)
                    return;

                OpenFileWindow.UESaveAsCompactView = value;
                OnPropertyChanged(nameof(this.IsCompactView));
            }
        }
        #endregion

        #region IsOverrideExistingFile
        /// <summary>
        /// Also read by OpenExportFolder to choose what to open and by ExportItem's password check;
        /// a change refreshes CurrentFolderExportPath.
        /// </summary>
        public bool IsOverrideExistingFile
        {
            get => OpenFileWindow.OverrideExisting;
            set
            {
                if (IsOverrideExistingFile == value)
                    return;

                OpenFileWindow.OverrideExisting = value;
                OnPropertyChanged(nameof(this.IsOverrideExistingFile));
                OnPropertyChanged(nameof(this.CurrentFolderExportPath));
            }
        }
        #endregion

        #region Max number of rows to be included per new file
        /// <summary>
        /// Kept as text with a case-insensitive comparison; nothing here parses it or checks its
        /// range.
        /// </summary>
        public string MaxRowsPerNewFile
        {
            get => OpenFileWindow.MaxRowsPerNewFile;
            set
            {
                if (string.Equals(OpenFileWindow.MaxRowsPerNewFile, value, StringComparison.OrdinalIgnoreCase))
                    return;

                OpenFileWindow.MaxRowsPerNewFile = value;
                OnPropertyChanged(nameof(this.MaxRowsPerNewFile));

            }
        }
        #endregion

        #region Page Settings

        #region LeftMargin
        /// <summary>
        /// The four margins are stored as given in the shared settings, with no range check here.
        /// </summary>
        public int LeftMargin
        {
            get => OpenFileWindow.LeftMargin;
            set
            {
                if (OpenFileWindow.LeftMargin == value)
                    return;

                OpenFileWindow.LeftMargin = value;
                OnPropertyChanged(nameof(this.LeftMargin));

            }
        }
        #endregion

        #region RightMargin
        public int RightMargin
        {
            get => OpenFileWindow.RightMargin;
            set
            {
                if (OpenFileWindow.RightMargin == value)
                    return;

                OpenFileWindow.RightMargin = value;
                OnPropertyChanged(nameof(this.RightMargin));

            }
        }
        #endregion

        #region TopMargin
        public int TopMargin
        {
            get => OpenFileWindow.TopMargin;
            set
            {
                if (OpenFileWindow.TopMargin == value)
                    return;

                OpenFileWindow.TopMargin = value;
                OnPropertyChanged(nameof(this.TopMargin));

            }
        }
        #endregion

        #region BottomMargin
        public int BottomMargin
        {
            get => OpenFileWindow.BottomMargin;
            set
            {
                if (OpenFileWindow.BottomMargin == value)
                    return;

                OpenFileWindow.BottomMargin = value;
                OnPropertyChanged(nameof(this.BottomMargin));

            }
        }
        #endregion

        #endregion

        #endregion

        #region Outlook PDFFileConverterPro

        #region IsDeleteAuthorOnly
        /// <summary>
        /// Shared static option; a change is stored only when it differs from the current value.
        /// </summary>
        public bool IsDeleteAuthorOnly
        {
            get => OpenFileWindow.VMDeleteAuthorOnly;
            set
            {
                if (IsDeleteAuthorOnly == value)
                    return;

                OpenFileWindow.VMDeleteAuthorOnly = value;
                OnPropertyChanged(nameof(this.IsDeleteAuthorOnly));
            }
        }
        #endregion

        #region IsSaveAsSinglePdf

        public bool IsSaveAsSinglePdf
        {
            get => OpenFileWindow.VMSaveAsSinglePDF;
            set
            {
                if (IsSaveAsSinglePdf == value)
                    return;

                OpenFileWindow.VMSaveAsSinglePDF = value;
                OnPropertyChanged(nameof(this.IsSaveAsSinglePdf));
            }
        }
        #endregion

        #region ImageCompressQualityLevel

        /// <summary>
        /// Stored unchanged in the shared settings; nothing here limits its range.
        /// </summary>
        public int ImageCompressQualityLevel
        {
            get => OpenFileWindow.ImageCompressQualityLevel;
            set
            {
                if (OpenFileWindow.ImageCompressQualityLevel == value)
                    return;

                OpenFileWindow.ImageCompressQualityLevel = value;
                OnPropertyChanged(nameof(this.ImageCompressQualityLevel));
            }
        }
        #endregion

        #region IsConvertToGrayscale

        /// <summary>
        /// Static pass-through with no change notification, unlike the instance properties above.
        /// </summary>
        public static bool IsConvertToGrayscale
        {
            get => OpenFileWindow.IsConvertToGrayscale;
            set => OpenFileWindow.IsConvertToGrayscale = value;
        }
        #endregion

        #region MaxResolution

        /// <summary>
        /// Static like IsConvertToGrayscale, so bindings are not told when it changes.
        /// </summary>
        public static int MaxResolution
        {
            get => OpenFileWindow.MaxResolution;
            set => OpenFileWindow.MaxResolution = value;
        }
        #endregion

        #endregion

        #region Process Info

        /// <summary>
        /// Creates a new token source and a task bound to its token, then starts the task without
        /// awaiting it. LongRunning asks the scheduler for a dedicated thread, and errors are
        /// handled inside RunExportWorker, not by the caller.
        /// </summary>
        private void StartProcessingThread(Action action)
        {
            cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            exportTask = new Task(action, cancellationToken, TaskCreationOptions.LongRunning);
            exportTask.Start();
        }

        /// <summary>
        /// The catch keeps a failing run from faulting the task; the finally block settles every
        /// flag whatever way the run ended.
        /// </summary>
        protected virtual void RunExportWorker()
        {
            try
            {
                ExportProcess();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Constant.LogTitle.FileExport);
                errorMessage = ex.AsErrorString();
            }
            finally
            {
                // On pause or stop, the displayed count becomes the running total, e.g. a resume
                // that skipped two finished folders of 4 and 6 pages shows at least 10.
                if (cancellationToken.IsCancellationRequested)
                {
                    ExportedFileCount = processedItemCount;
                }

                // Opens the output only for a run that was neither paused nor stopped.
                if (IsOpenFolderAfterExport && !IsPauseRequested && !IsStopRequested)
                {
                    OpenExportFolder();
                }

                // Success requires an uncancelled run and a workspace that reports scanning
                // complete; the branch further down covers the not-complete case for the listed
                // products.
                if (!cancellationToken.IsCancellationRequested && ExportWorkspaceViewModel.Instance.IsSceanningCompleted)
                {
                    IsExportSuccessfullyCompleted = true;
                }

                IsExportProcessing = false;
                ExportWorkspaceViewModel.Instance.IsExportProcessing = false;
                // The source is nulled after disposal, so a later pause or stop finds null and its
                // ?. call does nothing.
                cancellationTokenSource.DisposeCancellationTokenSource();
                cancellationTokenSource = null;

                // The paused state is published only after processing is marked false, so both
                // view models show paused rather than processing.
                if (IsPauseRequested)
                {
                    IsExportPaused = true;
                    ExportWorkspaceViewModel.Instance.IsExportPaused = true;
                }

                // A stop clears all progress through ResetProcessView, including both request
                // flags.
                if (IsStopRequested)
                {
                    ResetProcessView();
                }

                RefreshExportProperties();

                // In trial mode, products outside the exclusion list get a success flag that
                // ignores cancellation: it is true when scanning is complete and no pause was
                // requested. Each product then gets its own notification; ImageCompressor and any
                // unmatched product get none. Excluded products see the export-limit notice
                // instead.
                if (GlobalSetting.CurrentInstance.IsTrial)
                {
                    if (!ProductHelper.IsCurrentProduct(EnumProduct.PDFSplitterPro, EnumProduct.BulkFileDeleter, EnumProduct.AtchmntIndexPro, EnumProduct.EDRMConverter))
                    {
                        if (ExportWorkspaceViewModel.Instance.IsSceanningCompleted && !IsPauseRequested)
                            IsExportSuccessfullyCompleted = true;
                        else
                            IsExportSuccessfullyCompleted = false;

                        if (ProductHelper.CurrentProduct == EnumProduct.DocumentCompressor)
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText005);
                        else if (ProductHelper.CurrentProduct == EnumProduct.ImageFileConverter)
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText008);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PDFFileConverterPro, EnumProduct.WordFileConverterPro))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText013);
                        else if (ProductHelper.CurrentProduct == EnumProduct.ExcelFileConverterPro)
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText017);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.OutlookFileConverter))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText022);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.OutlookFileConverterPro))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText023);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PSTMergerForOutlook))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText030);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PSTMergerForCrystal))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText032);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PowerPointFileConverter))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText033);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PDFMerger))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText035);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.WordMerger))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText037);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.ExcelMerger))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText056);
                        else if (ProductHelper.IsCurrentProduct(EnumProduct.PDFCompressor))
                            WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText060);
                        else if (!ProductHelper.IsCurrentProduct(EnumProduct.ImageCompressor))
                        {
                            if (ProductHelper.IsCurrentProduct(EnumProduct.ExcelCompressor))
                                WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText091);
                            else if (ProductHelper.IsCurrentProduct(EnumProduct.WordCompressor))
                                WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText089);
                            else if (ProductHelper.IsCurrentProduct(EnumProduct.PowerPointCompressor))
                                WindowManager.ShowNotificationView(LocalizedTexts.LocalizedText093);
                        }
                    }
                    else
                    {
                        WindowManager.ShowNotificationView(Constant.TrialExportLimitReached);
                    }
                }
                else if (!cancellationToken.IsCancellationRequested &&
                         !ExportWorkspaceViewModel.Instance.IsSceanningCompleted &&
                         ProductHelper.IsCurrentProduct(EnumProduct.DocumentCompressor,
                                                        EnumProduct.ImageFileConverter,
                                                        EnumProduct.PDFFileConverterPro,
                                                        EnumProduct.WordFileConverterPro,
                                                        EnumProduct.ExcelFileConverterPro,
                                                        EnumProduct.PowerPointFileConverter,
                                                        EnumProduct.PDFCompressor,
                                                        EnumProduct.ImageCompressor))
                {
                    IsExportSuccessfullyCompleted = true;
                }

                // Cleared only here, after the open-folder, paused-state and trial checks have all
                // read it.
                if (IsPauseRequested)
                {
                    IsPauseRequested = false;
                }

                // Log rows are added in place, so IsLogReported must be raised by hand.
                // InvalidateRequerySuggested makes command availability be re-evaluated.
                OnPropertyChanged(nameof(this.IsLogReported));
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Walks the shared queue in order and handles each folder inside its own try. A failure is
        /// logged against that folder and the loop moves on. Changing the queue while this loop
        /// runs makes the enumerator throw, and RunExportWorker catches it.
        /// </summary>
        private void ExportProcess()
        {
            foreach (DirectoryItem dirItem in QueuedDirectories)
            {
                try
                {
                    // Folders finished before a pause add their pages and are skipped. This check
                    // runs before the cancellation check, so skipped folders are counted even when
                    // cancellation is pending.
                    if (this.ExportedFolders.Contains(dirItem))
                    {
                        processedItemCount += dirItem.SelectedDirectoryPages;
                        continue;
                    }

                    // Returning from inside the try still runs the finally, so the folder current
                    // at cancellation still gets DocFinished(true).
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    this.CurrentExportFolder = dirItem;
                    // Each folder that reaches this try is bracketed by DocFinished(false) here
                    // and DocFinished(true) in the finally, even on exceptions or skips.
                    dirItem.DocFinished(false);

                    // Only a true result resyncs the running total to the recorded file count,
                    // e.g. skipping a 3-page folder gives 3, then a successful export that
                    // recorded 5 files gives 5.
                    if (ExportItem(dirItem))
                    {
                        processedItemCount = this.ExportedFileCount;
                    }
                }
                catch (Exception ex)
                {
                    LogFolderExport(dirItem, ex.AsErrorString());
                }
                finally
                {
                    dirItem.DocFinished(true);
                }
            }
        }

        /// <summary>
        /// Pause is a cancellation with IsPauseRequested set first, so the worker's finally block
        /// sees the flag. With no running worker the token source is null and only the flag
        /// changes.
        /// </summary>
        protected virtual void CancelExport()
        {
            try
            {
                this.IsPauseRequested = true;
                cancellationTokenSource?.Cancel();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Operation cancelled successfully");
            }
        }

        /// <summary>
        /// Starts a new worker without clearing ExportedFolders, ExportedFiles or ErrorLogs.
        /// ExportProcess then skips the folders finished before the pause and adds their pages to
        /// processedItemCount, which therefore starts again from 0.
        /// </summary>
        protected virtual void ResumeExport()
        {
            try
            {
                processedItemCount = 0;
                // Clears the paused state and marks processing for both view models before the new
                // task starts.
                this.IsExportPaused = null;
                this.IsExportProcessing = true;
                ExportWorkspaceViewModel.Instance.IsExportPaused = null;
                ExportWorkspaceViewModel.Instance.IsExportProcessing = true;
                StartProcessingThread(RunExportWorker);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Constant.LogTitle.OperationCancelled);
            }
        }

        /// <summary>
        /// Asks for a Yes/No confirmation first. When no worker is running, for example after a
        /// pause, it resets at once; otherwise it sets the stop flag and clears any pause request
        /// so the worker's finally block resets instead of pausing.
        /// </summary>
        protected virtual void ConfirmStopExport()
        {
            try
            {
                bool isConfirmed = Winforms.MessageBox.Show(Constant.StopExportConfimation, Constant.ProductTitleName, Winforms.MessageBoxButtons.YesNo, Winforms.MessageBoxIcon.Question) == Winforms.DialogResult.Yes;

                if (isConfirmed == false)
                {
                    return;
                }

                if (IsExportProcessing == false)
                {
                    ResetProcessView();
                }
                else
                {
                    IsStopRequested = true;
                    IsPauseRequested = false;
                }

                // Cancels only the running worker; after a finished run the source is null and the
                // ?. call does nothing.
                cancellationTokenSource?.Cancel();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Constant.LogTitle.OperationCancelled);
            }
        }

        /// <summary>
        /// Runs the close callback through ActionHelper, then clears all progress state; an
        /// exception from either step is logged, not rethrown.
        /// </summary>
        protected virtual void CloseExport()
        {
            try
            {
                Action closeAction = this.CloseAction;

                if (closeAction != null)
                {
                    ActionHelper.ExecuteAction(closeAction);
                }

                this.ResetProcessView();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.AsErrorString());
            }
        }
        #endregion

        #region Miscellaneous

        /// <summary>
        /// Shows a single-selection folder picker. Cancelling leaves ExportPath unchanged; a chosen
        /// folder goes through ExportPath, so it becomes the shared export path.
        /// </summary>
        protected virtual void BrowseForFolder()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Title = Constant.FilePaths.SelectYourFolder;
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                this.ExportPath = dialog.FileName;
            }
        }

        /// <summary>
        /// Protected so subclasses can record an output; it appends in place, adds one to the count
        /// and refreshes bindings, since the setter is bypassed.
        /// </summary>
        protected void RecordExportedFile(string outputFilePath)
        {
            this.ExportedFiles.Add(outputFilePath);
            this.ExportedFileCount = this.ExportedFileCount + 1;
            RefreshExportProperties();
        }

        /// <summary>
        /// Adding a folder here makes ExportProcess skip it on a later resume.
        /// </summary>
        protected void RecordExportedFolder(DirectoryItem dirItem)
        {
            this.ExportedFolders.Add(dirItem);
            RefreshExportProperties();
        }

        /// <summary>
        /// The base version runs VBAPasswordHelper's check with the delete and override flags, the
        /// ExportedFiles lookup and whether the type is CSV. It then returns false, so it never
        /// advances processedItemCount. An exception from the check reaches ExportProcess, which
        /// logs it against the folder.
        /// </summary>
        protected virtual bool ExportItem(DirectoryItem dirItem)
        {
            VBAPasswordHelper.ThrowExceptionIfDocumentIsPasswordProtected(IsDeleteOldFolder, IsOverrideExistingFile, ExportedFiles.Contains, ExportType.IsCSV());
            return false;
        }

        /// <summary>
        /// Raises notifications for values that change without their setters running, such as lists
        /// mutated in place and computed counts.
        /// </summary>
        protected void RefreshExportProperties()
        {
            OnPropertyChanged(nameof(this.CurrentExportFolder));
            OnPropertyChanged(nameof(this.TotalFilesToExportCount));
            OnPropertyChanged(nameof(this.ExportedFolders));
            OnPropertyChanged(nameof(this.TotalCheckedFolders));
            OnPropertyChanged(nameof(this.TotalFolders));
            OnPropertyChanged(nameof(this.ExportedFiles));
            OnPropertyChanged(nameof(this.ExportedFileCount));
        }

        /// <summary>
        /// Logs under the folder's HashFileName but names the individual file's path as the input.
        /// </summary>
        protected void LogFileExport(DirectoryItem dirItem, FileItem fileItem, string exportInformation)
        {
            WriteLogEntry(dirItem.HashFileName, fileItem.SelectedFilePath, exportInformation);
        }

        /// <summary>
        /// Same as LogFileExport, except the input path is the folder's own SelectedFilePath.
        /// </summary>
        protected void LogFolderExport(DirectoryItem dirItem, string exportInformation)
        {
            WriteLogEntry(dirItem.HashFileName, dirItem.SelectedFilePath, exportInformation);
        }

        /// <summary>
        /// Appends one entry in six steps: timestamp, formatted folder path with the input file
        /// name, full input path, separator line, prefixed information, end marker. Each step goes
        /// through the ErrorLogs setter, and the entry adds one to ErrorCount.
        /// </summary>
        protected void WriteLogEntry(string exportedFolderPath, string inputFilePath, string exportInformation)
        {
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryNewLine + DateTime.Now.ToString(Constant.LogEntryDateTimeFormat);
            this.ErrorLogs = string.Concat(this.ErrorLogs, Constant.LogEntryNewLine, FormatFolderPath(exportedFolderPath), Constant.LogEntryPathSeparator, Path.GetFileName(inputFilePath));
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryNewLine + inputFilePath;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntrySeperatorLine;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryPreFixError + exportInformation;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryEnd;
            this.ErrorCount = this.ErrorCount + 1;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Only Path.DirectorySeparatorChar is replaced,
        /// e.g. "a\b" becomes "a" + LogEntryPathSeparator + "b", while forward slashes are kept.
        /// </summary>
        private string FormatFolderPath(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return folderPath;
            }

            string formattedPath = string.Empty;

            for (int index = 0; index < folderPath.Length; index++)
            {
                char character = folderPath[index];

                if (character == Path.DirectorySeparatorChar)
                {
                    formattedPath = formattedPath + Constant.LogEntryPathSeparator;
                }
                else
                {
                    formattedPath = formattedPath + character.ToString();
                }
            }

            return formattedPath;
        }

        /// <summary>
        /// Returns both this view model and the workspace to idle. It clears scanning-complete, the
        /// request flags, the lists and the general info; ErrorCount is left for StartExport to
        /// zero.
        /// </summary>
        private void ResetProcessView()
        {
            this.IsExportPaused = null;
            this.IsExportProcessing = false;
            ExportWorkspaceViewModel.Instance.IsExportPaused = null;
            ExportWorkspaceViewModel.Instance.IsExportProcessing = false;
            this.CurrentExportFolder = null;
            // These Clear calls bypass the setters, which is why RefreshExportProperties is called
            // below.
            this.ExportedFolders.Clear();
            this.ExportedFiles.Clear();
            this.IsPauseRequested = false;
            this.IsStopRequested = false;
            this.ExportedFileCount = 0;
            this.IsExportSuccessfullyCompleted = false;
            ExportWorkspaceViewModel.Instance.IsSceanningCompleted = false;
            this.ErrorLogs = string.Empty;
            RefreshExportProperties();
            this.GeneralExportInfo = string.Empty;
            this.GeneralExportInfoTotalCount = 0;
            this.GeneralExportInfoExportedCount = 0;
            // Empties the existing log list in place, if there is one, rather than replacing it.
            this.mailRaserExportLogRecord?.Clear();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// For PDF products with overwrite on, this opens the first queued directory's
        /// SelectedFilePath, which needs at least one queued item. Otherwise it opens ExportPath.
        /// All other products open the current folder's output path. Process.Start hands the path
        /// to the shell. A path that is missing or was never created is logged.
        /// </summary>
        private void OpenExportFolder()
        {
            try
            {
                if (ProductHelper.CurrentProduct.IsCurrentPDF())
                {
                    if (this.IsOverrideExistingFile)
                    {
                        Process.Start(QueuedDirectories[0].SelectedFilePath);
                        return;
                    }

                    Process.Start(this.ExportPath);
                    return;
                }

                // Reads CurrentFolderExportPath, which needs a current folder.
                Process.Start(this.CurrentFolderExportPath);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.AsErrorString());
            }
        }

        /// <summary>
        /// Hides the success popup without touching any other export state.
        /// </summary>
        private void CloseExportSuccessAlertPopup()
        {
            this.IsExportSuccessfullyCompleted = false;
        }

        /// <summary>
        /// Reads the whole log file, puts the new report at the top so the newest report comes
        /// first, then writes the file back.
        /// </summary>
        protected void SendExportReport(string logEntryPreFixPath, List<Tuple<string, int, string>> exportLogRecord, string exportInformation = "Completed successfully")
        {
            List<string> logLines = FileHelper.ReadAllLines(Constant.LogFilePath.LogEntryExportInfo).ToList();
            List<string> reportLines = BuildExportReport(logEntryPreFixPath, exportLogRecord, exportInformation);
            logLines.InsertRange(0, reportLines);
            FileHelper.WriteAllLines(Constant.LogFilePath.LogEntryExportInfo, logLines);
        }

        /// <summary>
        /// Builds three header lines, then for each record a file line, a count line and an
        /// information line when Item3 is not blank. It ends with a summary or a no-items line and
        /// two blank lines. For example ("a",3,"") and ("b",2,"x") give eleven lines, with a
        /// summary of 5 files over 2 records. The record list must be non-null.
        /// </summary>
        protected List<string> BuildExportReport(string logEntryPreFixPath, List<Tuple<string, int, string>> exportLogRecord, string exportInformation)
        {
            List<string> reportLines = new List<string>();
            reportLines.Add(Constant.LogEntryPreFixSeperator);
            reportLines.Add(logEntryPreFixPath + Constant.LogEntryPreFixDate + DateTime.Now.ToString(Constant.LogEntryReportDateTimeFormat));
            reportLines.Add(Constant.LogEntryPreFixSeperator);

            foreach (Tuple<string, int, string> record in exportLogRecord)
            {
                reportLines.Add(Constant.LogEntryPreFixFile + record.Item1);
                reportLines.Add(Constant.LogEntryPreFixNoOfFilesExportedWithNoError + record.Item2);

                if (!string.IsNullOrWhiteSpace(record.Item3))
                {
                    reportLines.Add(Constant.LogEntryPreFixInformation + record.Item3);
                }
            }

            if (exportLogRecord.Count == 0)
            {
                reportLines.Add(Constant.LogEntryNoItemsExported);
            }
            else
            {
                reportLines.Add(string.Format(Constant.LogEntryExportSummaryFormat, exportLogRecord.Sum(record => record.Item2), exportLogRecord.Count()));
            }

            reportLines.Add(string.Empty);
            reportLines.Add(string.Empty);

            return reportLines;
        }

        /// <summary>
        /// Builds the same entry layout as WriteLogEntry and also adds one to ErrorCount.
        /// </summary>
        protected void WriteReportEntry(string exportedFolderPath, string inputFilePath, string exportInformation)
        {
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryNewLine + DateTime.Now.ToString(Constant.LogEntryDateTimeFormat);
            this.ErrorLogs = string.Concat(this.ErrorLogs, Constant.LogEntryNewLine, FormatFolderPath(exportedFolderPath), Constant.LogEntryPathSeparator, Path.GetFileName(inputFilePath));
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryNewLine + inputFilePath;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntrySeperatorLine;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryPreFixError + exportInformation;
            this.ErrorLogs = this.ErrorLogs + Constant.LogEntryEnd;
            this.ErrorCount = this.ErrorCount + 1;
        }
        #endregion
    }
}
