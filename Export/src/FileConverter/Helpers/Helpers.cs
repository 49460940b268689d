using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Export;
using FileConverter.Enums;

namespace FileConverter.Helpers
{
    public static class ProductHelper
    {
        public static EnumProduct CurrentProduct => CurrentProductProvider.GetProduct();

        public static bool IsCurrentProduct(params EnumProduct[] products)
        {
            return CurrentProduct.In(products);
        }
    }

    public static class WindowManager
    {
        /// <summary>
        /// Shows the message on the UI thread, so the export worker can call it too.
        /// </summary>
        public static void ShowNotificationView(string message)
        {
            Application.Current.Dispatcher.Invoke(() => MessageBox.Show(message, Constant.ProductTitleName, MessageBoxButton.OK, MessageBoxImage.Information));
        }
    }

    public static class FileHelper
    {
        public static void EnsureDirectory(bool create, string path)
        {
            if (create)
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// A file not written yet reads as no lines.
        /// </summary>
        public static IEnumerable<string> ReadAllLines(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        public static void WriteAllLines(string path, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }

    public static class StringHelper
    {
        public static string SafeTrim(string value)
        {
            return value?.Trim();
        }
    }

    public static class ActionHelper
    {
        public static void ExecuteAction(Action action)
        {
            action();
        }
    }

    public static class VBAPasswordHelper
    {
        /// <summary>
        /// Refuses an export while a queued document that is not exported yet is password
        /// protected: an encrypted Office document is a compound file holding an EncryptedPackage
        /// stream, an encrypted PDF names an /Encrypt dictionary. A CSV export reads no such
        /// documents.
        /// </summary>
        public static void ThrowExceptionIfDocumentIsPasswordProtected(bool isDeleteOldFolder, bool isOverrideExistingFile, Func<string, bool> isAlreadyExported, bool isCsv)
        {
            if (isCsv)
            {
                return;
            }

            foreach (string path in OpenFileWindow.DirectoryList.SelectMany(folder => folder.Files ?? new List<string>()).Where(path => !isAlreadyExported(path)))
            {
                byte[] content = File.ReadAllBytes(path);
                if (Encoding.Unicode.GetString(content).Contains("EncryptedPackage") || Encoding.ASCII.GetString(content).Contains("/Encrypt"))
                {
                    throw new InvalidOperationException("The document is password protected: " + path);
                }
            }
        }
    }
}
