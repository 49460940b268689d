// Stand-in for the Windows API Code Pack dialogs, which no registry here serves. It holds only the
// members the program calls; ShowDialog hands on to the Windows Forms folder and file dialogs.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string rawDisplayName, string extensionList)
        {
            DisplayName = rawDisplayName;
            Extensions = extensionList.Split(',', ';').Select(e => e.Trim().TrimStart('*', '.')).Where(e => e.Length > 0).ToList();
        }

        public string DisplayName { get; }

        public List<string> Extensions { get; }
    }

    public sealed class CommonOpenFileDialog
    {
        private string[] fileNames = new string[0];

        public string Title { get; set; }

        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public bool EnsurePathExists { get; set; }

        public bool EnsureFileExists { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public string FileName => fileNames.FirstOrDefault();

        public IEnumerable<string> FileNames => fileNames;

        public CommonFileDialogResult ShowDialog()
        {
            // This stub's folder pick uses the Windows Forms folder browser, which returns one
            // folder and ignores Multiselect and Filters; the Code Pack shows the Windows
            // file-open dialog in folder mode.
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { Description = Title, ShowNewFolderButton = !EnsurePathExists })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    fileNames = new[] { dialog.SelectedPath };
                    return CommonFileDialogResult.Ok;
                }
            }

            using (var dialog = new OpenFileDialog { Title = Title, Multiselect = Multiselect, CheckFileExists = EnsureFileExists, CheckPathExists = EnsurePathExists })
            {
                dialog.Filter = string.Join("|", Filters.Select(f => f.DisplayName + "|" + string.Join(";", f.Extensions.Select(e => "*." + e))));
                if (dialog.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                fileNames = dialog.FileNames;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
