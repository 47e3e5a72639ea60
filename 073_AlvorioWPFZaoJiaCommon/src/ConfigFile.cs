// Own code written for the build: reads one setting of an XML settings file beside the program, as 044's
// ProjectDivisionViewModel calls it: getInterFile("/Config/Config.xml", "局部设置", "材料分摊查询显示控制").
using System;
using System.IO;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ConfigFile
    {
        /// <summary>
        /// The value of key in the element named section of the file (its attribute, else its child element);
        /// null when the file, the section or the key is missing.
        /// </summary>
        public static string getInterFile(string file, string section, string key)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file.TrimStart('/', '\\'));
            if (!File.Exists(path))
                return null;
            XElement node = XDocument.Load(path).Root;
            node = node == null ? null : (node.Name.LocalName == section ? node : node.Element(section));
            if (node == null)
                return null;
            XAttribute attribute = node.Attribute(key);
            if (attribute != null)
                return attribute.Value;
            XElement child = node.Element(key);
            return child == null ? null : child.Value;
        }
    }
}
