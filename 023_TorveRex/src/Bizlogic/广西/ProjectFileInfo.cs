// The area's project logic (the one TBContext picks for the
// area 广西 by its type name), with the member 023's HtmlShowForm calls: the section name the forms
// show, as the tender file names it (BiaoDuanMC of the project's PBZB.xml), else the project's GCMC.
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.广西
{
    public class ProjectFileInfo : TorveRex.Bizlogic.@global.ProjectFileInfo
    {
        public string GetGCMC(TorveRex.Bizlogic.@global.TBContext context)
        {
            string pbzb = context.ProjectFileInfo.PbzbPath;
            if (!string.IsNullOrEmpty(pbzb) && File.Exists(pbzb))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(pbzb);
                string name = doc.SelectSingleNode("/XiangMuInfo")?.Attributes?["BiaoDuanMC"]?.Value;
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
            }
            return context.ProjectFileInfo.CurrentProject.GCMC;
        }
    }
}
