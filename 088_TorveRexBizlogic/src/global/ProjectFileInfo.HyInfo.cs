// Written for TorveRex.Bizlogic: the member-data import mappings that 061's GetHuiYuanInfo
// (QyHuiYuanZiLiaoEx) walks. Each entry names a feed Type, a target TableName and its column mappings,
// keyed "@<attribute>" as the caller reads them. They are read from the area's HyInfoConfig.xml (the
// file name is chosen; the sources ship none): one element per entry, its attributes the entry's keys.
// Without the file there is no entry, and the import adds nothing.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        public List<Dictionary<string, string>> HyInfoConfig
        {
            get
            {
                var entries = new List<Dictionary<string, string>>();
                string file = Path.Combine(context.GetApplicationStartupPath(), context.Area, "HyInfoConfig.xml");
                if (!File.Exists(file)) return entries;
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.Attributes == null) continue;
                    var entry = new Dictionary<string, string>();
                    foreach (XmlAttribute a in node.Attributes) entry["@" + a.Name] = a.Value;
                    entries.Add(entry);
                }
                return entries;
            }
        }
    }
}
