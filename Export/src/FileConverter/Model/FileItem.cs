using _4n6UI.MVVM;

namespace FileConverter.Model
{
    public class FileItem : Item
    {
        public FileItem()
        {
        }

        public FileItem(string path)
        {
            // Name keeps only the last path segment: "C:\docs\a.pdf" gives "a.pdf".
            Name = System.IO.Path.GetFileName(path);
            Path = path;
        }

        private System.Collections.Generic.KeyValuePair<long, double> compressionResult;
        /// <summary>
        /// Length of the compressed copy and the share of the original size it saved.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<long, double> CompressionResult
        {
            get
            {
                return compressionResult;
            }
            set
            {
                this.compressionResult = value;
                OnPropertyChanged("CompressionResult");
            }
        }
    }
}
