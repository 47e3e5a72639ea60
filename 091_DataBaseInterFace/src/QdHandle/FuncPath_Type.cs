using System.Collections.Generic;

namespace QdHandle
{
    /// <summary>
    /// The file kind the host (108) passes to fixAreaFolder and CheckXsd. The numbers are the ztblb
    /// values QdFunctions works with: 0 tender, 1 bid, 2 control price; None gives no schema (-1,
    /// as fixAreaFolder(string, string) gives for an unknown file type).
    /// </summary>
    public enum FuncPath_Type
    {
        None = -1,
        Zb = 0,
        Tb = 1,
        Bd = 2
    }

    public partial class QdFunctions
    {
        public bool fixAreaFolder<T>(T xmlpath, FuncPath_Type type)
        {
            return this.fixAreaFolder(xmlpath, (int)type);
        }

        public List<string> CheckXsd(string filepath, FuncPath_Type type)
        {
            return this.CheckXsd(filepath, (int)type);
        }
    }
}
