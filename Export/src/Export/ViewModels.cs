/*
 * Holds the view models and helpers behind a file-compression export screen. ConversionViewModel
 * walks each DirectoryItem and sends each file not yet in ExportedFiles to a PDF, Word,
 * spreadsheet, presentation or image compressor chosen by extension. It measures the output
 * against the source and records the folder as finished unless the run was cancelled.
 * LicenseViewModel keeps an email and key pair, revalidates it through LicenseManager whenever
 * either changes, saves valid pairs to UserSettings and refreshes bindings through
 * ViewModelBase.NotifyAllProperties. Demo mode, queried from LicenseManager throughout, writes to
 * a temporary folder, deletes each output after measuring it and flags when the export counter
 * reaches its limit.
 */
using _4n6UI.MVVM;
using FileConverter.Enums;
using FileConverter.Model;
using FileConverter.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Export
{
    internal sealed partial class BufferPool
    {
        private static readonly object syncRoot;

        private static readonly int maxValue;

        private static readonly int minValue;

        private static readonly MemoryStream firstBuffer;

        private static readonly MemoryStream secondBuffer;

        private static readonly byte marker;

        /// <summary>
        /// Runs once, before BufferPool is first used. The streams are first read from
        /// Presentation.StreamBuffer.Buffer and then replaced, so afterwards both fields hold
        /// separate new zero-capacity MemoryStreams. maxValue and minValue span the full int range.
        /// </summary>
        static BufferPool()
        {
            firstBuffer = Presentation.StreamBuffer.Buffer;
            secondBuffer = Presentation.StreamBuffer.Buffer;
            maxValue = int.MaxValue;
            minValue = int.MinValue;
            firstBuffer = new MemoryStream(0);
            secondBuffer = new MemoryStream(0);
            syncRoot = new object();
        }
    }
    /// <summary>
    /// Win32 interop declarations: direct kernel32 and user32 imports, plus delegate types that
    /// GetProcAddress results are marshaled into, so native functions looked up at run time from a
    /// LoadLibrary handle can be called with a fixed signature.
    /// </summary>
    internal sealed class NativeMethods
    {
        /// <summary>
        /// Sequential layout keeps the six pointer-sized fields in declaration order, matching the
        /// record NtQueryInformationProcess fills. Each field is IntPtr, so the record size follows
        /// the process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal sealed class ProcessBasicInformation
        {
            internal IntPtr Reserved1;

            internal IntPtr PebBaseAddress;

            internal IntPtr Reserved2;

            internal IntPtr Reserved3;

            internal IntPtr UniqueProcessId;

            internal IntPtr InheritedFromUniqueProcessId;
        }

        /// <summary>
        /// NtQueryInformationProcess shape for filling ProcessBasicInformation. The class instance
        /// is marshaled as a pointer to its fields, and the length argument tells the native side
        /// the record size in bytes.
        /// </summary>
        internal delegate int NtQueryInformationProcessDelegate([In] IntPtr ProcessHandle, int ProcessInformationClass, NativeMethods.ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);

        /// <summary>
        /// Same native function, but the output is a single uint written through an out parameter
        /// instead of a record.
        /// </summary>
        internal delegate int NtQueryInformationProcessDebugPortDelegate([In] IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);

        internal delegate int IsDebuggerPresentDelegate();

        /// <summary>
        /// The managed string is marshaled as a null-terminated ANSI buffer for the native call.
        /// </summary>
        internal delegate void OutputDebugStringDelegate([MarshalAs(UnmanagedType.LPStr)][In] string lpOutputString);

        /// <summary>
        /// pbDebuggerPresent is passed by ref so the native side can write its result into the
        /// caller's int. The int return follows the Win32 BOOL convention, where nonzero means
        /// success.
        /// </summary>
        internal delegate int CheckRemoteDebuggerPresentDelegate([In] IntPtr hProcess, ref int pbDebuggerPresent);

        /// <summary>
        /// Callback signature for window enumeration, consumed by EnumWindowsDelegate. A delegate
        /// passed to native code must stay referenced while native code may call it, or the garbage
        /// collector can reclaim it.
        /// </summary>
        internal delegate int EnumWindowsProcDelegate(IntPtr wnd, IntPtr lParam);

        internal delegate int EnumWindowsDelegate(NativeMethods.EnumWindowsProcDelegate lpEnumFunc, IntPtr lParam);

        internal static uint LastErrorCode = 0U;

        internal static uint CurrentProcessId;

        internal static int ProcessStatus;

        private static bool isInitialized = false;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError([In] uint dwErrCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle([In] IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess([In] uint dwDesiredAccess, [In] int bInheritHandle, [In] uint dwProcessId);

        /// <summary>
        /// Binds the GetCurrentProcessId export under a different managed name.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessIdValue();

        /// <summary>
        /// CharSet.Auto, with ExactSpelling left false, lets the marshaler pick the wide or ANSI
        /// export and convert the path to match. SetLastError = true keeps the Win32 error of a
        /// failed load readable through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadLibrary([In] string lpLibFileName);

        /// <summary>
        /// Each GetProcAddress overload binds the same export but declares a different delegate
        /// return type, so the marshaler wraps the returned function pointer in that type. Names
        /// are passed as ANSI because GetProcAddress only takes ANSI procedure names.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.NtQueryInformationProcessDelegate GetProcAddressNtQuery([In] IntPtr hModule, [In] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.NtQueryInformationProcessDebugPortDelegate GetProcAddressDebugPort([In] IntPtr hModule, [In] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.CheckRemoteDebuggerPresentDelegate GetProcAddressRemoteDebugger([In] IntPtr hModule, [In] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.IsDebuggerPresentDelegate GetProcAddressIsDebuggerPresent([In] IntPtr hModule, [In] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.OutputDebugStringDelegate GetProcAddressOutputDebugString([In] IntPtr hModule, [In] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NativeMethods.EnumWindowsDelegate GetProcAddressEnumWindows([In] IntPtr hModule, [In] string lpProcName);

        /// <summary>
        /// The StringBuilder must have at least nMaxCount characters of capacity, since nMaxCount
        /// tells the native side how much it may write.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName([In] IntPtr hWnd, [In][Out] StringBuilder lpClassName, [In] int nMaxCount);
    }
    /// <summary>
    /// Exposes one command that passes the URL stored in Settings.Default.LinkURL to Process.Start.
    /// </summary>
    public sealed class OpenLinkViewModel : ViewModelBase
    {
        /// <summary>
        /// A new RelayCommand is built on every read, so two reads of this property return
        /// different instances.
        /// </summary>
        public RelayCommand OpenlinkCommand
        {
            get
            {
                return new RelayCommand(ExecuteOpenLink);
            }
        }

        private void OpenLink()
        {
            // Nothing here catches exceptions from Process.Start, so a failed launch propagates to
            // whoever executes the command.
            Process.Start(Settings.Default.LinkURL);
        }

        private void ExecuteOpenLink()
        {
            OpenLink();
        }
    }
    /// <summary>
    /// Tracks a user-entered email and key and a three-state validity flag. Changing either text
    /// triggers Revalidate, which asks LicenseManager and saves the pair to UserSettings only when
    /// it is valid.
    /// </summary>
    public sealed class LicenseViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts null. After Revalidate runs with both fields filled, it holds the
        /// LicenseManager.Validate result.
        /// </summary>
        private bool? isLicenseValid;

        private Action closeAction;

        private string licensedEmail = "";

        private string licenseKey = "";

        public string LicensedEmail
        {
            get
            {
                return licensedEmail;
            }
            set
            {
                // Equal values, compared with a StringComparison read from EmbeddedResources,
                // return early, so a no-op assignment raises no notification and triggers no
                // revalidation.
                if (StringCompare.AreEqual(licensedEmail, value, (StringComparison)EmbeddedResources.GetInt32(1564)))
                {
                    return;
                }

                licensedEmail = value;
                // The notification fires before Revalidate, so bindings see the new email while
                // validity is being recomputed.
                PropertyNotifier.RaisePropertyChanged(this, ResourceLoader.GetString(5265));
                Revalidate();
            }
        }

        public string LicenseKey
        {
            get
            {
                return licenseKey;
            }
            set
            {
                if (StringCompare.AreEqual(licenseKey, value, (StringComparison)EmbeddedResources.GetInt32(1568)))
                {
                    return;
                }

                // Same order as the email setter: store, notify, then Revalidate, so every real
                // key change is checked immediately.
                licenseKey = value;
                PropertyNotifier.RaisePropertyChanged(this, ResourceLoader.GetString(5292));
                Revalidate();
            }
        }

        public bool? IsLicenseValid
        {
            get
            {
                return isLicenseValid;
            }
            set
            {
                // Compares against the value read back through SelfHolder067.GetIsLicenseValid
                // rather than the field. Nullable.Equals treats two nulls as equal, and a null
                // never equals true or false.
                if (Nullable.Equals(SelfHolder067.GetIsLicenseValid(this), value))
                {
                    return;
                }

                isLicenseValid = value;
                PropertyNotifier.RaisePropertyChanged(this, ResourceLoader.GetString(5313));
            }
        }

        public Action CloseAction
        {
            get
            {
                return closeAction;
            }
            set
            {
                if (ReferenceComparer.AreSame(closeAction, value))
                {
                    return;
                }

                closeAction = value;
                // Two notifications, one for each resource-loaded property name, are raised after
                // the delegate is stored.
                PropertyNotifier.RaisePropertyChanged(this, ResourceLoader.GetString(5342));
                PropertyNotifier.RaisePropertyChanged(this, ResourceLoader.GetString(3671));
            }
        }

        public RelayCommand BuyNowCommand
        {
            get
            {
                // CommandFactory.Create runs on each read, so every binding read gets a fresh
                // command wrapping BuyNow. The same holds for CloseCommand and PasteCommand.
                return CommandFactory.Create(new Action(BuyNow));
            }
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return CommandFactory.Create(new Action(Close));
            }
        }

        public RelayCommand PasteCommand
        {
            get
            {
                return CommandFactory.Create(new Action(Paste));
            }
        }

        /// <summary>
        /// Loads the saved pair from UserSettings through the SelfHolder setters. It then calls
        /// Revalidate directly, so validity is computed even when the loaded values change nothing.
        /// </summary>
        public override void Initialize()
        {
            SelfHolder366.SetLicensedEmail(this, UserSettings.GetLicensedEmail());
            SelfHolder013.SetLicenseKey(this, UserSettings.GetLicenseKey());
            Revalidate();
        }

        private void OpenPurchasePage()
        {
            Process process = ProcessLauncher.Start(PurchaseLinkProvider.GetPurchaseUrl());
        }

        private void Close()
        {
            // The action is read once into a local and null-checked, so an unset CloseAction makes
            // Close do nothing.
            Action action = CloseActionAccessor.GetCloseAction(this);
            if (action != null)
            {
                ActionInvoker.Invoke(action);
            }
        }

        private void PasteLicenseKey()
        {
            SelfHolder013.SetLicenseKey(this, SelfHolder191.GetClipboardText());
        }

        /// <summary>
        /// Both email and key must be non-empty for a check to run. Example: with the email filled
        /// and the key empty, Validate is skipped and validity is set to the reset nullable. With
        /// both filled and Validate returning true, true is stored, both values are written to
        /// UserSettings and properties are refreshed. With Validate returning false, false is
        /// stored but nothing is saved.
        /// </summary>
        public void Revalidate()
        {
            Nullable<bool> nullable = default;
            if (!DocumentFolderChecker.IsNullOrEmpty(SelfHolder434.GetLicensedEmail(this)) && !DocumentFolderChecker.IsNullOrEmpty(LicenseKeyReader.GetLicenseKey(this)))
            {
                LicenseValiditySetter.SetIsLicenseValid(this, new Nullable<bool>(LicenseManager.Validate(SelfHolder434.GetLicensedEmail(this), LicenseKeyReader.GetLicenseKey(this))));
                nullable = SelfHolder067.GetIsLicenseValid(this);
                // GetValueOrDefault yields false for a null value, so only a true result saves the
                // pair.
                if (NullableBoolValueReader.GetValueOrDefault(ref nullable))
                {
                    UserSettings.SetLicensedEmail(SelfHolder434.GetLicensedEmail(this));
                    UserSettings.SetLicenseKey(LicenseKeyReader.GetLicenseKey(this));
                }
                // Runs after every completed check, pass or fail, so the six notifications in
                // ViewModelBase.NotifyAllProperties always follow a validation.
                base.NotifyAllProperties();
                return;
            }

            // The empty-field branch skips validation, leaves UserSettings untouched and does not
            // call NotifyAllProperties.
            LicenseViewModel viewModel = this;
            NullableResetter.Reset(ref nullable);
            LicenseValiditySetter.SetIsLicenseValid(viewModel, nullable);
        }

        private void BuyNow()
        {
            OpenPurchasePage();
        }

        private void Paste()
        {
            PasteLicenseKey();
        }
    }
    public sealed partial class ConversionViewModel : ExportViewModel
    {
        /// <summary>
        /// Folders holds the input DirectoryItems. FinishedFolders receives one new DirectoryItem
        /// for each folder that ExportItem completes without cancellation.
        /// </summary>
        private ObservableCollection<DirectoryItem> folderCollection;

        private List<DirectoryItem> folderList;

        /// <summary>
        /// The four extension lists are filled once in the constructor and are tested in a fixed
        /// order by CompressFile.
        /// </summary>
        private List<string> wordExtensions;

        private List<string> imageExtensions;

        private List<string> spreadsheetExtensions;

        private List<string> presentationExtensions;

        /// <summary>
        /// Height, Resize and Width have no backing field: every read and write goes straight to
        /// UserSettings, so the values persist beyond this instance. The setter skips both the
        /// write and the notification when the value is unchanged.
        /// </summary>
        public int Height
        {
            get
            {
                return UserSettings.GetHeight();
            }
            set
            {
                if (Height != value)
                {
                    UserSettings.SetHeight(value);
                    OnPropertyChanged(ResourceLoader.GetString(5367));
                }
            }
        }

        /// <summary>
        /// In CompressFile, Resize decides whether Height and Width or resource-loaded defaults are
        /// passed to the image compressor.
        /// </summary>
        public bool Resize
        {
            get
            {
                return UserSettings.GetResize();
            }
            set
            {
                if (Resize != value)
                {
                    UserSettings.SetResize(value);
                    OnPropertyChanged(ResourceLoader.GetString(5380));
                }
            }
        }

        public int Width
        {
            get
            {
                return UserSettings.GetWidth();
            }
            set
            {
                if (Width != value)
                {
                    UserSettings.SetWidth(value);
                    OnPropertyChanged(ResourceLoader.GetString(5393));
                }
            }
        }

        public ObservableCollection<DirectoryItem> Folders
        {
            get
            {
                return this.folderCollection;
            }
            set
            {
                // Uses reference equality, so reassigning the same collection raises nothing,
                // while a different collection holding the same items still notifies.
                if (!ReferenceEquals(Folders, value))
                {
                    this.folderCollection = value;
                    OnPropertyChanged(ResourceLoader.GetString(3306));
                }
            }
        }

        public List<DirectoryItem> FinishedFolders
        {
            get
            {
                return folderList;
            }
            set
            {
                if (!ReferenceEquals(FinishedFolders, value))
                {
                    folderList = value;
                    OnPropertyChanged(ResourceLoader.GetString(5404));
                }
            }
        }

        /// <summary>
        /// Builds the lists from EnumLoadType values read out of EmbeddedResources, each mapped to
        /// an extension by LoadTypeExtensions.GetExtension. The lists get nine word, seven image,
        /// seven spreadsheet and nine presentation entries.
        /// </summary>
        public ConversionViewModel()
        {
            List<string> wordTypes = new List<string>();
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1636)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1640)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1644)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1648)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1652)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1656)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1660)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1664)));
            wordTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1668)));
            this.wordExtensions = wordTypes;
            List<string> imageTypes = new List<string>();
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1672)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1676)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1680)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1684)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1688)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1692)));
            imageTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1696)));
            this.imageExtensions = imageTypes;
            List<string> spreadsheetTypes = new List<string>();
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1700)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1704)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1708)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1712)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1716)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1720)));
            spreadsheetTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1724)));
            this.spreadsheetExtensions = spreadsheetTypes;
            List<string> presentationTypes = new List<string>();
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1728)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1732)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1736)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1740)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1744)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1748)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1752)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1756)));
            presentationTypes.Add(LoadTypeExtensions.GetExtension((EnumLoadType)EmbeddedResources.GetInt32(1760)));
            this.presentationExtensions = presentationTypes;
        }

        /// <summary>
        /// Compresses each file of one folder that is not yet in ExportedFiles, collecting results
        /// into a new DirectoryItem. That item is added to FinishedFolders only if the run was not
        /// cancelled. Exceptions are logged for the folder and swallowed. The outer finally runs on
        /// every call, including the early return for an empty folder, so ExportedFileCount and the
        /// demo limit check are always updated.
        /// </summary>
        protected override bool ExportItem(DirectoryItem directory)
        {
            KeyValuePair<long, double> keyValuePair = default;
            DirectoryItem directoryItem;
            string outputFolder;
            try
            {
                // An empty folder returns the resource-loaded flag without creating any output,
                // but the outer finally block still runs.
                if (directory.FileCount == 0)
                {
                    return EmbeddedResources.GetInt32(1572) != 0;
                }

                // The result item gets a new Guid and the source path, so it is distinct from the
                // input DirectoryItem.
                directoryItem = new DirectoryItem { Files = new List<string>() };
                directoryItem.Id = Guid.NewGuid();
                directoryItem.Path = directory.Path;
                // The output folder is named after the input folder under ExportPath. It is
                // prepared on disk only outside demo mode, since demo output is written elsewhere.
                outputFolder = Path.Combine(ExportPath, directory.Name);
                if (!LicenseManager.IsDemo())
                {
                    ExportOutput.PrepareFolder(ExportPath, outputFolder);
                }

                List<FileItem>.Enumerator enumerator = directory.FileItems.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        FileItem fileItem = enumerator.Current;
                        // Cancellation is checked before each file, so a file already being
                        // compressed finishes and the loop stops before the next one.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        // Paths already in ExportedFiles are skipped. Because the set is cleared
                        // only when a folder completes, a rerun after cancellation does not
                        // compress the same files again.
                        if (!ExportedFiles.Contains(fileItem.Path))
                        {
                            FileInfo fileInfo = new FileInfo(fileItem.Path);
                            string outputPath;
                            if (LicenseManager.IsDemo())
                            {
                                // Demo output goes to the shared temp folder instead of the output
                                // folder, and is deleted below once its size is measured.
                                outputPath = Path.Combine(ViewModelBase.TempFolderPath, fileInfo.Name);
                            }
                            else
                            {
                                outputPath = Path.Combine(outputFolder, fileInfo.Name);
                            }

                            // The adjusted path returned here is the one CompressFile writes to
                            // and the one measured and deleted below.
                            outputPath = ExportOutput.GetUniqueFileName(outputPath);
                            CompressFile(fileItem.Path, fileInfo, outputPath);
                            // The path is recorded only after compression returns, so a file whose
                            // compression throws is not marked as exported.
                            RecordExportedFile(fileItem.Path);
                            // The second argument comes from different resource entries in demo
                            // and licensed mode.
                            ProgressReporter.Report(ExportCounterProvider.GetCounter(), (LicenseManager.IsDemo() ? EmbeddedResources.GetInt32(1580) : EmbeddedResources.GetInt32(1576)) != 0);
                            // For an extension in no list, CompressFile calls no compressor, so no
                            // output exists and no size or savings are recorded.
                            if (File.Exists(outputPath))
                            {
                                long compressedLength = new FileInfo(outputPath).Length;
                                // Savings scale the output-to-source ratio. Example: for a
                                // 1000-byte source and a 250-byte output, the ratio 0.25 is
                                // multiplied by resource double 1592 and subtracted from resource
                                // double 1584. The arithmetic is in double, so a zero-length
                                // source gives infinity or NaN instead of throwing.
                                double savings = EmbeddedResources.GetDouble(1584) - compressedLength * EmbeddedResources.GetDouble(1592) / fileInfo.Length;
                                // One specific savings value, read from resources, is swapped for
                                // another before being stored.
                                double recordedSavings = savings == EmbeddedResources.GetDouble(1600) ? EmbeddedResources.GetDouble(1608) : savings;
                                keyValuePair = new KeyValuePair<long, double>(compressedLength, recordedSavings);
                                fileItem.CompressionResult = keyValuePair;
                                if (LicenseManager.IsDemo())
                                {
                                    File.Delete(outputPath);
                                }
                            }

                            // Length and the FileItems entry are set for every processed file,
                            // even when no output was measured.
                            fileItem.Length = fileInfo.Length;
                            directoryItem.FileItems.Add(fileItem);
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }

                // Only an uncancelled run records the folder as finished and clears ExportedFiles.
                // On cancel, the partial DirectoryItem is dropped and the exported paths are kept.
                if (!cancellationToken.IsCancellationRequested)
                {
                    FinishedFolders.Add(directoryItem);
                    RecordExportedFolder(directory);
                    ExportedFiles.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the folder, including one from a compressor, ends this
                // folder's loop and is logged against the folder instead of propagating.
                string textError = ex.AsErrorString();
                LogFolderExport(directory, textError);
            }
            finally
            {
                // In demo mode, once the export counter fails SelfHolder107.IsBelowLimit, the
                // limit flag is set and LocalizedText093 becomes the status text.
                if (LicenseManager.IsDemo() && !SelfHolder107.IsBelowLimit(ExportCounterProvider.GetCounter()))
                {
                    SelfHolder406.SetLimitReached(this, EmbeddedResources.GetInt32(1616) != 0);
                    SelfHolder326.SetStatusText(this, LocalizedTexts.LocalizedText093);
                }

                // This counts finished folders, not files.
                ExportedFileCount = FinishedFolders.Count;
            }

            // The same resource-loaded flag is returned after a completed, cancelled or failed
            // folder.
            return EmbeddedResources.GetInt32(1620) != 0;
        }

        /// <summary>
        /// Picks one compressor by the source extension, and the first match wins. PDF is matched
        /// by direct string comparison, then the word, spreadsheet, presentation and image lists
        /// are tried. Only images get size arguments, and only the PDF, word and image compressors
        /// get the grayscale flag.
        /// </summary>
        private void CompressFile(string sourcePath, FileInfo fileInfo, string outputPath)
        {
            FileContext context = new FileContext();
            context.File = fileInfo;
            if (string.Equals(context.File.Extension, ResourceLoader.GetString(2672), (StringComparison)EmbeddedResources.GetInt32(1624)))
            {
                PdfCompressor.Compress(sourcePath, outputPath, ImageCompressQualityLevel, MaxResolution, IsConvertToGrayscale);
                return;
            }

            if (wordExtensions.Any(context.MatchesWordExtension))
            {
                WordCompressor.Compress(sourcePath, outputPath, ImageCompressQualityLevel, IsConvertToGrayscale);
                return;
            }

            if (spreadsheetExtensions.Any(context.MatchesSpreadsheetExtension))
            {
                SpreadsheetConverter.Compress(sourcePath, outputPath, ImageCompressQualityLevel);
                return;
            }

            if (presentationExtensions.Any(context.MatchesPresentationExtension))
            {
                PresentationConverter.Compress(sourcePath, outputPath, ImageCompressQualityLevel);
                return;
            }

            if (imageExtensions.Any(context.MatchesImageExtension))
            {
                // With Resize off, resource-loaded values replace Height and Width, so the stored
                // dimensions are not used.
                ImageCompressor.Compress(sourcePath, outputPath, ImageCompressQualityLevel, Resize ? Height : EmbeddedResources.GetInt32(1628), Resize ? Width : EmbeddedResources.GetInt32(1632), IsConvertToGrayscale);
            }
        }

        private sealed partial class FileContext
        {
            /// <summary>
            /// The field is set before the extension checks run, and the Matches methods passed to
            /// Any are bound to this same instance.
            /// </summary>
            public FileInfo File;
        }
    }
    /// <summary>
    /// Ninety-three strings loaded through ResourceLoader.GetString when the class is first used.
    /// Field initializers run in declaration order at type initialization.
    /// </summary>
    public static class LocalizedTexts
    {
        public static string LocalizedText001 = ResourceLoader.GetString(5419);

        public static string LocalizedText002 = ResourceLoader.GetString(5480);

        public static string LocalizedText003 = ResourceLoader.GetString(5537);

        public static string LocalizedText004 = ResourceLoader.GetString(5717);

        public static string LocalizedText005 = ResourceLoader.GetString(5786);

        public static string LocalizedText006 = ResourceLoader.GetString(5901);

        public static string LocalizedText007 = ResourceLoader.GetString(5998);

        public static string LocalizedText008 = ResourceLoader.GetString(6091);

        public static string LocalizedText009 = ResourceLoader.GetString(6190);

        public static string LocalizedText010 = ResourceLoader.GetString(6247);

        public static string LocalizedText011 = ResourceLoader.GetString(6324);

        public static string LocalizedText012 = ResourceLoader.GetString(6353);

        public static string LocalizedText013 = ResourceLoader.GetString(6414);

        public static string LocalizedText014 = ResourceLoader.GetString(6576);

        public static string LocalizedText015 = ResourceLoader.GetString(6695);

        public static string LocalizedText016 = ResourceLoader.GetString(6768);

        public static string LocalizedText017 = ResourceLoader.GetString(6875);

        public static string LocalizedText018 = ResourceLoader.GetString(7021);

        public static string LocalizedText019 = ResourceLoader.GetString(7072);

        public static string LocalizedText020 = ResourceLoader.GetString(7131);

        public static string LocalizedText021 = ResourceLoader.GetString(7220);

        public static string LocalizedText022 = ResourceLoader.GetString(7313);

        public static string LocalizedText023 = ResourceLoader.GetString(7473);

        public static string LocalizedText024 = ResourceLoader.GetString(7613);

        public static string LocalizedText025 = ResourceLoader.GetString(7678);

        public static string LocalizedText026 = ResourceLoader.GetString(7763);

        public static string LocalizedText027 = ResourceLoader.GetString(7798);

        public static string LocalizedText028 = ResourceLoader.GetString(7865);

        public static string LocalizedText029 = ResourceLoader.GetString(7924);

        public static string LocalizedText030 = ResourceLoader.GetString(8015);

        public static string LocalizedText031 = ResourceLoader.GetString(8191);

        /// <summary>
        /// LocalizedText032, LocalizedText035 and LocalizedText037 all use id 8230, so they hold
        /// the same text.
        /// </summary>
        public static string LocalizedText032 = ResourceLoader.GetString(8230);

        public static string LocalizedText033 = ResourceLoader.GetString(8343);

        public static string LocalizedText034 = ResourceLoader.GetString(8565);

        public static string LocalizedText035 = ResourceLoader.GetString(8230);

        public static string LocalizedText036 = ResourceLoader.GetString(8662);

        public static string LocalizedText037 = ResourceLoader.GetString(8230);

        public static string LocalizedText038 = ResourceLoader.GetString(8834);

        public static string LocalizedText039 = ResourceLoader.GetString(8913);

        public static string LocalizedText040 = ResourceLoader.GetString(9028);

        public static string LocalizedText041 = ResourceLoader.GetString(9164);

        public static string LocalizedText042 = ResourceLoader.GetString(9263);

        public static string LocalizedText043 = ResourceLoader.GetString(9324);

        public static string LocalizedText044 = ResourceLoader.GetString(9355);

        public static string LocalizedText045 = ResourceLoader.GetString(9382);

        public static string LocalizedText046 = ResourceLoader.GetString(9491);

        public static string LocalizedText047 = ResourceLoader.GetString(9554);

        public static string LocalizedText048 = ResourceLoader.GetString(9615);

        public static string LocalizedText049 = ResourceLoader.GetString(9664);

        public static string LocalizedText050 = ResourceLoader.GetString(9747);

        public static string LocalizedText051 = ResourceLoader.GetString(9792);

        public static string LocalizedText052 = ResourceLoader.GetString(9829);

        public static string LocalizedText053 = ResourceLoader.GetString(9900);

        public static string LocalizedText054 = ResourceLoader.GetString(9971);

        public static string LocalizedText055 = ResourceLoader.GetString(10181);

        public static string LocalizedText056 = ResourceLoader.GetString(10236);

        public static string LocalizedText057 = ResourceLoader.GetString(10446);

        public static string LocalizedText058 = ResourceLoader.GetString(10622);

        public static string LocalizedText059 = ResourceLoader.GetString(10665);

        public static string LocalizedText060 = ResourceLoader.GetString(10712);

        public static string LocalizedText061 = ResourceLoader.GetString(10835);

        public static string LocalizedText062 = ResourceLoader.GetString(10884);

        public static string LocalizedText063 = ResourceLoader.GetString(10977);

        public static string LocalizedText064 = ResourceLoader.GetString(11038);

        public static string LocalizedText065 = ResourceLoader.GetString(11099);

        public static string LocalizedText066 = ResourceLoader.GetString(11150);

        public static string LocalizedText067 = ResourceLoader.GetString(11193);

        public static string LocalizedText068 = ResourceLoader.GetString(11228);

        public static string LocalizedText069 = ResourceLoader.GetString(11261);

        public static string LocalizedText070 = ResourceLoader.GetString(11597);

        public static string LocalizedText071 = ResourceLoader.GetString(11656);

        public static string LocalizedText072 = ResourceLoader.GetString(11753);

        public static string LocalizedText073 = ResourceLoader.GetString(11814);

        public static string LocalizedText074 = ResourceLoader.GetString(11861);

        public static string LocalizedText075 = ResourceLoader.GetString(11928);

        public static string LocalizedText076 = ResourceLoader.GetString(12025);

        public static string LocalizedText077 = ResourceLoader.GetString(12140);

        public static string LocalizedText078 = ResourceLoader.GetString(12342);

        public static string LocalizedText079 = ResourceLoader.GetString(12604);

        public static string LocalizedText080 = ResourceLoader.GetString(12659);

        public static string LocalizedText081 = ResourceLoader.GetString(12766);

        public static string LocalizedText082 = ResourceLoader.GetString(12869);

        public static string LocalizedText083 = ResourceLoader.GetString(12938);

        public static string LocalizedText084 = ResourceLoader.GetString(13088);

        public static string LocalizedText085 = ResourceLoader.GetString(13294);

        public static string LocalizedText086 = ResourceLoader.GetString(13397);

        public static string LocalizedText087 = ResourceLoader.GetString(13430);

        public static string LocalizedText088 = ResourceLoader.GetString(13497);

        public static string LocalizedText089 = ResourceLoader.GetString(13536);

        public static string LocalizedText090 = ResourceLoader.GetString(13698);

        public static string LocalizedText091 = ResourceLoader.GetString(13775);

        public static string LocalizedText092 = ResourceLoader.GetString(13999);

        /// <summary>
        /// ConversionViewModel.ExportItem sets this as status text when the demo limit is reached.
        /// </summary>
        public static string LocalizedText093 = ResourceLoader.GetString(14028);
    }
    /// <summary>
    /// Joins resource strings and folder names into one argument string.
    /// </summary>
    public static class CommandLineBuilder
    {
        public static string GetArgumentPrefix()
        {
            return ResourceLoader.GetString(14294);
        }

        /// <summary>
        /// The array length and every slot index come from EmbeddedResources, so output order
        /// follows those index values, not the order of assignment. string.Concat treats any slot
        /// left null as empty. ResourceLoader string 90 fills two of the slots.
        /// </summary>
        public static string BuildArguments()
        {
            string[] array = new string[EmbeddedResources.GetInt32(1780)];
            array[EmbeddedResources.GetInt32(1784)] = ResourceLoader.GetString(90);
            array[EmbeddedResources.GetInt32(1788)] = GetArgumentPrefix();
            array[EmbeddedResources.GetInt32(1792)] = ResourceLoader.GetString(14345);
            array[EmbeddedResources.GetInt32(1796)] = AppFolderName.Value;
            array[EmbeddedResources.GetInt32(1800)] = ResourceLoader.GetString(90);
            array[EmbeddedResources.GetInt32(1804)] = AppDataFolderName.Value;
            return string.Concat(array);
        }
    }
    /// <summary>
    /// Exposes license, edition and product state by querying LicenseManager and providers on every
    /// read. These getters hold no state, so bindings learn of changes only through
    /// NotifyAllProperties.
    /// </summary>
    public class ViewModelBase : ObservableViewModel
    {
        /// <summary>
        /// Computed once, at type initialization, from the user temp path. Demo exports in
        /// ConversionViewModel write here.
        /// </summary>
        public static string TempFolderPath = Path.Combine(Path.GetTempPath(), AppDataFolderName.Value);

        private EnumLoadType currentLoadType;

        public EnumEdition Edition
        {
            get
            {
                return EditionProvider.GetEdition();
            }
        }

        public bool IsDemo
        {
            get
            {
                return LicenseManager.IsDemo();
            }
        }

        public bool IsLicensed
        {
            get
            {
                return LicenseManager.IsLicensed();
            }
        }

        public bool IsStandardEdition
        {
            get
            {
                return LicenseManager.IsStandardEdition();
            }
        }

        public bool IsProEdition
        {
            get
            {
                return LicenseManager.IsProEdition();
            }
        }

        public bool IsEnterpriseEdition
        {
            get
            {
                return LicenseManager.IsEnterpriseEdition();
            }
        }

        public int MaxDemoExportFileLimit
        {
            get
            {
                return SelfHolder446.GetMaxDemoExportFileLimit();
            }
        }

        public EnumLoadType CurrentLoadType
        {
            get
            {
                return this.currentLoadType;
            }
            set
            {
                // Setting the same load type again raises no notification.
                if (this.currentLoadType != value)
                {
                    this.currentLoadType = value;
                    OnPropertyChanged(ResourceLoader.GetString(14354));
                }
            }
        }

        /// <summary>
        /// Combines the root of the drive holding the system directory with Temp, recomputed on
        /// each read. The folder is not created here.
        /// </summary>
        public static string TempFolderPathOfOsDrive
        {
            get
            {
                return Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "Temp");
            }
        }

        /// <summary>
        /// Raises six change notifications by resource-loaded names. LicenseViewModel.Revalidate
        /// calls this after each completed check.
        /// </summary>
        internal void NotifyAllProperties()
        {
            NotifyPropertyChanged(ResourceLoader.GetString(4708));
            NotifyPropertyChanged(ResourceLoader.GetString(14385));
            NotifyPropertyChanged(ResourceLoader.GetString(14398));
            NotifyPropertyChanged(ResourceLoader.GetString(14419));
            NotifyPropertyChanged(ResourceLoader.GetString(14454));
            NotifyPropertyChanged(ResourceLoader.GetString(14479));
        }

        public EnumProduct Product
        {
            get
            {
                // Read from CurrentProductProvider on every access, with no notification of its
                // own.
                return CurrentProductProvider.GetProduct();
            }
        }
    }
}
