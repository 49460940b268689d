/*
 * Tests ConversionViewModel's export on folders built in a temporary folder: Execute queues the
 * checked folders that hold files and keeps the completion action, and ExportItem, a private
 * method reached by reflection, records each folder it handles in demo mode and logs a folder that
 * fails. ExportWorkspaceViewModel.Instance is shared by the process, so each test sets its
 * AllFolders first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Export;
using FileConverter.Model;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class ExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            ProgramStart.Ensure();
            Directory.CreateDirectory(Path.Combine(folder, "source"));
            Directory.CreateDirectory(Path.Combine(folder, "export"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ExecuteQueuesTheCheckedFoldersThatHoldFilesAndKeepsTheCompletion()
        {
            DirectoryItem root = Folder("root", "a.pdf");
            DirectoryItem withFiles = Folder("reports", "b.docx");
            DirectoryItem empty = Folder("empty");
            root.SubFolders = new List<DirectoryItem> { withFiles, empty };
            // Parent links let the check marks settle upward; checking root then checks both
            // children.
            root.SubFolders.ForEach(child => child.Parent = root);
            root.IsChecked = true;
            // The private folder is in AllFolders but unchecked, so it must stay out of the queue.
            ExportWorkspaceViewModel.Instance.AllFolders = new List<DirectoryItem> { root, Folder("private", "c.xlsx") };
            ConversionViewModel export = new ConversionViewModel();
            Action completed = () => { };

            export.Execute(completed);

            // empty is checked but holds no files, so only root and reports are queued, in that
            // order.
            Assert.Equal(new[] { root, withFiles }, export.QueuedDirectories);
            Assert.Equal(2, export.TotalCheckedFolders);
            Assert.Same(completed, export.CloseAction);
        }

        /// <summary>
        /// The export worker's step for one folder (the worker itself also refreshes WPF commands,
        /// which cannot run here). The program is a demo: nothing is written to the export folder.
        /// </summary>
        [Fact]
        public void ExportItemRecordsTheFolderInDemoModeAndLogsAFolderThatFails()
        {
            DirectoryItem source = Folder("source", "a.txt", "b.txt");
            ExportWorkspaceViewModel.Instance.AllFolders = new List<DirectoryItem> { source };
            ConversionViewModel export = new ConversionViewModel { ExportPath = Path.Combine(folder, "export") };
            export.Execute(() => { });

            ExportItem(export, source);

            Assert.Equal(new[] { source }, export.ExportedFolders);
            Assert.Equal(1, export.ExportedFileCount);
            Assert.Empty(Directory.GetFileSystemEntries(export.ExportPath));
            Assert.Equal(0, export.ErrorCount);

            // A null ExportPath makes the next folder fail; the failure must be counted and its
            // path written to ErrorLogs instead of thrown, and the folder must not be recorded as
            // exported.
            export.ExportPath = null;
            DirectoryItem failing = Folder("failing", "c.txt");
            ExportItem(export, failing);

            Assert.Equal(1, export.ErrorCount);
            Assert.Contains(failing.Path, export.ErrorLogs);
            Assert.DoesNotContain(failing, export.ExportedFolders);
        }

        private static void ExportItem(ConversionViewModel export, DirectoryItem directory)
        {
            // Invoke wraps any exception in TargetInvocationException and the test expects none,
            // so ExportItem must catch its own failures.
            typeof(ConversionViewModel).GetMethod("ExportItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { directory });
        }

        private DirectoryItem Folder(string name, params string[] files)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(path);
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(path, file), "content of " + file);
            }
            // Files holds full paths, built from the same names the loop just wrote.
            return new DirectoryItem { Name = name, Path = path, Files = files.Select(file => Path.Combine(path, file)).ToList() };
        }
    }
}
