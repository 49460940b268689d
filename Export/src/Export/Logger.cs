/*
 * Writes errors to a log file and shows them to the user. Every entry goes through the single
 * Logger instance, whose lock serialises the appends, and MessageHelper logs an error before
 * showing its message box, so the entry is written even if the dialog is left open.
 */
namespace Export
{
    using System;
    using System.IO;
    using FileConverter.Helpers;

    /// <summary>
    /// Appends errors, each with its time, to the program's error log file.
    /// </summary>
    public sealed class Logger
    {
        public static Logger Instance { get; } = new Logger();

        public static void LogError(Exception exception, string title)
        {
            // The entry is the title, a line break, then the full exception text with its stack
            // trace.
            Instance.Error(title + Constant.LogEntryNewLine + exception.ToStr());
        }

        public void Error(string message)
        {
            // The lock keeps entries from different threads of this process from interleaving
            // within the file.
            lock (this)
            {
                // CreateDirectory does nothing when the folder exists, so the folder is recreated
                // only if it was removed.
                Directory.CreateDirectory(Path.GetDirectoryName(Constant.LogFilePath.ErrorLog));
                File.AppendAllText(Constant.LogFilePath.ErrorLog, DateTime.Now.ToString(Constant.LogEntryDateTimeFormat) + " " + message + Constant.LogEntryNewLine);
            }
        }
    }

    public static class MessageHelper
    {
        /// <summary>
        /// Logs the error, then shows the message.
        /// </summary>
        public static void ShowError(Exception exception, string message)
        {
            // The error is logged before the modal box opens, since Show blocks until the user
            // closes it.
            Logger.LogError(exception, message);
            System.Windows.MessageBox.Show(message, Constant.ProductTitleName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }

        public static void LogError(string message)
        {
            Logger.Instance.Error(message);
        }

        public static System.Windows.MessageBoxResult Show(string text, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(text, Constant.ProductTitleName, buttons, icon);
        }
    }

    public static class UIHelper
    {
        public static void RefreshCommands()
        {
            // Makes WPF ask every command's CanExecute again, so buttons update after state that
            // the command manager cannot observe changes.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
    }
}
