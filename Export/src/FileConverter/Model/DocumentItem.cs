/*
 * Models one node of a checkable tree built from file-system paths, for data binding. The node
 * holds a path and exposes its name parts, page counts and page-selection flags, with its children
 * in Document and a link up in Parent. Every setter returns early on an unchanged value and
 * otherwise raises PropertyChanged, and the Path setter also raises the names of the properties
 * computed from it. IsChecked is three-state and spreads through the tree: setting it pushes a
 * definite value down to all descendants, then each ancestor reached through Parent recomputes
 * itself from its children.
 */
using System;
using System.Collections.Generic;
using _4n6UI.MVVM;

namespace FileConverter.Model
{
    public class DocumentItem : NotifyUIBase
    {
        #region Constructor

        /// <summary>
        /// Fields are assigned directly, so the starting values raise no notifications and the
        /// initial checked state does not spread through SetIsChecked. Document starts as an empty
        /// list, so the child loops in SetIsChecked and VerifyCheckState have a list to walk.
        /// </summary>
        public DocumentItem()
        {
            this.isSelected = false;
            this.isChecked = true;
            this.IsExpanded = false;
            this.selectedPageNumbers = string.Empty;
            this.Document = new List<DocumentItem>();
        }

        #endregion

        #region Property

        private string path;		
		public string Path 
        { 
            get
            {
                return path; 
            }
            set
            {
                if (string.Equals(path, value, StringComparison.Ordinal))
                    return;

                this.path = value;
                OnPropertyChanged("Path");
                // Name, NameWithExtension, ParentFilePath, Extension and IsFolder have no fields
                // of their own and are recomputed from Path on each read, so bound views are told
                // to read them again here.
                OnPropertyChanged("Name");
                OnPropertyChanged("NameWithExtension");
                OnPropertyChanged("ParentFilePath");
                OnPropertyChanged("Extension");
                OnPropertyChanged("IsFolder");
            }
        }
        /// <summary>
        /// For Path C:\docs\report.pdf, Name is report, NameWithExtension is report.pdf,
        /// ParentFilePath is C:\docs and Extension is .pdf; a null Path gives null for each.
        /// </summary>
        public string Name { get { return System.IO.Path.GetFileNameWithoutExtension(this.Path); } }
        public string NameWithExtension { get { return System.IO.Path.GetFileName(this.Path); } }
        public string ParentFilePath { get { return System.IO.Path.GetDirectoryName(this.Path); } }
        public string Extension { get { return System.IO.Path.GetExtension(this.Path); } }

        private List<string> files;
        public List<string> Files
        {
            get { return this.files; }
            set
            {
                // Compared by reference: assigning a different list with the same contents raises
                // Files, while adding to or removing from the current list raises nothing.
                if (object.ReferenceEquals(this.files, value))
                    return;

                this.files = value;
                OnPropertyChanged("Files");
            }
        }

        private int groupIndex;		
		public int GroupIndex 
        { 
            get
            {
                return groupIndex; 
            }
            set
            {
                if (groupIndex == value)
                    return;

                this.groupIndex = value;
                OnPropertyChanged("GroupIndex");
            }
        }

        private int totalPages;		
		public int TotalPages 
        { 
            get
            {
                return totalPages; 
            }
            set
            {
                if (totalPages == value)
                    return;

                this.totalPages = value;
                OnPropertyChanged("TotalPages");
            }
        }

        private int currentPage;
        public int CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                if (currentPage == value)
                    return;

