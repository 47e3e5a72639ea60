// Written for TorveRex.Bizlogic: TBQDBase, the bill-of-quantities context of the program
// (TBContext.QDContext, and one per function in FunctionContext). Written from its callers in 052,
// 081, 088 and the area parts: it fills the bill-check library's shared context
// (Alvorio.ZTB.QingBiao.AlvoRioQD, part 056) from the program and the project, picks the area's bill
// class there (AlvoRioQD.CreateQD by the XSD check area, the region and the project type; qdBase) and
// hands the bill jobs to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao;
using QDProjectInfor = Alvorio.ZTB.QingBiao.ProjectInfor;
using QDBase = Alvorio.ZTB.QingBiao.Common.QDBase;
using QDContextInfo = Alvorio.ZTB.QingBiao.Common.QDContextInfo;

namespace TorveRex.Bizlogic.@global
{
    public class TBQDBase
    {
        /// <summary>Bill options of the open project.</summary>
        public class QDInfoSet
        {
            /// <summary>The bill file is chosen by the user (the check screens' file chooser).</summary>
            public bool IsCtrChooseFile { get; set; }
            /// <summary>The project has several bills.</summary>
            public bool IsMutipleEcon { get; set; }
        }

        /// <summary>The area's bill class of the bill-check library.</summary>
        public QDBase qdBase;

        /// <summary>Function the context belongs to ("Default": the program's own).</summary>
        public string FuncCode = "Default";

        public TBContext context;

        public QDInfoSet QDInfo = new QDInfoSet();

        /// <summary>The area's bill context (TorveRex.Bizlogic.&lt;Area&gt;.TBQDBase when an area part has one).</summary>
        public TBQDBase CreateInstance()
        {
            return TBContext.Instance != null ? TBContext.Instance.GetExtType<TBQDBase>() : new TBQDBase();
        }

        /// <summary>Fills the library's context from the program (area, check area, folders).</summary>
        public virtual void Init(TBContext context)
        {
            this.context = context;
            QDContextInfo qd = AlvoRioQD.context;
            qd.Area = context.Area;
            qd.XSDCheckArea = context.BasicDB.XSDCheckArea ?? "";
            qd.QDHandAreaPath = context.GetQDHandAreaPath(FuncCode);
            qd.TemplateTmpPath = context.TemplateTmpPath;
        }

        void Pick(string areaName, string xmType, string biaoDuanType, string useZBTempCode, Dictionary<string, string> other)
        {
            if (context == null && TBContext.Instance != null)
            {
                Init(TBContext.Instance);
            }
            AlvoRioQD.SetProjectInfor(new QDProjectInfor { AreaName = areaName ?? "", XMType = xmType ?? "", BiaoDuanType = biaoDuanType ?? "", UseZBTempCode = useZBTempCode ?? "" });
            AlvoRioQD.context.XMType = xmType ?? "";
            if (other != null)
            {
                string path;
                if (other.TryGetValue("ZBQDPath", out path) || other.TryGetValue("QDFilePath", out path))
                {
                    AlvoRioQD.context.ZBDecryptQDPath = path;
                }
            }
            qdBase = AlvoRioQD.CreateQD(AlvoRioQD.context.XSDCheckArea, areaName ?? "", xmType ?? "");
        }

        /// <summary>The bill class of the open project.</summary>
        public virtual void QDInit(Entities.ProjectInfor project)
        {
            Pick(project.AreaName, project.XMType, project.BiaoDuanType, project.UseZBTempCode, null);
        }

        /// <summary>The bill class of a tender being read (other: ZBQDPath / QDFilePath, the tender's bill).</summary>
        public virtual void QDInit(ZBFileInfo zbInfo, Dictionary<string, string> other)
        {
            Pick(zbInfo.AreaName, zbInfo.ProjectType, zbInfo.BiaoDuanType, zbInfo.UseZBTempCode, other);
        }

