namespace Export
{
    using System.Collections.ObjectModel;
    using FileConverter.Model;

    public sealed class DirectoryItemCollection : ObservableCollection<DirectoryItem>
    {
    }

    /// <summary>
    /// The folder tree part of the workspace and what of it an export has taken.
    /// </summary>
    public sealed class WorkspaceExplorer
    {
        public ExplorerSelection Selection { get; } = new ExplorerSelection();
    }

    public sealed class ExplorerSelection
    {
        public DirectoryItemCollection ExportedItems { get; set; }

        public DirectoryItemCollection CurrentItems { get; set; }

        public bool IsExported { get; set; }
    }
}
