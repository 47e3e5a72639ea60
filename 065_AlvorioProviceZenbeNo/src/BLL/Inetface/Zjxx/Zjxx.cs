// Own code written for the build: the project-information (造价信息) store ZaoJia_Gc_Jzgc reads and writes
// by path keys such as "_Ext._Property/ZszbGcLx": the part before the last '/' names the property sheet,
// the rest the value's key. It hands on to CommonMethod's store (the open unit project's sheets).
using Alvorio.WPF.ZaoJia.Common;

namespace BLL.Inetface.Zjxx
{
    public static class Zjxx
    {
        static void Split(string path, out string sheet, out string key)
        {
            int i = path.LastIndexOf('/');
            sheet = i < 0 ? "" : path.Substring(0, i);
            key = path.Substring(i + 1);
        }

        /// <summary>The text stored under the path; "" when none is stored.</summary>
        public static string GetValue(string path)
        {
            string sheet, key;
            Split(path, out sheet, out key);
            return CommonMethod.GetMethod().GetValue(key, sheet) ?? "";
        }

        public static bool SetValue(string path, string value)
        {
            string sheet, key;
            Split(path, out sheet, out key);
            return CommonMethod.GetMethod().SetValue(key, sheet, value);
        }
    }
}
