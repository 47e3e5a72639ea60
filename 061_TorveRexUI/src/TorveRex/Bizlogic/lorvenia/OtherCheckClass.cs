/*
 * Runs the regional "other" checks on a bid file and adjusts the bid context for this regional
 * variant. DoCheck drives the checks: link, file composition, signatures, optional price and name
 * consistency, and a project-manager lookup. It stores each outcome on TBContext.BSCheckProResult.
 * CheckTBFileForm either compares the opening-table entries through CheckKBInfo, with
 * GetZBTempPath supplying a fallback template, or compares the bid file's composition table with
 * the tender's after per-area adjustments. The TBContext subclass overrides the title, dongle
 * need, save-as, expiry, list-export eligibility and template copying, and exposes a refresh event
 * for a technical support panel.
 */
using TorveRex.Bizlogic.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.CheckBS;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.UI.IxriRen.Common;
using AlvorioWinLib.Common;

namespace TorveRex.Bizlogic.lorvenia
{
    /// <summary>
    /// The "OtherCheck" tag here is the same value DoCheck uses to pick its check titles from
    /// CheckBSManage.
    /// </summary>
    [CheckBSAttribute("OtherCheck")]
    public class OtherCheckClass: Bizlogic.CheckBS.OtherCheckClass
    {
        /// <summary>
        /// Project-manager result. DoCheck rebuilds it on every call and publishes it under the
        /// "XMJLzaijian" key. It stays true unless a manager ID is found and the service lookup
        /// reports something.
        /// </summary>
        private CheckResult tbXMJLzaijian;

