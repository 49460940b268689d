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
            FullPath = path;
        }
    }
}
