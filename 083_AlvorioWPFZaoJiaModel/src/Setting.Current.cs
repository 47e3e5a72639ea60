// Own code written for the build: Setting.Current, the user's settings read by path (044's CheckTree reads
// "datagridNode/ColumnWidth"): the text of the element at that path under the root of the user's Config.xml
// (SystemPath.UserConfigPath), "" when the file or the element is missing.
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static partial class Setting
    {
        public static SettingValues Current { get; } = new SettingValues();
    }

    public class SettingValues
    {
        public string this[string path]
        {
            get
            {
                if (!File.Exists(SystemPath.UserConfigPath))
                    return "";
                XElement element = XDocument.Load(SystemPath.UserConfigPath).Root.XPathSelectElement(path);
                return element == null ? "" : element.Value;
            }
        }
    }
}
