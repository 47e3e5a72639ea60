/*
 * Plain data holders for the analysis request that MultiCompareHelper.GenerateTechInfo fills and
 * serializes with JSONHelper. A TechInfo holds a section GUID, a text value, a flag and a list of
 * TechNodeInfo; each node carries a list of TechFileInfos, one per TBFileInfo.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// GenerateTechInfo sets biaoduanguid from the ZipGuid that GenerateTechZipFile assigned;
    /// needdata is only ever assigned false there, so it keeps the bool default false either way.
    /// </summary>
    public class TechInfo
    {
        private string sectionGuid;
        private List<TechNodeInfo> nodeList;
        private string simText;
        private bool dataNeeded;

        public string biaoduanguid
        {
            get { return this.sectionGuid; }
            set { this.sectionGuid = value; }
        }

        public List<TechNodeInfo> nodeinfos
        {
            get { return this.nodeList; }
            set { this.nodeList = value; }
        }

        public string sim
        {
            get { return this.simText; }
            set { this.simText = value; }
        }

        public bool needdata
        {
            get { return this.dataNeeded; }
            set { this.dataNeeded = value; }
        }
    }

    /// <summary>
    /// GenerateTechInfo gives every node the same fileinfos list instance, so changing one node's
    /// list changes them all; fileurl is left empty while needimage and needtable are true.
    /// </summary>
    public class TechNodeInfo
    {
        private List<TechFileInfos> fileList;
        private string nodeFileUrl;
        private bool imageNeeded;
        private bool tableNeeded;
        private string nodeTitle;
        private string nodeNumber;

        public List<TechFileInfos> fileinfos
        {
            get { return this.fileList; }
            set { this.fileList = value; }
        }

        public string fileurl
        {
            get { return this.nodeFileUrl; }
            set { this.nodeFileUrl = value; }
        }

        public bool needimage
        {
            get { return this.imageNeeded; }
            set { this.imageNeeded = value; }
        }

        public bool needtable
        {
            get { return this.tableNeeded; }
            set { this.tableNeeded = value; }
        }

        public string nodename
        {
            get { return this.nodeTitle; }
            set { this.nodeTitle = value; }
        }

        public string nodeno
        {
            get { return this.nodeNumber; }
            set { this.nodeNumber = value; }
        }
    }

    /// <summary>
    /// danweiguid is the entry's CheckGuid, danweiname its TBFileName without the directory, and
    /// fileurl is left empty.
    /// </summary>
    public class TechFileInfos
    {
        private string unitGuid;
        private string unitName;
        private string unitFileUrl;

        public string danweiguid
        {
            get { return this.unitGuid; }
            set { this.unitGuid = value; }
        }

        public string danweiname
        {
            get { return this.unitName; }
            set { this.unitName = value; }
        }

        public string fileurl
        {
            get { return this.unitFileUrl; }
            set { this.unitFileUrl = value; }
        }
    }
}
