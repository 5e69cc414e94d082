/*
 * Replacement for the Windows shell's COM automation (Shell32; there is no COM here): a folder
 * view over the file system that answers a file's name, size and modification time by the shell's
 * column numbers. Other columns are empty.
 */
using System.IO;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object dir)
        {
            return Directory.Exists(dir as string) ? new Folder((string)dir) : null;
        }
    }

    public class Folder
    {
        private readonly string path;

        internal Folder(string path)
        {
            this.path = path;
        }

        public FolderItem ParseName(string name)
        {
            var file = Path.Combine(path, name);
            return File.Exists(file) ? new FolderItem(file) : null;
        }

        public string GetDetailsOf(object item, int column)
        {
            var info = (item as FolderItem)?.Info;
            if (info == null) return string.Empty;
            switch (column)
            {
                case 0: return info.Name;
                case 1: return info.Length.ToString();
                case 3: return info.LastWriteTime.ToString("g");
                default: return string.Empty;
            }
        }
    }

    public class FolderItem
    {
        internal FolderItem(string path)
        {
            Info = new FileInfo(path);
        }

        internal FileInfo Info { get; }
    }
}
