// Written for TorveRex.Bizlogic: call forms of ProjectFileInfo's file members that 052's
// bill forms use (fmFXBJB, ucMultiQD, QDExcelIn), handed on to the written members.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// GetFile with a sixth flag, which every caller passes as true; what false would change is
        /// not in the sources, so it is handed on as GetFile(RealName, FileCatalog, FileType, isMergeBak, ZBDYTimes).
        /// </summary>
        public virtual string GetFile(string RealName, string FileCatalog, string FileType, bool isMergeBak, int ZBDYTimes, bool isNewest)
        {
            return GetFile(RealName, FileCatalog, FileType, isMergeBak, ZBDYTimes);
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>GetQDAttributeValueByPath on a bill read once, for one value (052 ucMultiQD: the bidder's name).</summary>
        public virtual string GetQDAttributeValueByPath(string xmlPath, string[] path, string key)
        {
            System.Xml.XmlDocument doc = null;
            return GetQDAttributeValueByPath(xmlPath, path, ref doc, "", key);
        }

        /// <summary>Lets the area lay out a control of the named form (052 ucMultiQD, 061 and 029 selectors); none by default.</summary>
        public virtual void SetControl(string formName, System.Windows.Forms.Control control)
        {
        }
    }
}
