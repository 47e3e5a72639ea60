// Written for TorveRex.Bizlogic: the ZBFileInfo member 034's tender view calls: the tender
// documents listed in a stored PBZB file's content (as GetZBFileTender reads them from the open tender).
using System.Data;
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.@global
{
    public partial class ZBFileInfo
    {
        public virtual DataView GetZBFileTenderFromPBZB(byte[] content)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            if (content != null && content.Length > 0)
            {
                doc.Load(new MemoryStream(content));
            }
            return ZBFileTable(doc).DefaultView;
        }
    }
}
