/*
 * Holds one file-system entry for data binding: a path with name parts and a FileInfo computed
 * from it, a stored length, display flags, a three-state selection, an opaque Tag, a hash with a
 * duplicate flag, and a parent file path with its name and size. Every setter returns early on an
 * unchanged value and otherwise raises PropertyChanged; the Path and ParentFilePath setters also
 * raise the computed properties that depend on them. The class has no logic linking its fields,
 * and FileDetail, ParentFileLength and IsFolder query the disk on each read.
 */
using System;
using System.IO;
using _4n6UI.MVVM;

namespace FileConverter.Model
{
    public class Item : NotifyUIBase
    {
        #region Constructor

        /// <summary>
        /// Entries start enabled and visible; the other flags start false and IsSelected starts
        /// null. The fields are set directly, so construction raises no notifications.
        /// </summary>
        public Item()
        {
            this.isEnable = true;
            this.isVisible = true;
        }

        #endregion

        #region Property

        private string name;		
		public string Name 
        { 
            get
            {
                return name; 
            }
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;

                this.name = value;
                OnPropertyChanged("Name");
            }
        }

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
                // These five are computed from Path on each read rather than stored, so bound
                // views must be told to read them again.
                OnPropertyChanged("FileDetail");
                OnPropertyChanged("FileName");
                OnPropertyChanged("FileNameOnly");
                OnPropertyChanged("FileExtension");
                OnPropertyChanged("IsFolder");
            }
        }

        /// <summary>
        /// A stored value set from outside; it is not read from disk and need not match
        /// FileDetail.Length.
        /// </summary>
        private long length;		
		public long Length 
        { 
            get
            {
                return length; 
            }
            set
            {
                if (length == value)
                    return;

                this.length = value;
                OnPropertyChanged("Length");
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

        /// <summary>
        /// Nullable, so unlike IsEnable it has a third, unset state; Nullable.Equals treats two
        /// nulls as equal, so setting null twice raises the event only once.
        /// </summary>
        private bool? isSelected;		
		public bool? IsSelected 
        { 
            get
            {
                return isSelected; 
            }
            set
            {
                if (Nullable.Equals(isSelected, value))
                    return;

                this.isSelected = value;
                OnPropertyChanged("IsSelected");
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

        private bool isEnable;		
		public bool IsEnable 
        { 
            get
            {
                return isEnable; 
            }
            set
            {
                if (isEnable == value)
                    return;

                this.isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }

        private bool isStrike;		
		public bool IsStrike 
        { 
            get
            {
                return isStrike; 
            }
            set
            {
                if (isStrike == value)
                    return;

                this.isStrike = value;
                OnPropertyChanged("IsStrike");
            }
        }

        private bool isVisible;		
		public bool IsVisible 
        { 
            get
            {
                return isVisible; 
            }
            set
            {
                if (isVisible == value)
                    return;

                this.isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        private object tag;		
		public object Tag 
        { 
            get
            {
                return tag; 
            }
            set
            {
                // Compared by reference: a value type boxed anew on each assignment is a new
                // object, so setting the same number again still raises Tag.
                if (object.ReferenceEquals(tag, value))
                    return;

                this.tag = value;
                OnPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// Creates a new FileInfo on every read; the FileInfo constructor throws when Path is null
        /// or empty.
        /// </summary>
        public FileInfo FileDetail { get { return new FileInfo(this.Path); } }
        public string FileName { get { return System.IO.Path.GetFileName(this.Path); } }
        /// <summary>
        /// For Path C:\in\scan.tif, FileName is scan.tif, FileNameOnly is scan and FileExtension is
        /// .tif.
        /// </summary>
        public string FileNameOnly { get { return System.IO.Path.GetFileNameWithoutExtension(this.Path); } }
        public string FileExtension { get { return System.IO.Path.GetExtension(this.Path); } }
        /// <summary>
        /// The source path an export reads this entry from.
        /// </summary>
        public string SelectedFilePath { get { return this.Path; } }

        /// <summary>
        /// Stored flag; nothing in this class derives it from HashCode.
        /// </summary>
        private bool isDuplicate;
        public bool IsDuplicate
        {
            get { return this.isDuplicate; }
            set
            {
                if (this.isDuplicate == value)
                    return;

                this.isDuplicate= value;
                this.OnPropertyChanged("IsDuplicate");
            }
        }

        private byte[] hashCode;
        public byte[] HashCode
        {
            get { return this.hashCode; }
            set
            {
                // Reference comparison only: a new array holding the same bytes raises HashCode,
                // while changing bytes inside the current array raises nothing.
                if (object.ReferenceEquals(this.hashCode, value))
                    return;

                this.hashCode = value;
                this.OnPropertyChanged("HashCode");
            }
        }

        private string parentFilePath;		
		public string ParentFilePath 
        { 
            get
            {
                return parentFilePath; 
            }
            set
            {
                if (string.Equals(parentFilePath, value, StringComparison.Ordinal))
                    return;

                this.parentFilePath = value;
                OnPropertyChanged("ParentFilePath");
                OnPropertyChanged("ParentFileName");
                OnPropertyChanged("ParentFileLength");
            }
        }
        public string ParentFileName { get { return System.IO.Path.GetFileName(this.ParentFilePath); } }
        /// <summary>
        /// Reads file metadata on every read; FileInfo.Length throws FileNotFoundException when no
        /// file exists at ParentFilePath, and a null path throws in the constructor.
        /// </summary>
        public long ParentFileLength { get { return (new FileInfo(this.ParentFilePath)).Length; } }

        public bool IsFolder
        {
            get
            {
                // True only for an existing folder at Path; a file, a missing path or no path gives
                // false. The disk is queried on every read.
                return System.IO.Directory.Exists(this.Path);
            }
        }

        #endregion
    }
}
