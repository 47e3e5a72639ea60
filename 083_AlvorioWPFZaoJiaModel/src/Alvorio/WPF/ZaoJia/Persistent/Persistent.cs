// Own code written for the build: the user configuration store the settings read and write (065 SettingsViewModel_Hun).
// Zfbz reads the values of one user configuration of Config.xml (SystemPath.UserConfigPath): the element
// UserEvdebex_<name>, as Settings reads UserEvdebex_Basic and UserEvdebex_Expand, an attribute a key;
// ComposeService keeps named configuration data (kind, name) as JSON files in the same folder.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Persistent
{
    public class Zfbz
    {
        private XElement configuration;

        /// <summary>Takes the user configuration of that name (UserEvdebex_&lt;name&gt;); none when the file or element is missing.</summary>
        public void SetConfiguration(string name)
        {
            string path = SystemPath.UserConfigPath;
            configuration = File.Exists(path) ? XElement.Load(path).Descendants("UserEvdebex_" + name).FirstOrDefault() : null;
        }

        /// <summary>The value stored under the key, "" when there is none.</summary>
        public string GetConfigurations(string key)
        {
            XAttribute attribute = configuration == null ? null : configuration.Attribute(key);
            return attribute == null ? "" : attribute.Value;
        }
    }

    public static class ComposeService
    {
        private static string DataPath(string name, string kind)
        {
            return Path.Combine(Path.GetDirectoryName(SystemPath.UserConfigPath), kind, name + ".json");
        }

        public static void SaveConfigData(object data, string name, string kind)
        {
            string path = DataPath(name, kind);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(data));
        }

        public static void DeleteConfigData(string name, string kind)
        {
            string path = DataPath(name, kind);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