        /// <summary>The bill class of a chosen region and project type (ZBQD_DQINFO, ZBQD_XMTYPE, ZBQD_BIAODUANTYPE).</summary>
        public virtual void QDInit(Dictionary<string, string> map, Dictionary<string, string> other)
        {
            string area, xmType, bdType;
            map.TryGetValue("ZBQD_DQINFO", out area);
            map.TryGetValue("ZBQD_XMTYPE", out xmType);
            map.TryGetValue("ZBQD_BIAODUANTYPE", out bdType);
            Pick(area, xmType, bdType, "", other);
        }

        QDBase Qd
        {
            get
            {
                if (qdBase == null)
                {
                    throw new InvalidOperationException("清单上下文未初始化(QDInit)");
                }
                return qdBase;
            }
        }

        public virtual string GetOrgEconXml(string econPath)
        {
            return Qd.GetOrgEconXml(econPath);
        }

        public virtual string GetOrgEconXml(string econPath, Alvorio.ZTB.QingBiao.Common.TBContext.Econ econ)
        {
            string final;
            Qd.GetQDVersion(econPath, out final, econ);
            return Qd.GetOrgEconXml(final);
        }

        public virtual string GetOrgEconTBFile(string econPath)
        {
            return Qd.GetOrgEconTBFile(econPath);
        }

        /// <summary>The broken rules of the bill XML for the area and template ("" when it passes).</summary>
        public virtual string CheckQDXML(string AreaName, string XmlFilePath, string XSDCheckArea, string XMType, string BiaoDuanType, string UseZBTempCode)
        {
            return Qd.CheckQDXML(AreaName, XmlFilePath, XSDCheckArea, XMType, BiaoDuanType, UseZBTempCode);
        }

        public virtual Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "")
        {
            return Qd.GetQDHashTable(ZBQDPath);
        }

        public virtual void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null)
        {
            Qd.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, ExtFile);
        }

        /// <summary>The tender's bill as decrypted for the project.</summary>
        public virtual string GetZBDecryptQDPath()
        {
            return AlvoRioQD.context.ZBDecryptQDPath;
        }

        public virtual string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "")
        {
            return Qd.GetEconTBFileFilter(EconTBFileFilter, ZBQDPath);
        }

        /// <summary>File filter of the control-price bill (the library treats it like a bid bill).</summary>
        public virtual string GetEconKZJFileFilter(string EconBDFileFilter, string ZBQDPath = "")
        {
            return Qd.GetEconTBFileFilter(EconBDFileFilter, ZBQDPath);
        }

        public virtual string GetEconZBFileFilter(string orgEconZBFileFilter, string XMType, string ZBQDPath = "")
        {
            return Qd.GetEconZBFileFilter(orgEconZBFileFilter, XMType, ZBQDPath);
        }

        /// <summary>The tender bill file to use for a chosen file (its version-resolved path).</summary>
        public virtual string GetEconZBFile(string zbQDFile)
        {
            string final;
            Qd.GetQDVersion(zbQDFile, out final, Alvorio.ZTB.QingBiao.Common.TBContext.Econ.ZB);
            return final;
        }

        public virtual string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            return Qd.QDImportCheck(XMLPath, ZBQDPath);
        }

        /// <summary>Bill version of the tender's bill.</summary>
        public virtual string GetQDVersion()
        {
            string final;
            return Qd.GetQDVersion(GetZBDecryptQDPath(), out final);
        }

        public virtual string GetXSDCheckArea()
        {
            return AlvoRioQD.context.XSDCheckArea;
        }

        public virtual string GetQDTips()
        {
            return Qd.GetQDTips();
        }

        public virtual string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            return Qd.GenDQTable(dllPath, qdPath, XMType);
        }

        /// <summary>The bill's seal key words and values (items), false when the file cannot be read.</summary>
        public virtual bool GetInfoList(string qdPath, out Dictionary<string, string> dic)
        {
            dic = new Dictionary<string, string>();
            if (!File.Exists(qdPath))
            {
                return false;
            }
            try
            {
                dic = Qd.GetSpecialKeyValue(qdPath);
                return true;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取清单信息出错", ex);
                return false;
            }
        }

        /// <summary>The bill's key items (as GetInfoList).</summary>
        public virtual void GetQDItems(string qdPath, out Dictionary<string, string> itemList)
        {
            GetInfoList(qdPath, out itemList);
        }
    }
}
