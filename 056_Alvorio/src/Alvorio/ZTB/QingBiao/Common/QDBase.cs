using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZTB.QingBiao.Common
{
    public delegate void ImportProcessHandle(string stepName, int percent, string stepUserTime);

    public delegate void QingBiaoProcessHandle(string stepName, string dWName, string dWGCName, int process);

    /// <summary>
    /// Base of the area bill-check classes: the host picks the class marked with the area's
    /// AreaIdent (AlvoRioQD.CreateQD) and calls these methods. The defaults do no area work; QDCommon
    /// gives the common behaviour and the area classes override it.
    /// </summary>
    public abstract class QDBase
    {
        /// <summary>The bill-check state shared with the host (the same object as AlvoRioQD.context).</summary>
        public QDContextInfo context
        {
            get { return AlvoRioQD.context; }
        }

        /// <summary>Progress callbacks the host sets (QDCommon raises them).</summary>
        public ImportProcessHandle importProcess;

        public QingBiaoProcessHandle qbProcess;

        // The bid being checked, set by the host before CallQDCheck: project id, bidder, bill and
        // addendum names, and the bill files' paths and types.
        public string prjId = "";
        public string bidderName = "";
        public string bulName = "";
        public string bdName = "";
        public string ZBQDType = "";
        public string TbType = "";
        public string TBQDPath = "";
        public string BDQDType = "";
        public string BDQDPath = "";

        // Node names of the bill hash table (GetQDHashTable keys).
        public const string NODE_JINE = "NODE_JINE";
        public const string NODE_HETONGTIME = "NODE_HETONGTIME";
        public const string NODE_FENBUTIME = "NODE_FENBUTIME";
        public const string NODE_LEIJITIME = "NODE_LEIJITIME";
        public const string NODE_ZONGYING = "NODE_ZONGYING";

        /// <summary>Bound by reflection to the logEvent of the plug-ins CallQDCheck loads.</summary>
        protected void Log(string message)
        {
            Golobal.Log.Info(message);
        }

        public virtual string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            return "";
        }

        public virtual string CheckQDXML(string AreaName, string XmlFilePath)
        {
            return "";
        }

        public virtual string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            return "";
        }

        public virtual bool QDExtCheck(string XMLPath, string ZBQDPath = "")
        {
            return true;
        }

        public virtual void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
        }

        public virtual void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null)
        {
        }

        public virtual void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
        }

        public virtual string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            return "";
        }

        public virtual Dictionary<string, string[]> GetQDHashTable(string XMType, string BiaoDuanType, string ZBQDPath = "")
        {
            return new Dictionary<string, string[]>();
        }

        public virtual Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "")
        {
            return new Dictionary<string, string[]>();
        }

        public virtual string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "")
        {
            return EconTBFileFilter;
        }

        public virtual string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "")
        {
            return EconTBFileFilter;
        }

        public virtual string GetEconZBFileFilter(string orgEconZBFileFilter, string XMType, string ZBQDPath = "")
        {
            return orgEconZBFileFilter;
        }

        public virtual string GetQDVersion(string QDPath, out string FinalQDPath, TBContext.Econ econ = TBContext.Econ.ZB)
        {
            FinalQDPath = QDPath;
            return "";
        }

        public virtual string GetOrgEconTBFile(string econPath)
        {
            return econPath;
        }

        public virtual string GetOrgEconXml(string econPath)
        {
            return econPath;
        }

        public virtual string GetQDTips()
        {
            return "";
        }

        public virtual string GetNodeByQDHashTable(string nodeName)
        {
            return "";
        }

        /// <summary>Key words (and their values) for placing the electronic seal.</summary>
        public virtual Dictionary<string, string> GetSpecialKeyValue(string xmlpath)
        {
            return new Dictionary<string, string>();
        }
    }

    /// <summary>Base of the single-job plug-ins (seal key words, version and schema checks, PDF conversion).</summary>
    internal abstract class PluginBase : QDCommon
    {
    }
}
