/*
 * Models one folder node in a tree that the UI binds to: a parent link, a list of subfolders, file
 * paths wrapped as FileItem objects, and a check flag that can be true, false or null. Setters
 * ignore unchanged values and raise change notifications through OnPropertyChanged. Checking a
 * folder pushes the value down to every subfolder, and each parent then recomputes its own state
 * from its children. The extension methods walk the tree to look for files anywhere in a subtree
 * or to flatten folders into one sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FileConverter.Model {
    
    public class DirectoryItem : Item {
        private FileConverter.Enums.EnumFolderType folderType;
        
        private DirectoryItem parent;
        
        private System.Collections.Generic.List<DirectoryItem> subFolders;
        
        private long directorySize;
        
        private System.Collections.Generic.List<string> files;
        
        private System.Collections.Generic.List<FileItem> fileItems;
        
        private System.Nullable<bool> _isChecked;
        
        public DirectoryItem() {
            // New folders start unchecked. SubFolders starts as an empty list so that check
            // propagation can loop over it, while Files and FileItems stay null until assigned,
            // which FileCount treats as zero.
            _isChecked = new System.Nullable<bool>(false);
            this.SubFolders = new System.Collections.Generic.List<DirectoryItem>();
        }

		public FileConverter.Enums.EnumFolderType FolderType {
			get {
				return this.folderType;
			}
			set {
				if ((this.folderType == value)) {
					return;
				}
				this.folderType = value;
				this.OnPropertyChanged(Export.ResourceLoader.avm(17461));
			}
		}
		
		public DirectoryItem Parent {
			get {
				return this.parent;
			}
			set {
				if (object.ReferenceEquals(this.parent, value)) {
					return;
				}
				this.parent = value;
				this.OnPropertyChanged(Export.ResourceLoader.avm(17482));
				this.OnPropertyChanged(Export.ResourceLoader.avm(17507));
			}
		}
		
		public System.Collections.Generic.List<DirectoryItem> SubFolders {
			get {
				return this.subFolders;
			}
			set {
				if (object.ReferenceEquals(this.SubFolders, value)) {
					return;
				}
				this.subFolders = value;
				this.OnPropertyChanged(Export.ResourceLoader.avm(17520));
			}
		}
		
		public long DirectorySize {
			get {
				return this.directorySize;
			}
			set {
				if ((this.directorySize == value)) {
					return;
				}
				this.directorySize = value;
				this.OnPropertyChanged(Export.ResourceLoader.avm(17541));
			}
		}
		
		public System.Collections.Generic.List<string> Files {
			get {
				return this.files;
			}
			set {
				if (object.ReferenceEquals(this.Files, value)) {
					return;
				}
				this.files = value;
				// FileItems is rebuilt as a snapshot with one new FileItem per path, so later
				// edits to the Files list are not reflected in it. Passing null makes
				// Enumerable.Select throw ArgumentNullException.
				this.FileItems = System.Linq.Enumerable.ToList<FileItem>(
							System.Linq.Enumerable.Select<string, FileItem>(value, 
							(string path) => new FileItem(path)));
				this.OnPropertyChanged(Export.ResourceLoader.avm(17568));
			}
		}

		public System.Collections.Generic.List<FileItem> FileItems {
			get {
				return this.fileItems;
			}
			set {
				if (object.ReferenceEquals(this.FileItems, value)) {
					return;
				}
				this.fileItems = value;
				this.OnPropertyChanged(Export.ResourceLoader.avm(17579));
				this.OnPropertyChanged(Export.ResourceLoader.avm(17598));
			}
		}
		
		public int FileCount {
			get {
				System.Collections.Generic.List<FileItem> items = this.FileItems;
				if (items == null) {
					return 0;
				}
				return items.Count;
			}
		}

		public System.Nullable<bool> IsChecked {
			get {
				return _isChecked;
			}
			set {
				if (System.Nullable.Equals<bool>(this.IsChecked, value)) {
					return;
				}
				this.SetIsChecked(value, true, true);
				this.OnPropertyChanged(Export.ResourceLoader.avm(17617));
			}
		}
		
		/// <summary>
		/// Stores the state and then propagates it in two directions. It goes down only for true or
		/// false, since null means the children disagree and must keep their own values. It then
		/// goes up so that each ancestor recomputes its state.
		/// </summary>
		private void SetIsChecked(System.Nullable<bool> value, bool updateChildren, bool updateParent) {
			if (value == _isChecked) {
				return;
			}
			_isChecked = value;
			if (updateChildren) {
				if (_isChecked.HasValue) {
					// Children are updated with updateParent false. Otherwise each child would
					// make this folder re-verify partway through the loop, see mixed values, and
					// fall back to null.
					this.SubFolders.ForEach(new System.Action<DirectoryItem>(UpdateChildCheckState));
				}
			}
			if (updateParent) {
				if (this.Parent != null) {
					this.Parent.VerifyCheckState();
				}
			}
			this.OnPropertyChanged(Export.ResourceLoader.avm(17617));
		}
		
		/// <summary>
		/// Takes the first subfolder's state and drops to null as soon as any sibling differs. For
		/// example, children [true, true, false] give true, true, then null with a break. With no
		/// subfolders the result is null. Passing updateChildren false keeps the children's mixed
		/// values intact, and updateParent true carries the recount further up the tree.
		/// </summary>
		private void VerifyCheckState() {
			System.Nullable<bool> state = null;
			int i = 0;
			while (i < this.SubFolders.Count) {
				System.Nullable<bool> current = this.SubFolders[i].IsChecked;
				if (i == 0) {
					state = current;
				}
				else if (state != current) {
					state = null;
					break;
				}
				i += 1;
			}
			this.SetIsChecked(state, false, true);
		}
		
		public System.Guid Id { get; set; }

		public bool IsRootDirectory { get; set; }

		/// <summary>
		/// A folder is a Folder source, a file shown as a folder an Archive, and a group of chosen
		/// files a File source.
		/// </summary>
		public FileConverter.Enums.EnumSourceType SourceType {
			// Any folder type other than Folder or FileAsFolder maps to File.
			get {
				if (this.FolderType == FileConverter.Enums.EnumFolderType.Folder) {
					return FileConverter.Enums.EnumSourceType.Folder;
				}
				return this.FolderType == FileConverter.Enums.EnumFolderType.FileAsFolder ? FileConverter.Enums.EnumSourceType.Archive : FileConverter.Enums.EnumSourceType.File;
			}
		}

		public int TotalCount {
			get {
				return this.FileCount;
			}
		}

		public int SelectedDirectoryPages {
			get {
				return this.FileCount;
			}
		}

		/// <summary>
		/// The folder's name under the export folder.
		/// </summary>
		public string HashFileName {
			get {
				return this.Name;
			}
		}

		public object DirectoryItemExtended { get; set; }

		private bool isActionPreview;

		public bool IsActionPreview {
			get {
				return this.isActionPreview;
			}
			set {
				if ((this.isActionPreview == value)) {
					return;
				}
				this.isActionPreview = value;
				this.OnPropertyChanged("IsActionPreview");
			}
		}

		/// <summary>
		/// The comparison is strict, so 60 files gives false and 61 gives true.
		/// </summary>
		public bool IsMoreThanSixty() {
			return this.FileCount > 60;
		}

		/// <summary>
		/// An export marks the folder busy while it runs and idle once it is finished.
		/// </summary>
		public void DocFinished(bool finished) {
			this.IsProcessing = !finished;
		}

		public string InternalPath {
			get {
				return this.GetInternalPath();
			}
		}
		
		/// <summary>
		/// The path is rebuilt on every access. It walks up to the root and inserts each ancestor's
		/// name at the front. For example, root "A" holding "B" holding "C" gives A\B\C on Windows.
		/// </summary>
		private string GetInternalPath() {
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			names.Add(this.Name);
			DirectoryItem ancestor;
			for (ancestor = this.Parent; (ancestor != null); ancestor = ancestor.Parent) {
				names.Insert(0, ancestor.Name);
			}
			return string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), names);
		}
		
		private void UpdateChildCheckState(DirectoryItem child) {
			child.SetIsChecked(_isChecked, true, false);
		}
    }
    
    public static class DirectoryItemExt {
		/// <summary>
		/// Searches depth-first and stops at the first folder in the subtree that has files. A tree
		/// with no files anywhere returns false.
		/// </summary>
		public static bool HasAnyFolderHasFiles(
			this DirectoryItem directory) {
			if (directory.FileCount > 0) {
				return true;
			}
			if (directory.SubFolders.Count > 0) {
				foreach (DirectoryItem subFolder in directory.SubFolders) {
					if (subFolder.HasAnyFolderHasFiles()) {
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Yields items lazily in pre-order, so each folder comes just before its descendants. For
		/// example, [A containing B containing C, then D] yields A, B, C, D. Null entries are still
		/// yielded but are not descended into.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<DirectoryItem> GetAllDirectoryItems(this System.Collections.Generic.IEnumerable<DirectoryItem> itemslist) {
			foreach (DirectoryItem item in itemslist) {
				yield return item;
				if (item != null) {
					foreach (DirectoryItem child in item.SubFolders.GetAllDirectoryItems()) {
						yield return child;
					}
				}
			}
		}
    }

}
