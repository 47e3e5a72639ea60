// Own code written for the build: the cloud-price information files (云造价信息) that 046's UploadYzjInfoView edits
// (YzjInfos: a key GJZ, the file's path, whether it was changed) and saves. No part holds where they are kept: in their
// plainest form, YzjInfo.xml beside the user's Config.xml (<YzjInfo><Row GJZ=".." FilePath=".." /></YzjInfo>).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    public partial class UploadYzjInfoViewModel
    {
        public string FilePath { get; set; } = Path.Combine(Path.GetDirectoryName(SystemPath.UserConfigPath), "YzjInfo.xml");

        private List<YzjInfo> yzjInfos;

        /// <summary>The information files as stored (read on first use).</summary>
        public List<YzjInfo> YzjInfos
        {
            get
            {
                if (yzjInfos == null)
                {
                    yzjInfos = !File.Exists(FilePath) ? new List<YzjInfo>() :
                        XDocument.Load(FilePath).Root.Elements("Row")
                            .Select(r => new YzjInfo { GJZ = (string)r.Attribute("GJZ"), FilePath = (string)r.Attribute("FilePath") })
                            .ToList();
                }
                return yzjInfos;
            }
        }

        /// <summary>Stores the rows as they stand; none counts as changed afterwards.</summary>
        public void Save()
        {
            new XDocument(new XElement("YzjInfo", YzjInfos.Select(i =>
                new XElement("Row", new XAttribute("GJZ", i.GJZ ?? ""), new XAttribute("FilePath", i.FilePath ?? ""))))).Save(FilePath);
            foreach (YzjInfo info in YzjInfos)
                info.Changed = false;
        }
    }

    public class YzjInfo
    {
        /// <summary>The key (关键字) of the information file.</summary>
        public string GJZ { get; set; }
        public string FilePath { get; set; }
        /// <summary>Whether the row was edited since it was read or saved.</summary>
        public bool Changed { get; set; }
    }
}
