/*
 * Imports tender, bid and control-price files for the current section into the evaluation database
 * and into per-user, per-section working folders. Each public entry point empties its own working
 * folder, unpacks or splits the input into an economic part and a technical part, then reads the
 * XML to rebuild rows. Before inserting, it deletes the earlier rows for the same section, and
 * unit where one applies, so a re-import replaces them. Tender import runs ResolveZBFile, then
 * SeparateZBFile, then BeginImportZB, which also runs the scoring-rule and rejection-reason
 * imports. Bid import runs SeparateTBFile and then ImportTechFile; control-price import ends in
 * ImportEchoFile, which loads an area-specific assembly by reflection. The section, unit and root
 * path are read once from the global cache in the constructor, and every method uses them.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// All import steps are virtual, so a derived importer can replace a single stage. The only
    /// state is the helper used for database access plus the identifiers and root path fixed at
    /// construction.
    /// </summary>
    public class ZTBFileImport
    {
        /// <summary>
        /// Supplies DBOptBase, through which every query, delete, insert and update in this class
        /// runs.
        /// </summary>
        protected ZTBIntelEvalHelper ziEvalHelper;
        /// <summary>
        /// Root of all working folders, built once in the constructor. The ZB, TB and BD subfolders
        /// below it are deleted and recreated by their imports.
        /// </summary>
        protected string m_sRootDirPath;
        /// <summary>
        /// Captured from the global cache at construction. Some inserts read the cache's
        /// BiaoDuanGuid directly instead, so the two differ if the cache changes after this object
        /// is built.
        /// </summary>
        protected string m_sBiaoDuanGuid;
        /// <summary>
        /// Current user's guid. It serves as the unit key when deleting and inserting bid
        /// technical-file rows and when looking up the bid row.
        /// </summary>
        protected string m_sDanWeiGuid;
        protected string m_sDanWeiName;

        /// <summary>
        /// AppStartupPath is joined without a separator, so it has to end with one. For example
        /// "C:\App\" gives "C:\App\Temp\QB\EMisTempFile\&lt;UserGuid&gt;\&lt;BiaoDuanGuid&gt;".
        /// </summary>
        public ZTBFileImport(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            ziEvalHelper = p_ztbIntelEvalHelper;
            m_sBiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            m_sDanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
            m_sDanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            m_sRootDirPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + "Temp\\QB\\EMisTempFile\\" 
                + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + "\\" + m_sBiaoDuanGuid;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example
        /// "O'Neil" becomes "O''Neil". A null input gives an empty string.
        /// </summary>
        private static string SqlText(string p_sValue)
        {
            return p_sValue == null ? "" : p_sValue.Replace("'", "''");
        }

        /// <summary>
        /// Throws unless the file path, once made absolute, lies under the directory. The trailing
        /// separator keeps "C:\a\zip2\x.pdf" from matching "C:\a\zip", and "C:\a\zip\..\x.pdf"
        /// fails because it resolves to "C:\a\x.pdf".
        /// </summary>
        private static void CheckPathInDir(string p_sDirPath, string p_sFilePath)
        {
            string sDir = Path.GetFullPath(p_sDirPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(p_sFilePath).StartsWith(sDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("文件名无效：" + p_sFilePath);
            }
        }

        /// <summary>
        /// 导入招标文件
        /// </summary>
        /// <param name="p_sZBFilePath">招标文件路径（*.ZB、*.JZB）</param>
        public virtual void ImportZBFile(string p_sZBFilePath)
        {
            // The input must exist before the ZB folder is touched, so a wrong path leaves earlier
            // working files in place.
            if (!File.Exists(p_sZBFilePath))
            {
                throw new Exception("招标文件不存在！" + p_sZBFilePath);
            }
            // The ZB folder is removed and recreated on every tender import, so files unpacked by
            // an earlier import of this section are gone afterwards.
            string TempPath = m_sRootDirPath + "\\ZB";
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
            Directory.CreateDirectory(TempPath);
            // Unpacks the embedded archive and returns the expected path of PBZB.xml inside it.
            // That path is not checked there, which is why it is checked here.
            string sZBFilePath = ResolveZBFile(p_sZBFilePath, TempPath);
            if (!File.Exists(sZBFilePath))
            {
                throw new Exception("招标文件解析失败！文件不存在：" + sZBFilePath);
            }
            string sEco_ZbFilePath;
            string sTech_ZbFilePath;
            // Produces two files: the economic file, which may be the unpacked file itself, and a
            // technical copy without JingJiBiao elements.
            SeparateZBFile(sZBFilePath, TempPath, out sEco_ZbFilePath, out sTech_ZbFilePath);
     
            // Technical data, scoring settings and rejection reasons are written first. Only
            // afterwards is the section's header row refreshed from the economic file.
            BeginImportZB(sEco_ZbFilePath,sTech_ZbFilePath);
            if (File.Exists(sEco_ZbFilePath))
            {
                XmlDocument oXmlDoc = new XmlDocument();
                // With no resolver, external resources referenced by the document are not fetched
                // while loading.
                oXmlDoc.XmlResolver = null;
                oXmlDoc.Load(sEco_ZbFilePath);
                 try
                {
                    // Takes the first XiangMuInfo element anywhere in the economic file. Its
                    // attributes supply the section header fields.
                    XmlNode oMainXmlNode = oXmlDoc.GetElementsByTagName("XiangMuInfo")[0];
                    // Looks up the existing section row by the cached section guid. The header
                    // fields below overwrite that row rather than creating one.
                    PingBiao_BiaoDuan oPbBd = PingBiao_BiaoDuan.QueryOne(ziEvalHelper.DBOptBase, "",
                        new DBCmdParameter()
                        {
                            FieldName = "BiaoDuanGuid",
                            DbType = DbType.String,
                            Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                        });
                    // All five attributes are read unconditionally. A missing attribute, a missing
                    // element or no matching row raises an exception that the empty catch
                    // discards, so the section row keeps its earlier values.
                    oPbBd.JianSheDw = oMainXmlNode.Attributes["JianSheDW"].Value;
                    oPbBd.BiaoDuanName = oMainXmlNode.Attributes["BiaoDuanMC"].Value;
                    oPbBd.BiaoDuanNo = oMainXmlNode.Attributes["BiaoDuanBM"].Value;
                    oPbBd.ZhaoBiaoDL = oMainXmlNode.Attributes["ZhaoBiaoDL"].Value;
                    oPbBd.ProjectName = oMainXmlNode.Attributes["XiangMuMC"].Value;
                    oPbBd.Update(ziEvalHelper.DBOptBase);
                }
                catch
                 {
                 }
            }
        }

        /// <summary>
        /// 还原招标文件
        /// </summary>
        /// <param name="p_sZBFilePath">招标文件路径（*.ZB、*.JZB）</param>
        /// <param name="TempPath">工作文件目录所在路径</param>
        /// <returns></returns>
        protected virtual string ResolveZBFile(string p_sZBFilePath, string TempPath)
        {
            // Works for both tender and answer-question packages, and ImportBDFile also uses it
            // for control-price files.
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(p_sZBFilePath);
            // The descendant axis finds the element at any depth under the root. ZBFileContent is
            // preferred, and DYFileContent is tried only when it is absent.
            XmlNode oFileContentXmlNode = oXmlDoc.DocumentElement.SelectSingleNode("descendant::ZBFileContent");
            if (oFileContentXmlNode == null)
            {
                oFileContentXmlNode = oXmlDoc.DocumentElement.SelectSingleNode("descendant::DYFileContent");
            }
            if (oFileContentXmlNode == null)
            {
                throw new Exception("无法正确识别招标（答疑）文件！FileContent节点为空。");
            }
            string sZipFilePath = TempPath + "/nzb.zip";
            // The whole base64 payload is decoded into memory at once, so the archive size is
            // bounded by available memory.
            byte[] buf = Convert.FromBase64String(oFileContentXmlNode.InnerXml);
            FileStream fs = null;
            BinaryWriter bw = null;
            try
            {
                // FileMode.OpenOrCreate does not truncate. Deleting first stops a shorter new
                // archive from keeping trailing bytes of an older, longer one.
                if (File.Exists(sZipFilePath))
                {
                    File.Delete(sZipFilePath);
                }
                fs = new FileStream(sZipFilePath, FileMode.OpenOrCreate, FileAccess.Write);
                bw = new BinaryWriter(fs);
                bw.Write(buf);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // Reassigns only the local parameter; the caller's folder variable is unchanged.
            // Extraction goes into a "zip" subfolder of it.
            TempPath = TempPath + "/zip/";
            // Clearing the extraction folder makes sure the returned PBZB.xml comes from this
            // archive and not from an earlier one.
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
            ZipFile.UnZipFile(sZipFilePath, TempPath,"");

            // The returned path is built whether or not the archive contained that file; callers
            // check for existence.
            return TempPath + "//PBZB.xml";
        }

        /// <summary>
        /// 切割招标文件为经济标和技术标
        /// </summary>
        /// <param name="p_sAttachFilePath">附件文件路径</param>
        /// <param name="p_sTempPath">工作文件目录所在路径</param>
        /// <param name="p_sEco_ZbFilePath">经济标所在路径</param>
        /// <param name="p_sTech_ZbFilePath">技术标所在路径</param>
        protected virtual void SeparateZBFile(string p_sAttachFilePath, string p_sTempPath, 
            out string p_sEco_ZbFilePath, out string p_sTech_ZbFilePath)
        {
            XmlDocument oDoc1 = new XmlDocument();
            oDoc1.XmlResolver = null;
            oDoc1.Load(p_sAttachFilePath);
            // Selecting "XiangMuInfo" from the document node matches only when the root element
            // has that name. Any other root means the file is taken as the economic part
            // unchanged.
            if (oDoc1.SelectSingleNode("XiangMuInfo") == null)
            {
                p_sEco_ZbFilePath = p_sAttachFilePath;
            }
            else
            {
                p_sEco_ZbFilePath = "";
                // A separate copy is loaded so that removing BiaoShu nodes does not affect the
                // copies used for detection and for the technical part.
                XmlDocument oDoc2 = new XmlDocument();
                oDoc2.XmlResolver = null;
                oDoc2.Load(p_sAttachFilePath);
                foreach (XmlNode item in oDoc2.GetElementsByTagName("ZBFile"))
                {
                    // The first ZBFile whose TenderLx is "99" names the economic file, located in
                    // the working folder under its TenderName. A ZBFile without TenderLx raises an
                    // exception here.
                    if (item.Attributes["TenderLx"].Value.Equals("99"))
                    {
                        p_sEco_ZbFilePath = p_sTempPath + "\\" + item.Attributes["TenderName"].Value;
                        break;
                    }
                }
                // This fallback also covers the case where no node matched: the path then stays
                // "", File.Exists("") is false, and the economic file is built from the whole
                // document instead.
                if (!File.Exists(p_sEco_ZbFilePath))
                {
                    XmlNodeList nodeList = oDoc2.SelectSingleNode("XiangMuInfo").ChildNodes;
                    // ChildNodes is a live list, so removing a node shifts later ones down. The
                    // i-- keeps the index on the same position. For children [BiaoShu, BiaoShu,
                    // X], i=0 removes the first, returns to 0 and then removes the second.
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        XmlNode xn = nodeList[i];
                        if (xn.Name == "BiaoShu")
                        {
                            xn.ParentNode.RemoveChild(xn);
                            i--;
                        }
                    }
                    // EcoMain.xml is the full tender document minus every BiaoShu child of
                    // XiangMuInfo.
                    p_sEco_ZbFilePath = p_sTempPath + "/EcoMain.xml";
                    if (File.Exists(p_sEco_ZbFilePath))
                    {
                        File.Delete(p_sEco_ZbFilePath);
                    }
                    oDoc2.Save(p_sEco_ZbFilePath);
                }
            }

            // A third fresh copy is loaded so the technical part still contains BiaoShu even when
            // the economic branch removed it from its own copy.
            XmlDocument oDoc3 = new XmlDocument();
            oDoc3.XmlResolver = null;
            oDoc3.Load(p_sAttachFilePath);
            // Falls back to the document root when the root is not XiangMuInfo, so JingJiBiao
            // children are stripped in both layouts.
            XmlNode oTechRootNode = oDoc3.SelectSingleNode("XiangMuInfo") ?? oDoc3.DocumentElement;
            XmlNodeList nodeList2 = oTechRootNode.ChildNodes;
            for (int i = 0; i < nodeList2.Count; i++)
            {
                XmlNode xn = nodeList2[i];
                if (xn.Name == "JingJiBiao")
                {
                    xn.ParentNode.RemoveChild(xn);
                    i--;
                }
            }
            // The technical file is always written, so on return the technical path exists even
            // when the economic path does not.
            p_sTech_ZbFilePath = p_sTempPath + "/ZB_Tech.xml";
            if (File.Exists(p_sTech_ZbFilePath))
            {
                File.Delete(p_sTech_ZbFilePath);
            }
            oDoc3.Save(p_sTech_ZbFilePath);
        }

        /// <summary>
        /// 开始导入招标文件
        /// </summary>
        /// <param name="p_sEco_ZbFilePath"></param>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void BeginImportZB(string p_sEco_ZbFilePath, string p_sTech_ZbFilePath)
        {
            #region 招标文件技术标
            // Clears every technical-file row of the section before inserting, so re-importing a
            // tender leaves no rows from the earlier import.
            if (File.Exists(p_sTech_ZbFilePath))
            {
                ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_ZB_TechFile WHERE BiaoDuanGuid='" + SqlText(m_sBiaoDuanGuid) + "'");
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.XmlResolver = null;
                oXmlDoc.Load(p_sTech_ZbFilePath);
                // AttachmentPath is the same ZB folder that ImportZBFile prepared. ResolveZBFile
                // unpacked the archive into its "zip" subfolder, which all stored file paths point
                // into.
                string AttachmentPath = m_sRootDirPath + "\\ZB";
                XmlNodeList oListZBFileNodes = oXmlDoc.GetElementsByTagName("ZBFile");
                // Each ZBFile node becomes a row pointing at an already unpacked file. TenderLx,
                // Xh, FileName and TenderName are all required on every node.
                for (int i = 0; i < oListZBFileNodes.Count; i++)
                {
                    PingBiao_ZB_TechFile infoZb = new PingBiao_ZB_TechFile();
                    Guid gid = Guid.NewGuid();
                    infoZb.RowGuid = gid.ToString();
                    infoZb.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
                    infoZb.nType = "1";
                    infoZb.TenderLx = oListZBFileNodes[i].Attributes["TenderLx"].Value;
                    infoZb.FileCatalog = oListZBFileNodes[i].Attributes["Xh"].Value;
                    infoZb.FileName = oListZBFileNodes[i].Attributes["FileName"].Value;
                    infoZb.FilePath = AttachmentPath + "\\zip\\" + oListZBFileNodes[i].Attributes["TenderName"].Value;
                    // Stored paths are made relative to the application folder. For example
                    // "C:\App\Temp\QB\..." becomes "~Temp\QB\..." when AppStartupPath is
                    // "C:\App\".
                    infoZb.FilePath = infoZb.FilePath.Replace(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "~");
                    infoZb.Insert(ziEvalHelper.DBOptBase);
                }

                // TBFileMx nodes carry their PDF inline as base64. The bytes are written to
                // zip\<FileName>.pdf, and DisplayType and FileCatalog are copied only when
                // present.
                foreach (XmlNode item in oXmlDoc.GetElementsByTagName("TBFileMx"))
                {
                    PingBiao_ZB_TechFile pbZb = new PingBiao_ZB_TechFile();
                    Guid gid = Guid.NewGuid();
                    pbZb.RowGuid = gid.ToString();
                    pbZb.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
                    pbZb.nType = "1";
                    if (item.Attributes["DisplayType"] != null)
                    {
                        pbZb.TenderLx = item.Attributes["DisplayType"].Value;
                    }
                    if (item.Attributes["FileCatalog"] != null)
                    {
                        pbZb.FileCatalog = item.Attributes["FileCatalog"].Value;
                    }
                    pbZb.FileName = item.Attributes["FileName"].Value;
                    pbZb.FilePath = AttachmentPath + "\\zip\\" + item.Attributes["FileName"].Value + ".pdf";
                    // A FileName such as "..\..\x" would resolve outside the zip folder. It is
                    // rejected here, before anything is deleted or written.
                    CheckPathInDir(AttachmentPath + "\\zip", pbZb.FilePath);
                    if (File.Exists(pbZb.FilePath))
                    {
                        File.Delete(pbZb.FilePath);
                    }
                    byte[] btdata = Convert.FromBase64String((item.Attributes["FileBase64"].Value));

                    File.WriteAllBytes(pbZb.FilePath, btdata);
                    pbZb.FilePath = pbZb.FilePath.Replace(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "~");
                    pbZb.Insert(ziEvalHelper.DBOptBase);
                }
                // TBFileOther nodes are handled like TBFileMx, except that TenderLx is always "10"
                // and the payload comes from OtherFileBase64.
                foreach (XmlNode item in oXmlDoc.GetElementsByTagName("TBFileOther"))
                {
                    PingBiao_ZB_TechFile infoPDF = new PingBiao_ZB_TechFile();
                    Guid gid = Guid.NewGuid();
                    infoPDF.RowGuid = gid.ToString();
                    infoPDF.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
                    infoPDF.nType = "1";
                    infoPDF.TenderLx = "10";
                    infoPDF.FileName = item.Attributes["FileName"].Value;
                    infoPDF.FilePath = AttachmentPath + "\\zip\\" + item.Attributes["FileName"].Value + ".pdf";
                    CheckPathInDir(AttachmentPath + "\\zip", infoPDF.FilePath);
                    if (File.Exists(infoPDF.FilePath))
                    {
                        File.Delete(infoPDF.FilePath);
                    }
                    byte[] btdata = Convert.FromBase64String((item.Attributes["OtherFileBase64"].Value));

                    File.WriteAllBytes(infoPDF.FilePath, btdata);
                    infoPDF.FilePath = infoPDF.FilePath.Replace(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "~");
                    infoPDF.Insert(ziEvalHelper.DBOptBase);
                }
            }
            // Each of the three imports loads the technical file again on its own, so their order
            // does not affect what each one reads.
            if (File.Exists(p_sTech_ZbFilePath))
            {
                ImportPBBFSetting(p_sTech_ZbFilePath);

                ImportFeiBiaoReason(p_sTech_ZbFilePath);

                ImportZBInfoMx(p_sTech_ZbFilePath);
            }
            #endregion
        }
        /// <summary>
        /// 导入评标办法设置
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportPBBFSetting(string p_sTech_ZbFilePath)
        {
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(p_sTech_ZbFilePath);
            // PBBFSet is searched at any depth below the root element.
            XmlNode oXmlNodePBBF = oXmlDoc.DocumentElement.SelectSingleNode("descendant::PBBFSet");
            // Returning before any delete keeps the section's existing parameter and scoring-point
            // rows when the file has no PBBFSet.
            if (oXmlNodePBBF == null)
            {
                return;
            }
            // The section keeps exactly one parameter row. The earlier one is deleted and a new
            // one is built from the PBBFSet attributes.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_Parameter WHERE BiaoDuanGuid='" + SqlText(m_sBiaoDuanGuid) + "'");

            PingBiao_Parameter infoPbParam = new PingBiao_Parameter();
            infoPbParam.RowGuid = Guid.NewGuid().ToString();
            if (oXmlNodePBBF.Attributes["PBBFCode"] != null)
            {
                infoPbParam.PingBiaoBF = oXmlNodePBBF.Attributes["PBBFCode"].Value;
            }
            infoPbParam.BiaoDuanGuid = m_sBiaoDuanGuid;
            // IsAllowZGYS, TechAB, TechPFLX, EconomicPWS and ZhPWS are read without a null check.
            // If any is missing, the method throws after the delete above, and the section is left
            // with no parameter row.
            infoPbParam.YuShenIsNeed = oXmlNodePBBF.Attributes["IsAllowZGYS"].Value;

            infoPbParam.Tech_IsAnBiao = oXmlNodePBBF.Attributes["TechAB"].Value;
            infoPbParam.Tech_PingFenMethod = oXmlNodePBBF.Attributes["TechPFLX"].Value;
            if (oXmlNodePBBF.Attributes["EconPFLX"] != null)
            {
                infoPbParam.Econ_PingFenMethod = oXmlNodePBBF.Attributes["EconPFLX"].Value;
            }
            if (oXmlNodePBBF.Attributes["ZHPFLX"] != null)
            {
                infoPbParam.ZongHePFMethod = oXmlNodePBBF.Attributes["ZHPFLX"].Value;
            }
            if (oXmlNodePBBF.Attributes["QTPFLX"] != null)
            {
                infoPbParam.QT_PingFenMethod = oXmlNodePBBF.Attributes["QTPFLX"].Value;
            }
            // When both TechPWS and PWS are present, PWS is assigned last and wins.
            if (oXmlNodePBBF.Attributes["TechPWS"] != null)
            {
                infoPbParam.TechPWS = oXmlNodePBBF.Attributes["TechPWS"].Value;
            }
            if (oXmlNodePBBF.Attributes["PWS"] != null)
            {
                infoPbParam.TechPWS = oXmlNodePBBF.Attributes["PWS"].Value;
            }
            infoPbParam.EconomicPWS = oXmlNodePBBF.Attributes["EconomicPWS"].Value;
            infoPbParam.ZhPWS = oXmlNodePBBF.Attributes["ZhPWS"].Value;
            if (oXmlNodePBBF.Attributes["QTPWS"] != null)
            {
                infoPbParam.QTPWS = oXmlNodePBBF.Attributes["QTPWS"].Value;
            }
            if (oXmlNodePBBF.Attributes["TechPassRate"] != null)
            {
                // Each pass rate is parsed with decimal.Parse when present. An empty or
                // non-numeric value throws and stops the import at this point.
                infoPbParam.Tech_PassPoint = decimal.Parse(oXmlNodePBBF.Attributes["TechPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["TechAllPassRate"] != null)
            {
                infoPbParam.Tech_LastPassPoint = decimal.Parse(oXmlNodePBBF.Attributes["TechAllPassRate"].Value);
            }


            if (oXmlNodePBBF.Attributes["IsDaFenPanDingPass"] != null)
            {
                infoPbParam.IsDaFenPanDingPass = oXmlNodePBBF.Attributes["IsDaFenPanDingPass"].Value;
            }

            if (oXmlNodePBBF.Attributes["PBJCalcType"] != null)
            {
                infoPbParam.PBJCalcType = oXmlNodePBBF.Attributes["PBJCalcType"].Value;
            }
            if (oXmlNodePBBF.Attributes["TechDFType"] != null)
            {
                infoPbParam.TechDFType = oXmlNodePBBF.Attributes["TechDFType"].Value;
            }

            if (oXmlNodePBBF.Attributes["EconomicDFType"] != null)
            {
                infoPbParam.EconomicDFType = oXmlNodePBBF.Attributes["EconomicDFType"].Value;
            }
            if (oXmlNodePBBF.Attributes["ZhDFType"] != null)
            {
                infoPbParam.ZhDFType = oXmlNodePBBF.Attributes["ZhDFType"].Value;
            }
            if (oXmlNodePBBF.Attributes["QTDFType"] != null)
            {
                infoPbParam.QTDFType = oXmlNodePBBF.Attributes["QTDFType"].Value;
            }

            if (oXmlNodePBBF.Attributes["Zgj"] != null)
            {
                infoPbParam.Zgj = decimal.Parse(oXmlNodePBBF.Attributes["Zgj"].Value);
            }
            if (oXmlNodePBBF.Attributes["Zlje"] != null)
            {
                infoPbParam.Zlje = decimal.Parse(oXmlNodePBBF.Attributes["Zlje"].Value);
            }
            if (oXmlNodePBBF.Attributes["TBRCalcJZZType"] != null)
            {
                infoPbParam.TBRCalcJZZType = oXmlNodePBBF.Attributes["TBRCalcJZZType"].Value;
            }
            if (oXmlNodePBBF.Attributes["EconPassRate"] != null)
            {
                infoPbParam.Eco_PassPoint = decimal.Parse(oXmlNodePBBF.Attributes["EconPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["EconAllPassRate"] != null)
            {
                infoPbParam.Eco_LastPassPoint = decimal.Parse(oXmlNodePBBF.Attributes["EconAllPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["ZhPassRate"] != null)
            {
                infoPbParam.Zh_PassPoint = decimal.Parse(oXmlNodePBBF.Attributes["ZhPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["ZhAllPassRate"] != null)
            {
                infoPbParam.Zh_LastPassPoint = decimal.Parse(oXmlNodePBBF.Attributes["ZhAllPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["QTPassRate"] != null)
            {
                infoPbParam.QT_PassPoint = decimal.Parse(oXmlNodePBBF.Attributes["QTPassRate"].Value);
            }
            if (oXmlNodePBBF.Attributes["QTAllPassRate"] != null)
            {
                infoPbParam.QT_LastPassPoint = decimal.Parse(oXmlNodePBBF.Attributes["QTAllPassRate"].Value);
            }

            if (oXmlNodePBBF.Attributes["chubuPws"] != null)
            {
                infoPbParam.ChuBuPWS = int.Parse(oXmlNodePBBF.Attributes["chubuPws"].Value);
            }

            // ZFMX nodes give the weight for each scoring kind: ZfLx 1 is economic, 2 technical, 3
            // comprehensive and 4 other. A later node of the same kind overwrites an earlier one,
            // and an empty Fz leaves the weight unset.
            XmlNodeList nodes = oXmlDoc.GetElementsByTagName("ZFMX");
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes["ZfLx"].Value.ToString() == "1" && !string.IsNullOrEmpty(node.Attributes["Fz"].Value))
                {
                    infoPbParam.Eco_Heavyweights = decimal.Parse(node.Attributes["Fz"].Value);
                }
                if (node.Attributes["ZfLx"].Value.ToString() == "2" && !string.IsNullOrEmpty(node.Attributes["Fz"].Value))
                {
                    infoPbParam.Tech_Heavyweights = decimal.Parse(node.Attributes["Fz"].Value);
                }
                if (node.Attributes["ZfLx"].Value.ToString() == "3" && !string.IsNullOrEmpty(node.Attributes["Fz"].Value))
                {
                    infoPbParam.ZhongHe_Heavyweights = decimal.Parse(node.Attributes["Fz"].Value);
                }
                if (node.Attributes["ZfLx"].Value.ToString() == "4" && !string.IsNullOrEmpty(node.Attributes["Fz"].Value))
                {
                    infoPbParam.QiTa_Heavyweights = decimal.Parse(node.Attributes["Fz"].Value);
                }
            }

            // The parameter row is inserted before the scoring points. The loops below still
            // compare each point against this object's PWS values.
            infoPbParam.Insert(ziEvalHelper.DBOptBase);
            // All scoring points of the section are replaced, from every CBPS, EconomicCS, TechCS,
            // ZhCS, QtCS and Qtcs node in the file.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_PFD WHERE BiaoDuanGuid='" + SqlText(m_sBiaoDuanGuid) + "'");
            XmlNodeList CBPSNodeList = oXmlDoc.GetElementsByTagName("CBPS");//不同评分模式下（商务 ， 技术，扩展商务）
            // Each CBPS node groups scoring items. PSType on the group gives the type of every
            // child, and int.Parse requires it to be numeric.
            foreach (XmlNode node in CBPSNodeList)
            {
                foreach (XmlNode cbpsNode in node.ChildNodes) //导入 商务分，技术分 扩展的评分内容
                {
                    // PFDName set from "Psys" inside InitReadPFDInfo is replaced next by the
                    // uppercase "PSYS" attribute. The PWS read there is kept for these items.
                    PingBiao_PFD infoPBPFD = InitReadPFDInfo(cbpsNode);
                    infoPBPFD.PFDType = int.Parse(node.Attributes["PSType"].Value);
                    infoPBPFD.PFDName = CommonFunctions.GetAttributeName(cbpsNode, "PSYS", "");
                    infoPBPFD.Insert(ziEvalHelper.DBOptBase);
                }
            }
            // Economic scoring standards are stored as type 1. Technical ones are type 2,
            // comprehensive ones type 3, and both spellings of other are type 9.
            XmlNodeList EconomicCSNodeList = oXmlDoc.GetElementsByTagName("EconomicCS");//商务评分标准
            foreach (XmlNode node in EconomicCSNodeList)
            {
                PingBiao_PFD infoPBPFD = InitReadPFDInfo(node);
                infoPBPFD.PFDType = 1;
                // PFDDangCi is copied only when the attribute exists; otherwise the value from the
                // new object stays.
                if (node.Attributes["PFDDangCi"] != null)
                {
                    if (node.Attributes["PFDDangCi"].Value != null)
                    {
                        infoPBPFD.PFDDangCi = node.Attributes["PFDDangCi"].Value;
                    }
                }
                // The item's own EconomicPWS is used, with -100 when it is absent or empty. For
                // example EconomicPWS="5" gives 5, and no attribute gives -100.
                infoPBPFD.PWS = node.Attributes["EconomicPWS"] == null || string.IsNullOrEmpty(node.Attributes["EconomicPWS"].Value) ? -100 : int.Parse(node.Attributes["EconomicPWS"].Value);
                // A section-level value of "0" or "-1" forces -100 on every item. With section
                // EconomicPWS "0", an item carrying "5" still gets -100.
                if (infoPbParam.EconomicPWS == "0" || infoPbParam.EconomicPWS == "-1")
                {
                    infoPBPFD.PWS = -100;
                }
                infoPBPFD.Insert(ziEvalHelper.DBOptBase);
            }
            XmlNodeList TechCSNodeList = oXmlDoc.GetElementsByTagName("TechCS");//技术评分标准
            foreach (XmlNode node in TechCSNodeList)
            {
                PingBiao_PFD infoPBPFD = InitReadPFDInfo(node);
                infoPBPFD.PFDType = 2;
                if (node.Attributes["PFDDangCi"] != null)
                {
                    if (node.Attributes["PFDDangCi"].Value != null)
                    {
                        infoPBPFD.PFDDangCi = node.Attributes["PFDDangCi"].Value;
                    }
                }
                // Same rule as for economic items, keyed on TechPWS. Note that the section-level
                // TechPWS may have come from the PWS attribute.
                infoPBPFD.PWS = node.Attributes["TechPWS"] == null || string.IsNullOrEmpty(node.Attributes["TechPWS"].Value) ? -100 : int.Parse(node.Attributes["TechPWS"].Value);
                if (infoPbParam.TechPWS == "0" || infoPbParam.TechPWS == "-1")
                {
                    infoPBPFD.PWS = -100;
                }
                infoPBPFD.Insert(ziEvalHelper.DBOptBase);
            }
            XmlNodeList ZhCSNodeList = oXmlDoc.GetElementsByTagName("ZhCS");//综合评分标准
            foreach (XmlNode node in ZhCSNodeList)
            {
                PingBiao_PFD infoPBPFD = InitReadPFDInfo(node);
                infoPBPFD.PFDType = 3;
                if (node.Attributes["PFDDangCi"] != null)
                {
                    if (node.Attributes["PFDDangCi"].Value != null)
                    {
                        infoPBPFD.PFDDangCi = node.Attributes["PFDDangCi"].Value;
                    }
                }
                // Same rule as for economic items, keyed on ZhPWS at both item and section level.
                infoPBPFD.PWS = node.Attributes["ZhPWS"] == null || string.IsNullOrEmpty(node.Attributes["ZhPWS"].Value) ? -100 : int.Parse(node.Attributes["ZhPWS"].Value);
                if (infoPbParam.ZhPWS == "0" || infoPbParam.ZhPWS == "-1")
                {
                    infoPBPFD.PWS = -100;//综合评审指数
                }
                infoPBPFD.Insert(ziEvalHelper.DBOptBase);
            }
            XmlNodeList QtCSNodeList = oXmlDoc.GetElementsByTagName("QtCS");//其它评分标准
            foreach (XmlNode node in QtCSNodeList)
            {
                PingBiao_PFD infoPBPFD = InitReadPFDInfo(node);
                infoPBPFD.PFDType = 9;
                if (node.Attributes["PFDDangCi"] != null)
                {
                    if (node.Attributes["PFDDangCi"].Value != null)
                    {
                        infoPBPFD.PFDDangCi = node.Attributes["PFDDangCi"].Value;
                    }
                }
                // Same rule keyed on QTPWS. A section without a QTPWS attribute does not match "0"
                // or "-1", so item values stay.
                infoPBPFD.PWS = node.Attributes["QTPWS"] == null || string.IsNullOrEmpty(node.Attributes["QTPWS"].Value) ? -100 : int.Parse(node.Attributes["QTPWS"].Value);
                if (infoPbParam.QTPWS == "0" || infoPbParam.QTPWS == "-1")
                {
                    infoPBPFD.PWS = -100;
                }
                infoPBPFD.Insert(ziEvalHelper.DBOptBase);
            }
            // XML tag names are case-sensitive, so "Qtcs" is read separately from "QtCS". Both are
            // stored as type 9 with the same PWS rule.
            XmlNodeList QtcsNodeList = oXmlDoc.GetElementsByTagName("Qtcs");//其它评分标准
            foreach (XmlNode node in QtcsNodeList)
            {
                PingBiao_PFD infoPBPFD = InitReadPFDInfo(node);
                infoPBPFD.PFDType = 9;
                if (node.Attributes["PFDDangCi"] != null)
                {
                    if (node.Attributes["PFDDangCi"].Value != null)
                    {
                        infoPBPFD.PFDDangCi = node.Attributes["PFDDangCi"].Value;
                    }
                }
                infoPBPFD.PWS = node.Attributes["QTPWS"] == null || string.IsNullOrEmpty(node.Attributes["QTPWS"].Value) ? -100 : int.Parse(node.Attributes["QTPWS"].Value);
                if (infoPbParam.QTPWS == "0" || infoPbParam.QTPWS == "-1")
                {
                    infoPBPFD.PWS = -100;
                }
                infoPBPFD.Insert(ziEvalHelper.DBOptBase);
            }
        }
        /// <summary>
        /// 初始化读取评分点信息
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        protected virtual PingBiao_PFD InitReadPFDInfo(XmlNode node)
        {
            // Builds a scoring point with the fields shared by every source node. Callers then set
            // the type, the reviewer count and sometimes the name.
            PingBiao_PFD infoPBPFD = new PingBiao_PFD();
            infoPBPFD.RowGuid = Guid.NewGuid().ToString();
            // PFDGuid is the row guid itself, so each imported point identifies itself.
            infoPBPFD.PFDGuid = infoPBPFD.RowGuid;
            infoPBPFD.BiaoDuanGuid = Convert.ToString(m_sBiaoDuanGuid);
            infoPBPFD.XH = CommonFunctions.GetAttributeName(node, "Xh", "");
            infoPBPFD.PFDName = CommonFunctions.GetAttributeName(node, "Psys", "");
            // Numeric fields go through int.Parse or decimal.Parse. Each call passes "0" as its
            // third argument, and a present but non-numeric attribute throws.
            infoPBPFD.IsZJF = int.Parse(CommonFunctions.GetAttributeName(node, "IsZJF", "0"));
            infoPBPFD.AutoCalc = int.Parse(CommonFunctions.GetAttributeName(node, "AutoCalc", "0"));
            infoPBPFD.D1Min = decimal.Parse(CommonFunctions.GetAttributeName(node, "MinDF", "0"));
            infoPBPFD.D1Max = decimal.Parse(CommonFunctions.GetAttributeName(node, "MaxDF", "0"));
            infoPBPFD.BidFormula = CommonFunctions.GetAttributeName(node, "JZZGS", "0");
            infoPBPFD.BidFormulaParams = CommonFunctions.GetAttributeName(node, "JZZGSParams", "");
            infoPBPFD.FormulaKouFen = CommonFunctions.GetAttributeName(node, "GS", "");
            infoPBPFD.FormulaKouFenParams = CommonFunctions.GetAttributeName(node, "GSParams", "");
            infoPBPFD.ZongHeUnitPriceFormula = CommonFunctions.GetAttributeName(node, "ZHDJGS", "");
            infoPBPFD.ZongHeUnitPrice_Params = CommonFunctions.GetAttributeName(node, "ZHDJParams", "");
            infoPBPFD.IsMustPass = int.Parse(CommonFunctions.GetAttributeName(node, "IsMustPass", "0"));
            // Attribute names are case-sensitive. A non-empty "Psbz" is preferred, and otherwise
            // "PSBZ" is used, or "" when that is absent too.
            if (node.Attributes["Psbz"] != null
                && !string.IsNullOrEmpty(node.Attributes["Psbz"].Value))
            {
                infoPBPFD.PFDReMark = node.Attributes["Psbz"].Value;
            }
            else
            {
                infoPBPFD.PFDReMark = node.Attributes["PSBZ"] == null ? "" : node.Attributes["PSBZ"].Value;
            }
            infoPBPFD.EconomicPWS = CommonFunctions.GetAttributeName(node, "EconomicPWS", "0");
            // "-100" is passed as the PWS default, the same marker value the callers assign when
            // an item has no reviewer count.
            infoPBPFD.PWS = int.Parse(CommonFunctions.GetAttributeName(node, "PWS", "-100"));
            infoPBPFD.PingFenMethod = CommonFunctions.GetAttributeName(node, "PingFenMethod", "");
            infoPBPFD.PFDMapUrl = CommonFunctions.GetAttributeName(node, "PFDMapUrl", "");
            return infoPBPFD;
        }
        /// <summary>
        /// 导入废标理由
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportFeiBiaoReason(string p_sTech_ZbFilePath)
        {
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(p_sTech_ZbFilePath);
            // FBTKMX nodes are collected before the delete. The delete runs even when there are
            // none, which leaves the section with no rejection reasons.
            XmlNodeList nodeList = oXmlDoc.GetElementsByTagName("FBTKMX");
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_ZB_FBTK WHERE BiaoDuanGuid='" + SqlText(m_sBiaoDuanGuid) + "'");
            for (int i = 0; i < nodeList.Count; i++)
            {
                PingBiao_ZB_FBTK freason = new PingBiao_ZB_FBTK();
                freason.RowGuid = Guid.NewGuid().ToString();
                freason.BiaoDuanGuid = m_sBiaoDuanGuid;
                // Xh must be an integer and gives the display order; FBNR holds the reason text.
                // Both are required on every node.
                freason.OrderNum = int.Parse(nodeList[i].Attributes["Xh"].Value);
                freason.FeiBiaoReason = nodeList[i].Attributes["FBNR"].Value;
                freason.Insert(ziEvalHelper.DBOptBase);
            }
        }
        /// <summary>
        /// 导入招标文件导读信息
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportZBInfoMx(string p_sTech_ZbFilePath)
        {
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(p_sTech_ZbFilePath);
            XmlNodeList oListZBInfoMx = oXmlDoc.GetElementsByTagName("ZBInfoMx");

            foreach (var item in oListZBInfoMx)
            {
                XmlNode itemXmlNode = (XmlNode)item;
            }
        }

        /// <summary>
        /// 导入投标文件
        /// </summary>
        /// <param name="p_sTBFilePath">投标文件路径</param>
        public virtual void ImportTBFile(string p_sTBFilePath)
        {
            // Checked before the TB folder is cleared, so a wrong path leaves the earlier bid
            // working files in place.
            if (!File.Exists(p_sTBFilePath))
            {
                throw new Exception("投标文件不存在！" + p_sTBFilePath);
            }
            // Each bid import empties the TB folder, so only one bid file at a time has unpacked
            // files there.
            string TempPath = m_sRootDirPath + "\\TB";
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
            Directory.CreateDirectory(TempPath);
            string Eco_TbFilePath;
            string Tech_TbFilePath;
            string BiaoShuFilePath;
            // Decides between the archive layout and the single-XML layout, and returns where the
            // economic file, technical file and BiaoShu folder are.
            SeparateTBFile(p_sTBFilePath, TempPath, out Eco_TbFilePath, out Tech_TbFilePath, out BiaoShuFilePath);

            // Runs before the existence check below, so a missing technical file surfaces as an
            // exception from ImportTechFile.
            ImportTechFile(Tech_TbFilePath, BiaoShuFilePath);
            #region 投标文件技术标
            if (File.Exists(Tech_TbFilePath))
            {
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.XmlResolver = null;
                oXmlDoc.Load(Tech_TbFilePath);

                try
                {
                    // TBDW on the first XiangMuInfo element holds the bidding unit's name as
                    // written in the file.
                    string TBDWName = oXmlDoc.GetElementsByTagName("XiangMuInfo")[0].Attributes["TBDW"].Value;
                    // The bid row is found by the cached section and user guids, the same keys
                    // ImportTechFile uses.
                    PingBiao_KaiBiaoTouBiao oTouBiao = PingBiao_KaiBiaoTouBiao.QueryOne(ziEvalHelper.DBOptBase, "",
                        new DBCmdParameter()
                        {
                            FieldName = "BiaoDuanGuid",
                            DbType = DbType.String,
                            Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                        },
                         new DBCmdParameter()
                         {
                             FieldName = "DanWeiGuid",
                             DbType = DbType.String,
                             Value = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid
                         });
                    // The name is written after ImportTechFile has run, so the per-node rows
                    // inserted there carry the name stored before this update. Failures here are
                    // discarded by the empty catch.
                    oTouBiao.DanWeiName = TBDWName;
                    oTouBiao.Update(ziEvalHelper.DBOptBase);
                }
                catch
                {
                }
            }
            #endregion
        }

        /// <summary>
        /// 切割投标文件为经济标和技术标
        /// </summary>
        /// <param name="p_sTBFilePath">投标文件文件路径</param>
        /// <param name="TempPath">工作文件目录所在路径</param>
        /// <param name="Eco_TbFilePath">经济标所在路径</param>
        /// <param name="Tech_TbFilePath">技术标所在路径</param>
        protected virtual void SeparateTBFile(string p_sTBFilePath, string TempPath,
            out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath)
        {
            // Start from empty paths. Callers test them with File.Exists, which is false for "".
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";
            // Only the first two bytes are read, to tell an archive from a plain XML bid file.
            FileStream fs = File.OpenRead(p_sTBFilePath);
            byte[] buf = new byte[2];
            fs.Read(buf, 0, 2);
            fs.Close();
            #region 新方式
            // Archive layout: the file is unzipped as it is, and fixed paths inside the extracted
            // tree are returned without checking that they exist.
            if (buf[0] == 0x50 && buf[1] == 0X4B)
            {
                ZipFile.UnZipFile(p_sTBFilePath, TempPath, "");
                Tech_TbFilePath = TempPath + "\\TB.xml";
                BiaoShuFilePath = TempPath + "\\BiaoShu";
                Eco_TbFilePath = TempPath + "\\JingJibiao\\Echo.xml";
                return;
            }
            #endregion
            // Plain XML layout: one pass over the file streams the economic and technical parts
            // into two new files, without loading the whole bid into memory.
            Eco_TbFilePath = TempPath + "/TB_Eco.xml";
            if (File.Exists(Eco_TbFilePath))
            {
                File.Delete(Eco_TbFilePath);
            }
            Tech_TbFilePath = TempPath + "/TB_Tech.xml";
            if (File.Exists(Tech_TbFilePath))
            {
                File.Delete(Tech_TbFilePath);
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept input that is not a single well-formed
            // document. Whitespace and comments are dropped from the copies.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlReader oXmlReader1 = XmlReader.Create(p_sTBFilePath, settings);

            XmlTextWriter oXmlWriter2 = new XmlTextWriter(Eco_TbFilePath, System.Text.Encoding.UTF8);
            XmlTextWriter oXmlWriter3 = new XmlTextWriter(Tech_TbFilePath, System.Text.Encoding.UTF8);
            try
            {
                while (oXmlReader1.Read())
                {
                    if (oXmlReader1.NodeType == XmlNodeType.Element)
                    {
                        // The XiangMuInfo start tag and all its attributes are copied into both
                        // outputs, so each output has the same root and header.
                        if (oXmlReader1.Name == "XiangMuInfo")
                        {
                            string tag = oXmlReader1.Name;
                            NameValueCollection attinfo = new NameValueCollection();
                            while (oXmlReader1.MoveToNextAttribute())
                            {
                                string attrName = oXmlReader1.Name;
                                string attrValue = oXmlReader1.Value;
                                attinfo.Add(attrName, attrValue);
                            }
                            // The declaration is written raw, ahead of the root element, because
                            // these writers were never given WriteStartDocument.
                            oXmlWriter2.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            oXmlWriter3.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

                            oXmlWriter2.WriteStartElement(tag);
                            oXmlWriter3.WriteStartElement(tag);
                            foreach (string key in attinfo)
                            {
                                oXmlWriter3.WriteAttributeString(key, attinfo[key]);
                                oXmlWriter2.WriteAttributeString(key, attinfo[key]);
                            }
                        }
                        else if (oXmlReader1.Name == "BiaoShu")
                        {
                            // The BiaoShu subtree goes only into the technical output.
                            oXmlWriter3.WriteNode(oXmlReader1.ReadSubtree(), true);
                            // A second reader rescans the whole file for TBInfo and TBExtInfo and
                            // appends those subtrees after BiaoShu. This works wherever they sit
                            // in the file.
                            using (XmlReader oXmlReader2 = XmlReader.Create(p_sTBFilePath, settings))
                            {
                                while (oXmlReader2.Read())
                                {
                                    if (oXmlReader2.Name == "TBInfo")
                                    {
                                        oXmlWriter3.WriteNode(oXmlReader2.ReadSubtree(), true);
                                    }
                                    if (oXmlReader2.Name == "TBExtInfo")
                                    {
                                        oXmlWriter3.WriteNode(oXmlReader2.ReadSubtree(), true);
                                    }
                                }
                            }
                            // Closes XiangMuInfo in the technical output. It is reached only
                            // through BiaoShu, so the root stays open if no BiaoShu appears.
                            oXmlWriter3.WriteEndElement();
                        }
                        else if (oXmlReader1.Name == "JingJiBiao")
                        {
                            // The JingJiBiao subtree goes into the economic output, and the root
                            // is closed right after it.
                            oXmlWriter2.WriteNode(oXmlReader1.ReadSubtree(), true);
                            oXmlWriter2.WriteEndElement();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader and both writers are closed on every path, which also flushes the
                // writers to disk.
                oXmlReader1.Close();
                oXmlWriter2.Close();
                oXmlWriter3.Close();
            }
        }

        /// <summary>
        ///  导入 投标文件|清单|控制价
        ///  
        /// </summary>
        /// <param name="p_sImportType">ZB表示招标文件，TB表示投标文件或控制价，TBInfo表示投标基本信息</param>
        /// <param name="p_sBiaoDuanGuid"></param>
        /// <param name="p_sDanWeiGuid"></param>
        /// <param name="p_sDanWeiName"></param>
        /// <param name="p_sQDFilePath">  投标文件路径（*.TB）|清单|控制价|投标基本信息</param>
        /// <param name="ProjectType">工程类型</param>
        /// <param name="BiaoDuanType">标段类型</param>
        public virtual void ImportEchoFile(string p_sImportType, string p_sBiaoDuanGuid, string p_sDanWeiGuid,
            string p_sDanWeiName, string p_sQDFilePath, string ProjectType = "1", string BiaoDuanType = "1")
        {
            // The import uses its own Enterprise Library database object with the SQLite provider
            // and a connection of its own. Both are passed to the loaded component, which does the
            // actual writes.
            Database ImportDb = DatabaseFactory.CreateDatabase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), "System.Data.SQLite");
            DbConnection ImportConn = ImportDb.CreateConnection();
            try
            {
                ImportConn.Open();
                // The component is picked per area code, for example
                // "\Area\<AreaCode>\ElvaLio.dll" under the application folder.
                string QDDLLPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath 
                    + "\\Area\\" + ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode + "\\ElvaLio.dll";
                if (!File.Exists(QDDLLPath))
                {
                    throw new Exception("转换清单导入组件不存在！" + QDDLLPath);
                }
                // The loaded assembly is also stored in QingBiaoFactory.QDassembly, where other
                // code can reach the same component.
                Assembly assembly = Assembly.LoadFile(QDDLLPath);
                QingBiaoFactory.QDassembly = assembly;
                #region 投标命令
                // Tender mode uses QingDanImport.ZBImport. It deletes the section's earlier data
                // and then imports the file's raw bytes.
                if (p_sImportType.Equals("ZB"))
                {
                    Type type = assembly.GetType("QingDanImport.ZBImport");
                    dynamic obj = Activator.CreateInstance(type);
                    // DQInfo is set only when the component's type declares that property.
                    if (type.GetProperty("DQInfo") != null)
                    {
                        obj.DQInfo = ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode;
                    }
                    obj.DelInfo(p_sBiaoDuanGuid, ImportDb, ImportConn);
                    obj.ImportEco(p_sBiaoDuanGuid, File.ReadAllBytes(p_sQDFilePath), ImportDb, ImportConn, ProjectType, BiaoDuanType);
                }
                #endregion
                #region 投标文件、清单、控制价
                else
                {
                    // Loads every type in the component up front. A type that cannot be loaded
                    // raises an exception here, before any import starts.
                    assembly.GetTypes();
                    Type type = assembly.GetType("QingDanImport.TBImport");
                    dynamic obj = Activator.CreateInstance(type);
                    if (type.GetProperty("DQInfo") != null)
                    {
                        //地区
                        obj.DQInfo = ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode;
                    }
                    // "TB" deletes the section and unit's earlier data and then imports the raw
                    // bytes. "TBInfo" passes the path instead of the bytes, and any other import
                    // type loads the component and does nothing more.
                    if (p_sImportType.Equals("TB"))
                    {
                        obj.DelInfo(p_sBiaoDuanGuid, p_sDanWeiGuid, ImportDb, ImportConn);
                        obj.ImportEco(p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName, File.ReadAllBytes(p_sQDFilePath),
                            ImportDb, ImportConn, ProjectType, BiaoDuanType);
                    }
                    else if (p_sImportType.Equals("TBInfo"))
                    {
                        obj.ImportTBInfo(p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName, p_sQDFilePath, ImportDb, ImportConn);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed in every case, including when the component or the file
                // read throws.
                ImportConn.Close();
            }
        }

        /// <summary>
        /// 导入投标文件技术标
        /// </summary>
        /// <param name="p_sTechFilePath">技术标所在路径</param>
        /// <param name="p_sBiaoShuDirPath">投标文件目录路径</param>
        protected virtual void ImportTechFile(string p_sTechFilePath, string p_sBiaoShuDirPath)
        {
            // The bid row for the section and unit must already exist. Its fields are filled in
            // from the file and saved before any technical-file rows are written.
            PingBiao_KaiBiaoTouBiao oTouBiao = PingBiao_KaiBiaoTouBiao.QueryOne(ziEvalHelper.DBOptBase, "",
                new DBCmdParameter()
                {
                    FieldName = "BiaoDuanGuid",
                    DbType = DbType.String,
                    Value = m_sBiaoDuanGuid
                },
                new DBCmdParameter()
                {
                    FieldName = "DanWeiGuid",
                    DbType = DbType.String,
                    Value = m_sDanWeiGuid
                });
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            using (XmlReader oXmlReader = XmlReader.Create(p_sTechFilePath, settings))
            {
                // The reader moves to the first XiangMuInfo and reads attributes only up to
                // MachineKey. BiaoShu must come after it, because the reader only moves forward.
                oXmlReader.ReadToFollowing("XiangMuInfo");
                while (oXmlReader.MoveToNextAttribute())
                {
                    if (oXmlReader.Name == "MachineKey")
                    {
                        oTouBiao.TBMakeMacAddress = oXmlReader.Value;
                        break;
                    }
                }
                NameValueCollection attrCollection = new NameValueCollection();
                // All BiaoShu attributes are collected into a collection, so missing ones read as
                // null below.
                oXmlReader.ReadToFollowing("BiaoShu");
                while (oXmlReader.MoveToNextAttribute())
                {
                    attrCollection.Add(oXmlReader.Name, oXmlReader.Value);
                }
                // DateTime.MinValue written as "0001-01-01T00:00:00" is stored as 1900-01-01. Any
                // other text is parsed by Convert.ToDateTime, which throws on text it cannot read.
                if (attrCollection["CreatBiaoShuDate"] == "0001-01-01T00:00:00")
                {
                    oTouBiao.TBCreateDate = Convert.ToDateTime("1900-01-01T00:00:00");
                }
                else
                {
                    oTouBiao.TBCreateDate = Convert.ToDateTime(attrCollection["CreatBiaoShuDate"]);
                }
                if (attrCollection["EndBiaoShuDate"] == "0001-01-01T00:00:00")
                {
                    oTouBiao.EndBiaoShuDate = Convert.ToDateTime("1900-01-01T00:00:00");
                }
                else
                {
                    oTouBiao.EndBiaoShuDate = Convert.ToDateTime(attrCollection["EndBiaoShuDate"]);
                }
                oTouBiao.SuoNumber = attrCollection["DogNum"];
                oTouBiao.JiaoYanNumber = attrCollection["JiaoYanNumber"];
                oTouBiao.CreateGuid = attrCollection["CreateGuid"];
                oTouBiao.Update(ziEvalHelper.DBOptBase);
                // Clears the technical-file rows of this section and unit only, after the bid row
                // is saved.
                ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_TB_TechFile WHERE BiaoDuanGuid='" + SqlText(m_sBiaoDuanGuid) + "' AND DanWeiGuid = '" + SqlText(m_sDanWeiGuid) + "'");
                // Each TBFiles element produces one summary row, plus one row per matching tree
                // node when it embeds a type "4" package.
                while (oXmlReader.ReadToFollowing("TBFiles"))
                {
                    Dictionary<string, string> dicAttribute = new Dictionary<string, string>();
                    while (oXmlReader.MoveToNextAttribute())
                    {
                        // An empty BinFile is left out of the dictionary, so the element falls to
                        // the second branch and uses its TenderName file.
                        if (oXmlReader.Name == "BinFile" && oXmlReader.Value.Length == 0) continue;
                        dicAttribute.Add(oXmlReader.Name, oXmlReader.Value);
                    }
                    // FileName is required. A name that is blank after FormatString is replaced by
                    // a new guid, so the extraction paths below are never empty.
                    string filename = CommonFunctions.FormatString(dicAttribute["FileName"]);
                    if (string.IsNullOrEmpty(filename.Trim()))
                    {
                        filename = Guid.NewGuid().ToString();
                    }
                    string targetFilePath = "";
                    // Only a FileCatalog that contains "." causes a file to be resolved. Otherwise
                    // targetFilePath stays "", and the summary row is stored with an empty path.
                    if (dicAttribute["FileCatalog"].Contains("."))
                    {
                        #region 方式一
                        if (dicAttribute.ContainsKey("BinFile"))
                        {
                            // The base64 payload is written to <BiaoShu>\<filename>.zip. The
                            // containment check rejects names that would place it outside the
                            // BiaoShu folder.
                            string tempFilePath1 = p_sBiaoShuDirPath + "\\" + filename + ".zip";  //临时文件压缩的文件名
                            CheckPathInDir(p_sBiaoShuDirPath, tempFilePath1);
                            if (File.Exists(tempFilePath1))
                            {
                                File.Delete(tempFilePath1);
                            }
                            byte[] buf = Convert.FromBase64String(dicAttribute["BinFile"]);
                            File.WriteAllBytes(tempFilePath1, buf);
                            if (File.Exists(dicAttribute["BinFile"]))
                            {
                                File.Delete(dicAttribute["BinFile"]);
                            }
                            ZipFile zip1 = new ZipFile();
                            // The code then expects the archive to unpack into a folder named
                            // after it without ".zip". The first file in that folder becomes the
                            // target, and an empty folder throws.
                            zip1.UnZip(ZipFile.UnzipType.ToNewDirctory, new string[] { tempFilePath1 });
                            targetFilePath = Directory.GetFiles(p_sBiaoShuDirPath + "\\" + filename.TrimEnd())[0];
                            File.Delete(tempFilePath1);
                        }
                        #endregion
                        #region 方式二
                        else
                        {
                            // For extracted bid archives the file is already in the BiaoShu folder
                            // under its TenderName.
                            targetFilePath = p_sBiaoShuDirPath + "\\" + dicAttribute["TenderName"];
                        }
                        #endregion
                        #region 技术标ZB
                        // FileType "4" marks a technical package that is itself XML. TechFile
                        // lists the embedded files, and TreeNode entries describe their place in
                        // the outline.
                        if (dicAttribute["FileType"].ToString() == "4")
                        {
                            XmlDocument oXmlDoc = new XmlDocument();
                            oXmlDoc.XmlResolver = null;
                            oXmlDoc.Load(targetFilePath);
                            XmlNode childFile = oXmlDoc.SelectSingleNode("descendant::TechFile");
                            XmlNode oXmlNode = oXmlDoc.SelectSingleNode("descendant::TechTree");
                            // This continue skips the rest of the loop body, so a package without
                            // TechFile gets no summary row either.
                            if (childFile == null)
                            {
                                continue;
                            }
                            try
                            {
                                // Each embedded file is matched by FileID to every TreeNode with
                                // that id, and one row is inserted per match. Any failure in this
                                // block is discarded, and rows inserted before it stay.
                                foreach (XmlNode oChildNode in childFile.ChildNodes)
                                {
                                    string id = oChildNode.Attributes["FileID"].Value;
                                    string strbfBigFile = oChildNode.FirstChild.InnerXml;
                                    byte[] base64Bytes = Convert.FromBase64String(strbfBigFile);
                                    string SaveFilefileName = "";

                                    foreach (XmlNode oXnNode in oXmlNode.ChildNodes)
                                    {
                                        ///由某部分文件ID判断节点类型
                                        if (oXnNode.Attributes["NodeDepth"].Value == "0" && oXnNode.Attributes["FileID"].Value == id)
                                        {
                                            SaveFilefileName = oXnNode.Attributes["NodeName"].Value;
                                            break;
                                        }
                                        else if (oXnNode.Attributes["FileID"].Value == id)
                                        {
                                            SaveFilefileName = oXnNode.Attributes["NodeName"].Value;
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                    }
                                    PingBiao_TB_TechFile devicesNewDB = new PingBiao_TB_TechFile();
                                    foreach (XmlNode oCNode in oXmlDoc.GetElementsByTagName("TreeNode"))
                                    {
                                        if (oCNode.Attributes["FileID"].Value == id)
                                        {
                                            devicesNewDB.RowGuid = Guid.NewGuid().ToString();
                                            devicesNewDB.DanWeiName = oTouBiao.DanWeiName;
                                            if (oCNode.Attributes["NodeDepth"].Value == "0")
                                            {
                                                // The ":PFCSID" suffix on the catalog marks rows
                                                // that come from tree nodes rather than from the
                                                // summary. PFCSID itself is stored in its own field.
                                                devicesNewDB.FileCatalog = dicAttribute["FileCatalog"] + ":PFCSID";
                                                devicesNewDB.FileType = int.Parse(dicAttribute["TBFileLx"].ToString());
                                            }
                                            else
                                            {
                                                devicesNewDB.FileCatalog = dicAttribute["FileCatalog"] + ":PFCSID";
                                                devicesNewDB.FileType = int.Parse(dicAttribute["TBFileLx"].ToString());
                                            }
                                            devicesNewDB.BiaoDuanGuid = m_sBiaoDuanGuid;
                                            devicesNewDB.DanWeiGuid = m_sDanWeiGuid;
                                            devicesNewDB.FileGuid = devicesNewDB.RowGuid;
                                            devicesNewDB.FileName = oCNode.Attributes["NodeName"].Value;
                                            devicesNewDB.PFCSID = oCNode.Attributes["PFCSID"].Value;
                                            devicesNewDB.nType = oCNode.Attributes["NodeType"].Value;
                                            if (oCNode.Attributes["Ehash"] != null)
                                            {
                                                devicesNewDB.FileHash = oCNode.Attributes["Ehash"].Value;
                                            }
                                            else
                                            {
                                                devicesNewDB.FileHash = "";
                                            }
                                            // The attribute is looked up by the exact name
                                            // "NODEpAGE". When it is absent the page is 0.
                                            if (oCNode.Attributes["NODEpAGE"] != null)
                                            {
                                                devicesNewDB.NodePage = int.Parse(oCNode.Attributes["NODEpAGE"].Value);
                                            }
                                            else
                                            {
                                                devicesNewDB.NodePage = 0;
                                            }
                                            devicesNewDB.Insert(ziEvalHelper.DBOptBase);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }
                    // The summary row for the TBFiles element is written whether or not a file was
                    // resolved. TBFileLx must be an integer.
                    PingBiao_TB_TechFile infoTBTech = new PingBiao_TB_TechFile();
                    infoTBTech.RowGuid = Guid.NewGuid().ToString();
                    infoTBTech.BiaoDuanGuid = m_sBiaoDuanGuid;
                    infoTBTech.DanWeiGuid = m_sDanWeiGuid;
                    infoTBTech.DanWeiName = m_sDanWeiName;
                    infoTBTech.FileCatalog = dicAttribute["FileCatalog"];
                    infoTBTech.FileGuid = infoTBTech.RowGuid;
                    infoTBTech.FileName = filename;
                    infoTBTech.FileType = int.Parse(dicAttribute["TBFileLx"]);
                    if (dicAttribute.ContainsKey("FileSignature"))
                    {
                        infoTBTech.FileSignature = dicAttribute["FileSignature"];
                    }
                    if (dicAttribute.ContainsKey("PbSignatureKey"))
                    {
                        infoTBTech.PbSignatureKey = dicAttribute["PbSignatureKey"];
                    }
                    infoTBTech.nType = dicAttribute["FileType"];
                    // The hash is copied only when Ehash is present and non-empty.
                    if (dicAttribute.ContainsKey("Ehash") && !string.IsNullOrEmpty(dicAttribute["Ehash"]))
                    {
                        infoTBTech.FileHash = dicAttribute["Ehash"];
                    }
                    // Same "~" relative form as the tender files. An unresolved target is stored
                    // as "".
                    infoTBTech.FilePath = targetFilePath.Replace(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "~");
                    infoTBTech.Insert(ziEvalHelper.DBOptBase);
                }
            }
        }


        /// <summary>
        /// 导入控制价文件
        /// </summary>
        /// <param name="p_sTBFilePath">控制价文件路径</param>
        public virtual void ImportBDFile(string p_sTBFilePath)
        {
            // Checked before the BD folder is cleared.
            if (!File.Exists(p_sTBFilePath))
            {
                throw new Exception("控制价文件不存在！" + p_sTBFilePath);
            }
            string TempPath = m_sRootDirPath + "\\BD";
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
            Directory.CreateDirectory(TempPath);
            // Control-price files go through the same unpacking as tenders, so they must also
            // contain ZBFileContent or DYFileContent, or this call throws.
            string sZBFilePath = ResolveZBFile(p_sTBFilePath, TempPath);
            if (!File.Exists(sZBFilePath))
            {
                throw new Exception("招标文件解析失败！文件不存在：" + sZBFilePath);
            }
            // The control-price content is restored to PBZB.xml directly under the root folder,
            // not inside BD. The separation step then reads that file.
            string sAttachPath = m_sRootDirPath + "//PBZB.xml";
            using (XmlTextReader oXtr = new XmlTextReader(p_sTBFilePath))
            {
                oXtr.XmlResolver = null;
                while (oXtr.Read())
                {
                    // Every BDFileContent element is written to the same path, each time
                    // truncating it, so the last one in the file is what remains.
                    if (oXtr.Name == "BDFileContent")
                    {
                        RestoreFileFromXtr(sAttachPath, oXtr); //还原控制价内容
                    }
                }
            }
            string Eco_TbFilePath;
            string Tech_TbFilePath;
            string BiaoShuFilePath;
            // Splits the restored file using the BD folder; the technical part and BiaoShu path
            // are not used further here.
            SeparateBDFile(sAttachPath, out Eco_TbFilePath, out Tech_TbFilePath, out BiaoShuFilePath);
            if (File.Exists(Eco_TbFilePath))
            {
                string ProjectType = "1";
                string BiaoDuanType = "1";
                // The economic part is imported as if it were a bid, under the fixed unit guid
                // "BD001" and the name 控制价, with project and section type "1".
                ImportEchoFile("TB", m_sBiaoDuanGuid, "BD001", "控制价", Eco_TbFilePath, ProjectType, BiaoDuanType);
            }
        }

        /// <summary>
        /// 还原投标文件立场信息
        /// </summary>
        /// <param name="AttachFilePath"></param>
        /// <param name="xtr"></param>
        /// <returns></returns>
        protected virtual int RestoreFileFromXtr(string AttachFilePath, XmlTextReader xtr)
        {
            FileStream fs = null;
            BinaryWriter bw = null;
            // 2048 characters is a multiple of 4, so each chunk decodes on its own when the text
            // has no whitespace. For example 2048 characters give 1536 bytes.
            int bs = 2048;
            char[] buffer = new char[bs];
            byte[] buffSource = new byte[bs];
            int count = 0;
            int total = 0;
            string tag = xtr.Name;
            try
            {
                // FileMode.Create truncates an existing file, so each call starts the output
                // afresh.
                fs = new FileStream(AttachFilePath, FileMode.Create, FileAccess.Write);
                bw = new BinaryWriter(fs);
                // ReadChars returns 0 at the end of the element's text, which ends the loop.
                while ((count = xtr.ReadChars(buffer, 0, bs)) > 0)
                {
                    total += count;
                    buffSource = Convert.FromBase64String(new string(buffer, 0, count));
                    bw.Write(buffSource);
                    bw.Flush();


                    // Stops once the reader has moved onto a differently named node.
                    if (xtr.Name != tag && xtr.Name != "")
                        break;
                }
                // The count returned is characters read, not bytes written. For example 2048
                // characters return 2048 while 1536 bytes go to the file.
                return total;
            }
            catch
            {
                // Any failure, including bad base64, is replaced by this generic message, and the
                // original exception is not kept.
                throw new Exception("还原大文件节点出现异常，请联系系统管理员！");
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 切割控制价文件为经济标和技术标
        /// </summary>
        /// <param name="p_sBDFilePath">投标文件文件路径</param>
        /// <param name="Eco_TbFilePath">经济标所在路径</param>
        /// <param name="Tech_TbFilePath">技术标所在路径</param>
        protected virtual void SeparateBDFile(string p_sBDFilePath, 
            out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath)
        {
            // Works in the same BD folder that ImportBDFile cleared, so the outputs sit next to
            // the unpacked control-price archive.
            string TempPath = m_sRootDirPath + "\\BD";
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";
            FileStream fs = File.OpenRead(p_sBDFilePath);
            byte[] buf = new byte[2];
            fs.Read(buf, 0, 2);
            fs.Close();

            #region 新方式
            // The archive layout mirrors the bid one, except that the technical file is BD.xml.
            // The returned paths are not checked here.
            if (buf[0] == 0x50 && buf[1] == 0X4B)
            {
                ZipFile.UnZipFile(p_sBDFilePath, TempPath, "");
                Tech_TbFilePath = TempPath + "\\BD.xml";
                BiaoShuFilePath = TempPath + "\\BiaoShu";
                Eco_TbFilePath = TempPath + "\\JingJibiao\\Echo.xml";
                return;
            }
            #endregion

            // The plain XML layout is split exactly as in SeparateTBFile: XiangMuInfo into both
            // outputs, BiaoShu, TBInfo and TBExtInfo into the technical one, and JingJiBiao into
            // the economic one.
            Eco_TbFilePath = TempPath + "/TB_Eco.xml";
            if (File.Exists(Eco_TbFilePath))
            {
                File.Delete(Eco_TbFilePath);
            }
            Tech_TbFilePath = TempPath + "/TB_Tech.xml";
            if (File.Exists(Tech_TbFilePath))
            {
                File.Delete(Tech_TbFilePath);
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlReader oXmlReader1 = XmlReader.Create(p_sBDFilePath, settings);

            XmlTextWriter oXmlWriter2 = new XmlTextWriter(Eco_TbFilePath, System.Text.Encoding.UTF8);
            XmlTextWriter oXmlWriter3 = new XmlTextWriter(Tech_TbFilePath, System.Text.Encoding.UTF8);
            try
            {
                while (oXmlReader1.Read())
                {
                    if (oXmlReader1.NodeType == XmlNodeType.Element)
                    {
                        if (oXmlReader1.Name == "XiangMuInfo")
                        {
                            string tag = oXmlReader1.Name;
                            NameValueCollection attinfo = new NameValueCollection();
                            while (oXmlReader1.MoveToNextAttribute())
                            {
                                string attrName = oXmlReader1.Name;
                                string attrValue = oXmlReader1.Value;
                                attinfo.Add(attrName, attrValue);
                            }
                            oXmlWriter2.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            oXmlWriter3.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

                            oXmlWriter2.WriteStartElement(tag);
                            oXmlWriter3.WriteStartElement(tag);
                            foreach (string key in attinfo)
                            {
                                oXmlWriter3.WriteAttributeString(key, attinfo[key]);
                                oXmlWriter2.WriteAttributeString(key, attinfo[key]);
                            }
                        }
                        else if (oXmlReader1.Name == "BiaoShu")
                        {
                            oXmlWriter3.WriteNode(oXmlReader1.ReadSubtree(), true);
                            using (XmlReader oXmlReader2 = XmlReader.Create(p_sBDFilePath, settings))
                            {
                                while (oXmlReader2.Read())
                                {
                                    if (oXmlReader2.Name == "TBInfo")
                                    {
                                        oXmlWriter3.WriteNode(oXmlReader2.ReadSubtree(), true);
                                    }
                                    if (oXmlReader2.Name == "TBExtInfo")
                                    {
                                        oXmlWriter3.WriteNode(oXmlReader2.ReadSubtree(), true);
                                    }
                                }
                            }
                            oXmlWriter3.WriteEndElement();
                        }
                        else if (oXmlReader1.Name == "JingJiBiao")
                        {
                            oXmlWriter2.WriteNode(oXmlReader1.ReadSubtree(), true);
                            oXmlWriter2.WriteEndElement();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader and both writers are closed on every path, which flushes the two
                // split files to disk.
                oXmlReader1.Close();
                oXmlWriter2.Close();
                oXmlWriter3.Close();
            }
        }
    }
}
