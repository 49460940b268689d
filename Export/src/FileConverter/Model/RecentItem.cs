/*
 * Plain record of a recent load: its load type, its path and whether it is a file, with no change
 * notifications.
 */
using FileConverter.Enums;

namespace FileConverter.Model
{
    public class RecentItem
    {
        public RecentItem()
        {

        }

        public EnumLoadType LoadType { get; set; }
        public string Path { get; set; }
        public bool IsFile { get; set; }
    }
}