                this.currentPage = value;
                OnPropertyChanged("CurrentPage");
            }
        }

        private bool isSelected;		
		public bool IsSelected 
        { 
            get
            {
                return isSelected; 
            }
            set
            {
                if (isSelected == value)
                    return;

                this.isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private bool? isChecked;
        public bool? IsChecked
        {
            get { return this.isChecked; }
            set
            {
                if (Nullable.Equals(this.isChecked, value))
                    return;

                // A value set from outside travels both ways: down to every descendant and up
                // through each Parent.
                this.SetIsChecked(value, true, true);
                OnPropertyChanged("IsChecked");
            }
        }

        private bool isLoaded;		
		public bool IsLoaded 
        { 
            get
            {
                return isLoaded; 
            }
            set
            {
                if (isLoaded == value)
                    return;

                this.isLoaded = value;
                OnPropertyChanged("IsLoaded");
            }
        }

        private bool isExpanded;		
		public bool IsExpanded 
        { 
            get
            {
                return isExpanded; 
            }
            set
            {
                if (isExpanded == value)
                    return;

                this.isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private bool isAllPages;		
		public bool IsAllPages 
        { 
            get
            {
                return isAllPages; 
            }
            set
            {
                if (isAllPages == value)
                    return;

                this.isAllPages = value;
                OnPropertyChanged("IsAllPages");
            }
        }

        private bool isSelectedPages;
        public bool IsSelectedPages
        {
            get
            {
                return isSelectedPages;
            }
            set
            {
                if (isSelectedPages == value)
                    return;

                this.isSelectedPages = value;
                OnPropertyChanged("IsSelectedPages");
            }
        }

        public bool IsFolder
        {
            get
            {
                // True only for an existing folder at Path; a file, a missing path or no path gives
                // false. The disk is queried on every read.
                return System.IO.Directory.Exists(this.Path);
            }
        }

        private string selectedPageNumbers;
        public string SelectedPageNumbers
        {
            get { return this.selectedPageNumbers; }
            set
            {
                if (string.Equals(this.selectedPageNumbers, value, StringComparison.Ordinal))
                    return;

                this.selectedPageNumbers = value;
                this.OnPropertyChanged("SelectedPageNumbers");
            }
        }

        /// <summary>
        /// Child nodes of this one. Putting a child in this list does not set its Parent, and a
        /// child whose Parent is null does not report its check changes back here.
        /// </summary>
        private List<DocumentItem> document;
        public List<DocumentItem> Document
        {
            get { return this.document; }
            set
            {
                if (object.ReferenceEquals(this.document, value))
                    return;

                this.document = value;
                this.OnPropertyChanged("Document");
            }
        }

        /// <summary>
        /// VerifyCheckState is reached upward only through this link, and a null Parent ends the
        /// upward pass at this node.
        /// </summary>
        private DocumentItem parent;
        public DocumentItem Parent
        {
            get { return this.parent; }
            set
            {
                if (object.ReferenceEquals(this.parent, value))
                    return;

                this.parent = value;
                this.OnPropertyChanged("Parent");
            }
        }

        private bool isProcessing;		
		public bool IsProcessing 
        { 
            get
            {
                return isProcessing; 
            }
            set
            {
                if (isProcessing == value)
                    return;

                this.isProcessing = value;
                OnPropertyChanged("IsProcessing");
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The early return on an unchanged value ends both passes: a child already holding the
        /// value skips its own subtree, and an ancestor whose recomputed state is unchanged stops
        /// the climb.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (Nullable.Equals(this.isChecked, value))
                return;

            this.isChecked = value;

            // A null state is never pushed down, so making a node mixed leaves its children as
            // they are. Children get updateParent false, so none of them calls VerifyCheckState on
            // this node while it is still being set.
            if (updateChildren && this.isChecked.HasValue)
                this.Document.ForEach(delegate(DocumentItem child) { child.SetIsChecked(this.isChecked, updateParent: false, updateChildren: true); });
            if (updateParent && this.Parent != null)
                this.Parent.VerifyCheckState();

            this.OnPropertyChanged("IsChecked");
        }

        /// <summary>
        /// Children true, true, true give true; true, false give null at the second child; true,
        /// null also give null, since null compares unequal to true. An empty Document leaves state
        /// at null.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? state = null;
            for (int i = 0; i < this.Document.Count; ++i)
            {
                bool? current = this.Document[i].IsChecked;
                if (i == 0)
                    state = current;
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            // updateChildren is false so the derived value, above all null, is not written back
            // over the children it came from; updateParent true carries the recompute on to the
            // next ancestor.
            this.SetIsChecked(state, updateChildren: false, updateParent: true);
        }

        #endregion
    }
}
