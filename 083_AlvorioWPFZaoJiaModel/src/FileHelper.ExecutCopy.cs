// Own code written for the build: FileHelper.ExecutCopy, which 089's GridSelectionView calls before it lists
// a grid's saved layout: the layout shipped with the program (<folder>\<name>.xml under the program's folder)
// is copied to the user's layout path when that path names no file yet.
using System.IO;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static partial class FileHelper
    {
        public static void ExecutCopy(string folder, string name, string path)
        {
            if (string.IsNullOrEmpty(path) || File.Exists(path)) return;
            string shipped = Path.Combine(AppPath(), folder, name + ".xml");
            if (!File.Exists(shipped)) return;
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.Copy(shipped, path);
        }
    }
}
