// The obfuscator's proxy classes that DocumentCompressor_Original.cs calls: each forwards to the
// one member or framework call it stands for.
namespace Export
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using _4n6UI.MVVM;
    using FileConverter.Model;
    using FileConverter.Properties;

    internal sealed class SelfHolder333
    {
        internal static MemoryStream CreateStream(int capacity)
        {
            return new MemoryStream(capacity);
        }
    }

    internal sealed class ObjectFactory
    {
        internal static object Create()
        {
            return new object();
        }
    }

    internal sealed class CommandFactory
    {
        internal static RelayCommand Create(Action execute)
        {
            return new RelayCommand(execute);
        }
    }

    internal sealed class ProcessLauncher
    {
        internal static Process Start(string fileName)
        {
            return Process.Start(fileName);
        }
    }

    internal sealed class SelfHolder149
    {
        internal static string GetLinkUrl()
        {
            return Settings.Default.LinkURL;
        }
    }

    internal sealed class PurchaseLinkProvider
    {
        internal static string GetPurchaseUrl()
        {
            return EditionInfo.PurchaseURL;
        }
    }

    internal sealed class StringCompare
    {
        internal static bool AreEqual(string a, string b, StringComparison comparisonType)
        {
            return string.Equals(a, b, comparisonType);
        }
    }

    internal sealed class SelfHolder202
    {
        internal static bool Equals(string a, string b, StringComparison comparisonType)
        {
            return string.Equals(a, b, comparisonType);
        }
    }

    internal sealed class PropertyNotifier
    {
        internal static void RaisePropertyChanged(ViewModelBase viewModel, string propertyName)
        {
            viewModel.OnPropertyChanged(propertyName);
        }

        internal static void RaiseDependentPropertyChanged(ViewModelBase viewModel, string propertyName)
        {
            viewModel.NotifyPropertyChanged(propertyName);
        }
    }

    internal sealed class ReferenceComparer
    {
        internal static bool AreSame(object a, object b)
        {
            return ReferenceEquals(a, b);
        }
    }

    internal sealed class SelfHolder067
    {
        internal static bool? GetIsLicenseValid(LicenseViewModel viewModel)
        {
            return viewModel.IsLicenseValid;
        }
    }

    internal sealed class LicenseValiditySetter
    {
        internal static void SetIsLicenseValid(LicenseViewModel viewModel, bool? value)
        {
            viewModel.IsLicenseValid = value;
        }
    }

    internal sealed class SelfHolder434
    {
        internal static string GetLicensedEmail(LicenseViewModel viewModel)
        {
            return viewModel.LicensedEmail;
        }
    }

    internal sealed class SelfHolder366
    {
        internal static void SetLicensedEmail(LicenseViewModel viewModel, string value)
        {
            viewModel.LicensedEmail = value;
        }
    }

    internal sealed class LicenseKeyReader
    {
        internal static string GetLicenseKey(LicenseViewModel viewModel)
        {
            return viewModel.LicenseKey;
        }
    }

    internal sealed class SelfHolder013
    {
        internal static void SetLicenseKey(LicenseViewModel viewModel, string value)
        {
            viewModel.LicenseKey = value;
        }
    }

    internal sealed class CloseActionAccessor
    {
        internal static Action GetCloseAction(LicenseViewModel viewModel)
        {
            return viewModel.CloseAction;
        }
    }

    internal sealed class ActionInvoker
    {
        internal static void Invoke(Action action)
        {
            action();
        }
    }

    internal sealed class SelfHolder191
    {
        internal static string GetClipboardText()
        {
            return Clipboard.GetText();
        }
    }

    internal sealed class DocumentFolderChecker
    {
        internal static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    internal sealed class NullableBoolValueReader
    {
        internal static bool GetValueOrDefault(ref bool? value)
        {
            return value.GetValueOrDefault();
        }
    }

    internal sealed class NullableResetter
    {
        internal static void Reset(ref bool? value)
        {
            value = default(bool?);
        }
    }

    internal sealed class SelfHolder027
    {
        internal static int GetHeight(ConversionViewModel viewModel)
        {
            return viewModel.Height;
        }
    }

    internal sealed class ResizeReader
    {
        internal static bool GetResize(ConversionViewModel viewModel)
        {
            return viewModel.Resize;
        }
    }

    internal sealed class WidthReader
    {
        internal static int GetWidth(ConversionViewModel viewModel)
        {
            return viewModel.Width;
        }
    }

    internal sealed class FoldersReader
    {
        internal static ObservableCollection<DirectoryItem> GetFolders(ConversionViewModel viewModel)
        {
            return viewModel.Folders;
        }
    }

    internal sealed class FolderListReader
    {
        internal static List<DirectoryItem> GetFolderList(ConversionViewModel viewModel)
        {
            return viewModel.folders;
        }
    }

    internal sealed class SelfHolder298
    {
        internal static string GetExportFolder(ConversionViewModel viewModel)
        {
            return viewModel.ExportPath;
        }
    }

    internal sealed class SelfHolder217
    {
        internal static string GetExportLocation(ConversionViewModel viewModel)
        {
            return viewModel.ExportPath;
        }
    }

    internal sealed class ExportedFilesReader
    {
        internal static List<string> GetExportedFiles(ConversionViewModel viewModel)
        {
            return viewModel.ExportedFiles;
        }
    }

    internal sealed class SelfHolder353
    {
        internal static int GetCompressionQuality(ConversionViewModel viewModel)
        {
            return viewModel.ImageCompressQualityLevel;
        }
    }

    internal sealed class SelfHolder406
    {
        internal static void SetLimitReached(ConversionViewModel viewModel, bool value)
        {
            viewModel.IsShowExportDetails = value;
        }
    }

    internal sealed class SelfHolder326
    {
        internal static void SetStatusText(ConversionViewModel viewModel, string value)
        {
            viewModel.ShowExportDetails = value;
        }
    }

    internal sealed class ProgressSetter
    {
        internal static void SetProcessedCount(ConversionViewModel viewModel, int value)
        {
            viewModel.ExportedFileCount = value;
        }
    }

    internal sealed class ListAppender
    {
        internal static void Add(List<string> list, string item)
        {
            list.Add(item);
        }
    }

    internal sealed class SelfHolder379
    {
        internal static void Add(List<FileItem> list, FileItem item)
        {
            list.Add(item);
        }
    }

    internal sealed class SelfHolder155
    {
        internal static void Add(List<DirectoryItem> list, DirectoryItem item)
        {
            list.Add(item);
        }
    }

    internal sealed class SelfHolder163
    {
        internal static void Clear(List<string> list)
        {
            list.Clear();
        }
    }

    internal sealed class SelfHolder094
    {
        internal static bool Contains(List<string> list, string item)
        {
            return list.Contains(item);
        }
    }

    internal sealed class SelfHolder100
    {
        internal static int Count(List<DirectoryItem> list)
        {
            return list.Count;
        }
    }

    internal sealed class FileCountReader
    {
        internal static int GetFileCount(DirectoryItem directory)
        {
            return directory.FileCount;
        }
    }

    internal sealed class SelfHolder262
    {
        internal static DirectoryItem CreateDirectoryItem()
        {
            return new DirectoryItem { Files = new List<string>() };
        }
    }

    internal sealed class SelfHolder054
    {
        internal static Guid CreateId()
        {
            return Guid.NewGuid();
        }
    }

    internal sealed class SelfHolder135
    {
        internal static void SetId(DirectoryItem directory, Guid id)
        {
            directory.Id = id;
        }
    }

    internal sealed class DirectoryPathSetter
    {
        internal static void SetPath(DirectoryItem directory, string path)
        {
            directory.Path = path;
        }
    }

    internal sealed class PathResolver
    {
        internal static string GetPath(Item item)
        {
            return item.Path;
        }
    }

    internal sealed class SelfHolder081
    {
        internal static string GetName(DirectoryItem directory)
        {
            return directory.Name;
        }
    }

    internal sealed class SelfHolder344
    {
        internal static List<FileItem> GetFiles(DirectoryItem directory)
        {
            return directory.FileItems;
        }
    }

    internal sealed class FileListEnumerator
    {
        internal static List<FileItem>.Enumerator GetEnumerator(List<FileItem> list)
        {
            return list.GetEnumerator();
        }
    }

    internal sealed class EnumeratorMover
    {
        internal static bool MoveNext(ref List<FileItem>.Enumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    internal sealed class SelfHolder271
    {
        internal static FileItem GetCurrent(ref List<FileItem>.Enumerator enumerator)
        {
            return enumerator.Current;
        }
    }

    internal sealed class CancellationChecker
    {
        internal static bool IsCancellationRequested(ref CancellationToken token)
        {
            return token.IsCancellationRequested;
        }
    }

    internal sealed class FileInfoFactory
    {
        internal static FileInfo Create(string path)
        {
            return new FileInfo(path);
        }
    }

    internal sealed class SelfHolder204
    {
        internal static string GetName(FileInfo file)
        {
            return file.Name;
        }
    }

    internal sealed class SelfHolder312
    {
        internal static string GetExtension(FileInfo file)
        {
            return file.Extension;
        }
    }

    internal sealed class FileLengthReader
    {
        internal static long GetLength(FileInfo file)
        {
            return file.Length;
        }

        internal static long GetOriginalLength(FileInfo file)
        {
            return file.Length;
        }
    }

    internal sealed class SelfHolder243
    {
        internal static void SetPair(ref KeyValuePair<long, double> pair, long key, double value)
        {
            pair = new KeyValuePair<long, double>(key, value);
        }
    }

    internal sealed class CompressionResultSetter
    {
        internal static void SetResult(FileItem file, KeyValuePair<long, double> result)
        {
            file.CompressionResult = result;
        }
    }

    internal sealed class FileSizeSetter
    {
        internal static void SetSize(FileItem file, long size)
        {
            file.Length = size;
        }
    }

    internal sealed class FileDeleter
    {
        internal static void Delete(string path)
        {
            File.Delete(path);
        }
    }

    internal sealed class ExceptionFormatter
    {
        internal static string GetMessage(Exception exception)
        {
            return exception.AsErrorString();
        }
    }

    internal sealed class ExportCounterProvider
    {
        internal static readonly StrongBox<int> Counter = new StrongBox<int>();

        internal static StrongBox<int> GetCounter()
        {
            return Counter;
        }
    }

    internal sealed class ProgressReporter
    {
        internal static void Report(StrongBox<int> counter, bool counted)
        {
            counter.Value += counted ? 1 : 0;
        }
    }

    internal sealed class SelfHolder107
    {
        internal static bool IsBelowLimit(StrongBox<int> counter)
        {
            return counter.Value < SelfHolder446.GetMaxDemoExportFileLimit();
        }
    }

    internal sealed class SelfHolder446
    {
        internal static int GetMaxDemoExportFileLimit()
        {
            return Settings.Default.MaxDemoExportFileLimit;
        }
    }

    internal sealed class PdfSettingsProvider
    {
        internal static int GetSettings()
        {
            return ExportViewModel.MaxResolution;
        }
    }

    internal sealed class ConversionOptionsProvider
    {
        internal static bool GetOptions()
        {
            return ExportViewModel.IsConvertToGrayscale;
        }
    }

    internal sealed class ArgumentBuilder
    {
        internal static string[] CreateArray(int length)
        {
            return new string[length];
        }
    }

    internal sealed class TempPathProvider
    {
        internal static string GetTempFolder()
        {
            return Path.GetTempPath();
        }
    }

    internal sealed class SelfHolder039
    {
        internal static string GetTempFolderPathOfOsDrive()
        {
            return Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "Temp");
        }
    }
}