        /// <summary>
        /// Returns true when the composition or opening table agrees with the tender, or when there
        /// is nothing to compare. Returns false on a mismatch, after logging it.
        /// </summary>
        protected override bool CheckTBFileForm()
        {
            // With no project opened there is no local table to compare, so the check passes.
            if(!TBContext.IsOpened)
            {
                return true;
            }
            // When the tender file names a producing company other than "belrevio", only the
            // bid-opening table is compared and the part-by-part comparison below is skipped.
            if(!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") != "belrevio")
            {
                var path = TBContext.ProjectFileInfo.PbzbPath;
                
                // The opening-table info is read first from the project's own tender file.
                var info = (ZBFileInfo)ZBFileInfo.CreateFormPBZB(TBContext, path);
                if (info.GetKBInfo() == null)
                {
                    // When the project's tender file has no opening-table info, a template from
                    // the area's ZBFiles folder is tried. If that also has none, the check passes.
                    path = GetZBTempPath(info);
                    info = (ZBFileInfo)ZBFileInfo.CreateFormPBZB(TBContext, path);
                    if (info.GetKBInfo() == null)
                    {
                        return true;
                    }
                }
                if(!CheckKBInfo(info))
                {
                    Golobal.Log.Info("投标文件开标一览表内容与招标文件配置的内容不一致");
                    return false;
                }
                return true;
            }
            Golobal.Log.Info("开始检查投标文件组成内容与招标文件规定的组成内容不一致");
            // The composition rows are read in catalog order here, but they are sorted again
            // further down before the comparison.
            var dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileLx,FileCatalog,DisplayType,IsNeedQianZhang from TBFileForm order by FileCatalog", (IDbDataParameter[])null);
            // In these four areas, setting T_ShenQingDZBH to "1" re-runs the query without the
            // electronic-guarantee row, so that row takes no part in the comparison.
            if(TBContext.DQInfo == "DQZhenJiangJava" || TBContext.DQInfo == "DQZhenJiangShuiLi"
                || TBContext.DQInfo == "DQNanTongNew" || TBContext.DQInfo.Equals("DQNanTongGGZY"))
            {
                //镇江不需要电子保函
                if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1")
                {
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileLx,FileCatalog,DisplayType,IsNeedQianZhang from TBFileForm where FileName <> '电子保函' order by FileCatalog", (IDbDataParameter[])null);
                }
            }
            if (TBContext.DQInfo == "DQHuaiAnGGZYNew" || TBContext.DQInfo== "DQSuQianX")
            {
                // Only the first row with DisplayType -109 is rewritten to 25. The break leaves
                // any later -109 rows unchanged.
                for (int i = 0; i < dv.Count; i++)
                {
                    if (dv[i]["DisplayType"].ToString() == "-109")
                    {
                        dv[i]["DisplayType"] = "25";
                        break;
                    }
                }
            }
            // Local FileName and tender RealName are sorted the same way, by name and then
            // catalog, so both tables reach CompareDataTable in matching order.
            dv.Sort = "FileName ASC, FileCatalog ASC";
            var table = dv.ToTable();
            var PDFdv = ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath).GetTBFileTender();
            PDFdv.Sort = "RealName ASC, FileCatalog ASC";
            var PDFtable = PDFdv.ToTable();
            // The tender's FileName, binary content and file-type columns are dropped, so they are
            // not part of the comparison.
            PDFtable.Columns.Remove("FileName");
            PDFtable.Columns.Remove("BinFile");
            PDFtable.Columns.Remove("FileType");
            // Edits through DataRowView write back into PDFtable's rows. The adjustments in the
            // blocks below therefore change the tender side of the comparison.
            if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1"&& TBContext.BasicDB.IsNeedPaymentOrder)
            {
                foreach (DataRowView dr in PDFtable.DefaultView)
                {
                    if (dr["RealName"].ToString() == "投标保证金（投标保函）")
                    {
                        dr["DisplayType"] = "-221";
                    }
                }
            }
            // In areas accepted by IsCaldeMexArea, every tender row with FileLx 5 gets DisplayType
            // 900.
            if (ComFunction.IsCaldeMexArea(TBContext.DQInfo))
            {
                foreach (DataRowView dr in PDFtable.DefaultView)
                {
                    if (dr["FileLx"].ToString() == "5")
                    {
                        dr["DisplayType"] = "900";
                    }
                }
            }
            // In this area, the guarantee row is changed only when its DisplayType is 11. For
            // example, 11 becomes 25, and any other value is left alone.
            if (TBContext.DQInfo == "DQXuZhou7.0")
            {
                foreach (DataRowView dr in PDFtable.DefaultView)
                {
                    if (dr["RealName"].ToString() == "投标保证金")
                    {
                        if (dr["DisplayType"].ToString() == "11")
                        {
                            dr["DisplayType"] = "25";
                        }
                    }
                }
            }
            if (TBContext.DQInfo == "DQYangZhouJava")
            {
                // Unless the project info has IsHaveCNH equal to "1", the commitment-letter row no
                // longer requires a seal on the tender side.
                if ("1" != TBContext.ProjectFileInfo.GetProjectInforEx("IsHaveCNH"))
                {
                    foreach (DataRowView dr in PDFtable.DefaultView)
                    {
                        if (dr["RealName"].ToString() == "投标保证金企业信用承诺函")
                        {
                            dr["IsNeedQianZhang"] = "0";
                        }
                    }
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB")
            {
                foreach (DataRowView dr in PDFtable.DefaultView)
                {
                    if (dr["RealName"].ToString() == "EXCEL格式工程量清单")
                    {
                        dr["DisplayType"] = "-109";
                    }
                }
            }
            // Any difference in rows or values fails the whole composition check.
            if (!CompareDataTable(PDFtable, table))
            {
                Golobal.Log.Info("检查完成投标文件组成不一致");
                return false;
            }
            Golobal.Log.Info("检查完成投标文件组成一致");
            return true;
        }
        /// <summary>
        /// 获取招标模版路径
        /// </summary>
        /// <returns></returns>
        private string GetZBTempPath(ZBFileInfo zbInfo)
        {
            // Returns "" when the tender came from "belrevio", when the area has no ZBFiles
            // folder, or when no file name matches.
            var tempPath = "";
            if(zbInfo.ZBSoftName=="belrevio")
            {
                return "";
            }
            if (Directory.Exists(Application.StartupPath + "\\" + TBContext.Area + "\\ZBFiles") == false)
            {
                return "";
            }
            // The tender XML is loaded to read UseZBTempCode from the XiangMuInfo root. Template
            // file names are matched against that code.
            var root = new XmlDocument();
            root.Load(zbInfo.PBZBPath);
            var zbCode = root.SelectSingleNode("/XiangMuInfo").Attributes["UseZBTempCode"].Value;
            var files = Directory.GetFiles(Application.StartupPath + "\\" + TBContext.Area + "\\ZBFiles");
            foreach (var filename in files)
            {
                var name = filename.Substring(filename.LastIndexOf("\\")+1);
                // A file matches when its name before the first '-' equals the template code. For
                // example, "ABC-P1-x.xml" matches the code "ABC". The first match in the order
                // Directory.GetFiles returns wins.
                if (name.Split('-')[0] == zbCode)
                {
                    var bbfcode = "";
                    // The scoring-method code is optional. Without a PBBFSet node it stays empty
                    // and the plain match rule applies.
                    var pbbfSet = root.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                    if (pbbfSet != null)
                    {
                        bbfcode = pbbfSet.Attributes["PBBFCode"].Value;
                    }
                    // For these four scoring methods, the second dash segment must also equal
                    // zbInfo.PBBF. For example, "ABC-P1-x.xml" needs PBBF "P1". Otherwise the
                    // search moves on to the next file.
                    if(bbfcode == "YCFWHSZJPS" || bbfcode== "YCSBHLDJF"|| bbfcode == "YanCHLSJZBR"||
                        bbfcode == "YCSBZHPGF")
                    {
                        if(!zbInfo.PBBF.Equals(name.Split('-')[1]))
                        {
                            continue;
                        }

                        tempPath = filename;
                        break;
                    }
                    tempPath = filename;
                    break;
                }
            }
            return tempPath;
        }

        /// <summary>
        /// Builds a table from the opening-table XML, one row per child node with MC, Type, DW and
        /// AttributeBeiZhu. It compares that table with the TBYiLanBiao rows, both sorted by MC. A
        /// missing opening table counts as a pass.
        /// </summary>
        protected bool CheckKBInfo(ZBFileInfo zbInfo)
        {
            var dataView = TBContext.ProjectFileInfo.ExecuteDataView("select MC,Type,DW,AttributeBeiZhu from TBYiLanBiao order by MC", (IDbDataParameter[])null);
            dataView.Sort = "MC ASC";
            var options = zbInfo.GetKBInfo();
            if(options==null)
            {
                return true;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("MC");
            dt.Columns.Add("Type");
            dt.Columns.Add("DW");
            dt.Columns.Add("AttributeBeiZhu");
            foreach (XmlNode node in options.ChildNodes)
            {
                DataRow dr1 = dt.NewRow();
                dr1["MC"] = node.Attributes["MC"].Value;
                dr1["Type"] = node.Attributes["Type"].Value;
                dr1["DW"] = node.Attributes["DW"].Value;
                dr1["AttributeBeiZhu"] = node.Attributes["AttributeBeiZhu"].Value;
                dt.Rows.Add(dr1);
            }
            dt.AcceptChanges();
            DataView dvNew = dt.DefaultView;
            dvNew.Sort = "MC ASC";
            if (!CompareDataTable(dataView.ToTable(), dvNew.ToTable()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true. The pass or fail outcome of each check is stored on
        /// TBContext.BSCheckProResult rather than returned.
        /// </summary>
        public override bool DoCheck(CheckParams checkParams)
        {
            List<BSCheckEntity.BSCheckTitle> source = (from a in TBContext.CheckBSManage.GetAllCheckTitles()
                                                      where a.Tag == "OtherCheck"
                                                      select a).ToList();
            //当前模块不存在配置则直接跳过
            if (source.Count == 0)
            {
                return true;
            }
            // Only the first title with the OtherCheck tag supplies the item list.
            BSCheckEntity.BSCheckTitle bSCheckTitle = source[0];
            //检查之前对参数赋值一份引用
            param = checkParams;
            DataView dataView = null;
            // An opened project, not launched from the home page, uses its own tender file.
            // Otherwise ZB\PBZB.xml under the template path is used.
            string text = (TBContext.IsOpened && !TBContext.CheckBSManage.HomePageQB) ? TBContext.ProjectFileInfo.PbzbPath : (param.ZBTempPath + "\\ZB\\PBZB.xml");
            // When the chosen file is missing, dataView stays null and is passed on that way to
            // CheckPdfLink and CheckSignCount.
            if (File.Exists(text))
            {
                dataView = ZBFileInfo.CreateFormPBZB(TBContext, text).GetTBFileTender();
            }
            //检测投标文件超链接是否生效
            linkcheck = new CheckResult();
            linkcheck.result = CheckPdfLink(dataView);
            TBContext.BSCheckProResult.PDFLink = linkcheck;
            //检测投标文件组成是否与招标文件一致
            TBFileFormcheck = new CheckResult();
            TBFileFormcheck.result = CheckTBFileForm();
            TBContext.BSCheckProResult.TBFileForm = TBFileFormcheck;
            signCheck = new CheckResult();
            signCheck.result = CheckSignCount(dataView, out var sealAndCASigncheckProcess);
            signCheck.content = sealAndCASigncheckProcess;
            TBContext.BSCheckProResult.PDFSign = signCheck;
            List<Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject> list = null;
            // TbFileCheck runs once when either the price or the name item is configured. A null
            // list is replaced by an empty one, so the FindAll calls below still work.
            if ((from a in bSCheckTitle.CheckItemList
                 where a.ItemTag == "TBPriceCheck"
                 select a).ToList().Count > 0 || (from a in bSCheckTitle.CheckItemList
                                                  where a.ItemTag == "TBNameCheck"
                                                  select a).ToList().Count > 0)
            {
                TbFileCheck(out list);
                if (list == null)
                {
                    list = new List<Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject>();
                }
            }
            if ((from a in bSCheckTitle.CheckItemList
                 where a.ItemTag == "TBPriceCheck"
                 select a).ToList().Count > 0)
            {
                tbPriceCheck = new CheckResult();
                // The price check passes when no result carries this checkpoint name. On failure,
                // the content comes from the first matching entry only.
                List<Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject> source2 = list.FindAll((Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject t) => t.getCheckpointname()== "投标报价大小写一致性检测");
                tbPriceCheck.result = source2.Count == 0;
                tbPriceCheck.content = (tbPriceCheck.result ? "" : source2[0].getAbnormalcontentlist());
                TBContext.BSCheckProResult.TBPriceCheck = tbPriceCheck;
            }

            if ((from a in bSCheckTitle.CheckItemList
                 where a.ItemTag == "TBNameCheck"
                 select a).ToList().Count > 0)
            {
                tbNameCheck = new CheckResult();
                // Same rule as the price check, keyed on the unit-consistency checkpoint name.
                List<Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject> source3 = list.FindAll((Alvorio.Minonor.Api.MinonorSaas.model.TBFileCheckResultInfoObject t) => t.getCheckpointname()== "单位一致性检测");
                tbNameCheck.result = source3.Count == 0;
                tbNameCheck.content = (tbNameCheck.result ? "" : source3[0].getAbnormalcontentlist());
                TBContext.BSCheckProResult.TBNameCheck = tbNameCheck;
            }


            // Project-manager ID numbers come from the children of the Main node with Type 'A1' in
            // hyChoose.xml. A missing file leaves the list empty.
            var hychoosePath = checkParams.TempPathAll + "\\HyData\\hyChoose.xml";
            var PMIDCardNos = new List<string>();

            if (File.Exists(hychoosePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(hychoosePath);
                //项目经理
                XmlNode mainPMNode = doc.SelectSingleNode("/HyInfo/ZhengType/Main[@Type='A1']");
                if (mainPMNode != null)
                {
                    foreach (XmlNode pmNode in mainPMNode.ChildNodes)
                    {
                        // GetNodeValue returns "" for a child without PMIDCardNo, so empty entries
                        // can be added to the list.
                        PMIDCardNos.Add(GetNodeValue(pmNode, "PMIDCardNo"));
                    }
                }
            }
            // Defaults to a pass. Only the first collected ID is sent to the service lookup.
            tbXMJLzaijian = new CheckResult();
            tbXMJLzaijian.result = true;
            if (PMIDCardNos.Count > 0)
            {
                tbXMJLzaijian = new CheckResult();
                var rops = "";
                tbXMJLzaijian.result = CheckXMJL(PMIDCardNos[0], out rops);
                tbXMJLzaijian.content = rops;
            }
            // Updates the entry in place when the key exists, so repeated checks keep a single
            // "XMJLzaijian" entry.
            if (TBContext.BSCheckProResult.Result.ContainsKey("XMJLzaijian"))
            {
                TBContext.BSCheckProResult.Result["XMJLzaijian"] = tbXMJLzaijian;
            }
            else
            {
                TBContext.BSCheckProResult.Result.Add("XMJLzaijian", tbXMJLzaijian);
            }
            return true;
        }

        /// <summary>
        /// Queries two services with the same ID and passes only when both return empty. Non-empty
        /// results are joined with CRLF. For example, "A" and "B" give "A\r\nB", and "" and "B"
        /// give just "B".
        /// </summary>
        private bool CheckXMJL(string Xmjl, out string content)
        {
            content = "";

            ServiceFunction sf = new ServiceFunction(null);
            string pm01 = sf.GETPM01(Xmjl);
            string pm25 = sf.GETPM25(Xmjl);

            content = (string.IsNullOrEmpty(pm01) ? "" : pm01 + "\r\n") + pm25;
            return string.IsNullOrEmpty(pm01) && string.IsNullOrEmpty(pm25);
        }

        /// <summary>
        /// Searches only the direct children and matches names case-insensitively, returning the
        /// first match's text. A null node or no match gives "".
        /// </summary>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null)
            {
                return "";
            }
            foreach (XmlNode cn in node.ChildNodes)
            {
                if (cn.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return cn.InnerText;
                }
            }
            return "";
        }
    }

    public class TBContext: Bizlogic.@global.TBContext
    {
        public event Action TechSupportPanelRefreshRequested;
        
        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing has subscribed.
        /// </summary>
        public void RequestTechSupportPanelRefresh() {
            TechSupportPanelRefreshRequested?.Invoke();
        }

        public override string ChangeTitle()
        {
            return this.BasicDB.MainFormTitle;
        }

        public override bool IsNeedDog()
        {
            return false;
        }

        /// <summary>
        /// These four alias names always allow save-as. Every other alias defers to the base rule.
        /// </summary>
        public override bool IsEnableSaveAs(bool IsOpen = true)
        {
            if (this.BasicDB.AreaAliasName == "蔓延投保通" || this.BasicDB.AreaAliasName == "蔓延工具（淮安版）"
                || this.BasicDB.AreaAliasName == "标桥（江苏省版）" || this.BasicDB.AreaAliasName == "新点投标文件制作软件（江苏省版）")
            {
                return true;
            }
            return base.IsEnableSaveAs(IsOpen);
        }

        /// <summary>
        /// Reads ExpiryDate from configuration. An empty value or an exception from the read falls
        /// back to the built-in default string.
        /// </summary>
        public override string GetTime()
        {
            string dqdate = "2065-12-31 00:00:00";
            try
            {
                dqdate = AppSetting.ConfigGetValue("ExpiryDate");
                if(string.IsNullOrEmpty(dqdate))
                {
                    dqdate = "2065-12-31 00:00:00";
                }
            }
            catch(Exception)
            {
                dqdate = "2065-12-31 00:00:00";
            }
            return dqdate;
        }

        /// <summary>
        /// True only when a project is opened and loaded, IsZGYS is not 1, the template code is not
        /// one of the three listed, BiaoDuanType is "1", and the area name is not dqtaizhou
        /// (compared in lower case).
        /// </summary>
        public override bool CanExpQD
        {
            get
            {
                if (IsOpened)
                {
                    if (ProjectFileInfo == null || ProjectFileInfo.CurrentProject ==null)
                    {
                        return false;
                    }

                    if (ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        return false;
                    }

                    if (ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBJL"
                        || ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBCL"
                        || ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBSJ")
                    {
                        return false;
                    }

                    if (ProjectFileInfo.CurrentProject.BiaoDuanType == "1" && ProjectFileInfo.CurrentProject.AreaName.ToLower() != "dqtaizhou")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            // The assigned value is not stored. Setting the property only raises the
            // property-changing notification.
            set
            {
                this.FirePropertyChanging();
            }
        }

        /// <summary>
        /// After the base copy, DQChangZhou projects copy the area's watermark image into
        /// TemplateTmpPath. Copy's overwrite flag replaces any earlier copy.
        /// </summary>
        public override void CopyTempCtyle()
        {
            base.CopyTempCtyle();

            if (DQInfo.Equals("DQChangZhou"))
            {
                if (File.Exists(Application.StartupPath + "\\" + Area + "\\TbWordFile\\常州水印.jpg"))
                {
                    File.Copy(Application.StartupPath + "\\" + Area + "\\TbWordFile\\常州水印.jpg", TemplateTmpPath + "水印.jpg", true);
                }
            }
        }
    }
}
