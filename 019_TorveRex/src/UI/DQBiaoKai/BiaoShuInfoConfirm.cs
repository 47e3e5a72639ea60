/*
 * Builds the confirmation grid of bid summary items and checks it before the bid file is produced.
 * On load, KBYLB is filled either from the saved TBYiLanBiao rows or from configured opening-info
 * rows. For the configured rows, each value is read from the bid letter page in webBrowser1, from
 * the bill XML file of type "330", or from the certificate unit name. The result is bound to
 * dataGridView1, and blank rows are left editable. For SXGCWFB projects, GetTBYLBFrm rewrites the
 * saved values from the bill first. CompareTBBJ later checks KBYLB against the bid letter or the
 * bill, using the map from GetQDHashTable. AddKBInfoType tags rows with a KBInfoType taken from
 * the file at PbzbPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.Data;
using System.Threading;
using static TorveRex.Bizlogic.Golobal;
using System.IO;
using System.Xml;
using TorveRex.UI;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using System.Data.SqlClient;
using TorveRex.UI.GenBiaoShu;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.BasicBag.Cache;
using TorveRex.Bizlogic.BasicBag.OperateConfig;
using TorveRex.Bizlogic.BasicBag.FormatXml;


namespace TorveRex.UI.DQBiaoKai
{
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // Load also runs inside the forms designer; returning here keeps it from reaching
            // TBContext and the project database.
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                // These configured rows drive the loop below; each one becomes a KBYLB row whose
                // value is looked up from its AtrrPath and Attribute.
                DataView dv = this.TBContext.BasicDB.GetKaiBiaoInfo(this.TBContext.Area, this.TBContext.DQInfo, this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, this.TBContext.ProjectFileInfo.CurrentProject.XMType);

                #region  省级公共资源交易中心网络投标系统V2.0版
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB")
                {
                    // For these two GCBH codes under SXGCWFB, the configured rows are fetched
                    // again, keyed by template code and GCBH instead of section type and project
                    // type.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000066001001" || this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000063001001")
                    {
                        dv = this.TBContext.BasicDB.GetKaiBiaoInfo(this.TBContext.Area, this.TBContext.DQInfo, this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.TBContext.ProjectFileInfo.CurrentProject.GCBH);

                    }
                }
                  #endregion


                // The column aliases give the names that the grid, GetTBYLBFrm and CompareTBBJ
                // read: key, Type, value, AttributeBeiZhu and keyExt. Rows with a null or empty mc
                // are left out.
                KBYLB = this.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                // The query returns no Attribute column, but the loop and CompareTBBJ read and
                // write one, so it is added empty.
                KBYLB.Columns.Add("Attribute");
                if (KBYLB.Rows.Count > 0)
                {
                    // When saved rows exist, the configured rows are dropped, so the loop adds
                    // nothing and the saved values are shown unchanged.
                    dv.Table.Rows.Clear();
                    //附加开标信息
                    AddKBInfoType();
                }
                //判断是否是资格预审
                //资格预审的时候仅需要投标人名称，并且附加值为项目名称
                if (KBYLB.Rows.Count == 0 && this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                {
                    // For prequalification without saved rows only the bidder name row is kept;
                    // saved rows are not added to again.
                    dv.Table.Rows.Clear();
                    // With no saved rows under prequalification, this bidder-name row with
                    // attribute sys_TBDW is the only row the loop processes.
                    DataRow newDR = dv.Table.NewRow();
                    newDR["KeyName"] = "投标人名称";
                    newDR["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(newDR);
                }
                XmlDocument QDDoc = null;
                WebBrowser wb = null;

                // For SXGCWFB projects other than the two GCBH codes, the saved rows get their
                // values rewritten from the bill XML, and KBYLB is reloaded from the database.
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB" && this.TBContext.ProjectFileInfo.CurrentProject.GCBH != "A1400000007000066001001" && this.TBContext.ProjectFileInfo.CurrentProject.GCBH != "A1400000007000063001001")
                {
                    KBYLB = GetTBYLBFrm(KBYLB);
                }

                // A lone row with an empty key counts as no data, so the table is emptied; if no
                // configured rows are added, the dialog then closes with OK.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                foreach (DataRowView r in dv)
                {
                    string keyName = r["KeyName"].ToString();
                    string keyExt = r["keyExt"].ToString();
                    string attribute = r["Attribute"].ToString();
                    string atrrPath = r["AtrrPath"].ToString();
                    string keyTypeDesp = "";
                    if (r.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyTypeDesp = r["KeyType"].ToString();
                    }
                    string value = "";
                    // An empty AtrrPath means the value comes from the bid letter page or the
                    // certificate; otherwise AtrrPath is an XPath into the bill XML.
                    if (string.IsNullOrEmpty(atrrPath))
                    {
                        // Rows with no attribute, and every row under template SXBZSGZBZGYSFB,
                        // start with the literal "r". That value is kept unless the sys_TBDW
                        // branch below replaces it.
                        if (string.IsNullOrEmpty(attribute)||this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXBZSGZBZGYSFB")
                        {
                            value = "r";
                            //电子证书有时内容为NONE，导出投标函时取名称优先级高于电子证书，因此这里先考虑将电子证书单位取出来，覆盖
                            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXBZSGZBZGYSFB" && attribute == "sys_TBDW")
                            {
                                // TBContext.TBDW is overwritten with the certificate unit name
                                // only when it is empty, "none" or a single space. Whatever TBDW
                                // then holds becomes the value if it is not empty; otherwise "r"
                                // stays.
                                string tbdw = this.TBContext.CAContext.GetCertUnitName();
                                {
                                    if (string.IsNullOrEmpty(this.TBContext.TBDW) || this.TBContext.TBDW == "none" || this.TBContext.TBDW == " ")
                                    {
                                        this.TBContext.TBDW = tbdw;
                                    }
                                }
                                if (!string.IsNullOrEmpty(this.TBContext.TBDW) || this.TBContext.TBDW == "none" || this.TBContext.TBDW == " ")
                                {
                                    value = this.TBContext.TBDW;
                                }
                            }
                        }
                        else
                        {
                            // wb only marks whether the bid letter has been loaded. It is set only
                            // when a page path was found, so with no path the lookup is tried
                            // again for each later row.
                            if (wb == null)
                            {
                                // The bid letter is looked up by FileLX = 1 first. If that finds
                                // nothing, it falls back to any form whose name contains 投标函.
                                DataView adv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                if (adv.Count == 0)
                                {
                                    //如果根据文件类型未找到投标函节点 则默认找节点名带投标函字样的节点
                                    adv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                }
                                // A missing letter, or a first match whose DisplayType is "25",
                                // stops the load and closes the dialog with Cancel.
                                if (adv.Count == 0 || adv[0][2].ToString() == "25")
                                {
                                    Log.Info("未找到默认投标函节点");
                                    MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                                //1-找投标函   文件ID
                                string strHtmlPath = this.TBContext.ProjectFileInfo.GetFile(adv[0][0].ToString(), adv[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(strHtmlPath))
                                {
                                    this.TBContext.CopyTempCtyle();
                                    wb = new WebBrowser();
                                    //2-获取投标函或者控件的ID
                                    webBrowser1.Url = new Uri(strHtmlPath);
                                    // Navigation completes through the message loop of this UI
                                    // thread. Without DoEvents, ReadyState would never reach
                                    // Complete, and this loop would not end.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }
                                }
                            }

                            if (webBrowser1.Document != null)
                            {
                                // The attribute is used as the control name in the page. If no
                                // document loaded, value stays "".
                                value = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, attribute);
                            }
                        }
                    }
                    else
                    {
                        // The bill XML is read once and cached in QDDoc for every later row that
                        // has an AtrrPath.
                        if (QDDoc == null)
                        {
                            string fileName = "";
                            byte[] FileContent = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName);
                            // Without a bill file of type "330", the dialog closes with OK and
                            // skips confirmation entirely.
                            if (FileContent == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                            string tempPath = this.TBContext.TemplateTmpPath;
                            // Any earlier copy at the same temporary path is deleted, so the
                            // document is always loaded from the bytes just read.
                            if (File.Exists(tempPath + "\\" + fileName))
                            {
                                File.Delete(tempPath + "\\" + fileName);
                            }
                            File.WriteAllBytes(tempPath + "\\" + fileName, FileContent);
                            QDDoc = new XmlDocument();
                            QDDoc.Load(tempPath + "\\" + fileName);
                        }
                        XmlNode kbNode = QDDoc.SelectSingleNode(atrrPath);
                        if (string.IsNullOrEmpty(attribute))
                        {
                            // With no attribute name the node text is used; a path that matches no
                            // node gives an empty value.
                            value = kbNode == null ? "" : kbNode.InnerText;
                        }
                        else
                        {
                            // A path that matches no node, or a node that lacks the named
                            // attribute, both give an empty value.
                            value = kbNode == null || kbNode.Attributes[attribute] == null ? "" : kbNode.Attributes[attribute].Value;
                        }
                    }
                    DataRow dr = KBYLB.NewRow();
                    dr["key"] = keyName;
                    dr["Attribute"] = attribute;
                    dr["value"] = value;
                    dr["keyExt"] = keyExt;
                    // Type is 1 when the row has no unit and 0 when it has one. For example,
                    // keyExt "元" gives 0, and keyExt "" gives 1.
                    dr["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                    if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        dr["AttributeBeiZhu"] = keyTypeDesp;
                    }
                    KBYLB.Rows.Add(dr);
                }

                // With nothing to confirm, the dialog closes with OK and is never shown.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Offsets of 175 and 150 centre a form about 350 by 300 in the working area. For a
                // 1920 by 1040 area, the location is (785, 370).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // When exactly one form has DisplayType 19 or 9, the blank cells below stay
                // read-only; any other count makes them editable.
                int updateMark = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataRowView attribute = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // Only rows whose attribute starts with neither "EP_" nor "sys_TBDW", and
                    // whose value cell (column 1) is empty, get a fresh text cell. That cell is
                    // highlighted and editable unless updateMark is 1.
                    if (!attribute["Attribute"].ToString().StartsWith("EP_") && !attribute["Attribute"].ToString().StartsWith("sys_TBDW") && String.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        this.dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (updateMark != 1)
                        {
                            this.dataGridView1.Rows[i].Cells[1].ReadOnly = false;//不锁定 
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any failure during loading is logged and reported, and the dialog closes with
                // Cancel, so the caller can tell it apart from a skipped confirmation.
                Log.Info("标书确认信息初始化失败", ex);
                MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// Maps each displayed key name to an XPath and an attribute name in the bill XML. Only the
        /// two GCBH codes under SXGCWFB get their own map, and the second one has no 工期 entry.
        /// Unlike the paths in GetTBYLBFrm, these paths have no leading "/". Every other project
        /// uses the base map.
        /// </summary>
        protected override Dictionary<string, string[]> GetQDHashTable()
        {
            Dictionary<string, string[]> QDAttributeDic = new Dictionary<string, string[]>();
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB" && this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000066001001")
            {
                QDAttributeDic.Add("投标单位", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                QDAttributeDic.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                QDAttributeDic.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                QDAttributeDic.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                QDAttributeDic.Add("质量要求", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                QDAttributeDic.Add("项目负责人", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });

                return QDAttributeDic;
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB" && this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000063001001")
            {
                QDAttributeDic.Add("投标单位", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                QDAttributeDic.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                QDAttributeDic.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                QDAttributeDic.Add("质量要求", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                QDAttributeDic.Add("项目负责人", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });

                return QDAttributeDic;
            }
            else
            {
                return base.GetQDHashTable();
            }
        }



        /// <summary>
        /// 一览表的制作形式   value值的取值通过清单节点取值 与之前的投标函取值不一样
        /// </summary>
        /// <param name="KBYLB"></param>
        private System.Data.DataTable GetTBYLBFrm(System.Data.DataTable KBYLB)
        {
            // Writes values from the bill into every saved TBYiLanBiao row, then returns a fresh
            // copy of the table. A key found in the map takes the mapped attribute; for example,
            // 投标总价 takes attribute Tbzj of /JingJiBiao/TouBiaoXx. A key not in the map has its
            // stored value overwritten with "".
            DataView dv = KBYLB.DefaultView;
            string value = "";
            XmlDocument QDDoc = null;
            bool isOK = true;
            Dictionary<string, string[]> QDAttributeDic = new Dictionary<string, string[]>();
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB")
            {
                QDAttributeDic.Add("投标单位", new string[] { "/JingJiBiao/TouBiaoXx", "Tbr" });
                QDAttributeDic.Add("投标总价", new string[] { "/JingJiBiao/TouBiaoXx", "Tbzj" });
                QDAttributeDic.Add("投标保证金", new string[] { "/JingJiBiao/TouBiaoXx", "Bzj" });
                QDAttributeDic.Add("工期", new string[] { "/JingJiBiao/TouBiaoXx", "Gq" });
                QDAttributeDic.Add("质量要求", new string[] { "/JingJiBiao/TouBiaoXx", "Zlcn" });
                QDAttributeDic.Add("项目负责人", new string[] { "/JingJiBiao/TouBiaoXx", "Xmjl" });
            }

            foreach (DataRowView r in dv)
            {
                string keyName = r["Key"].ToString();

                if (QDDoc == null)
                {
                    string fileName = "";
                    byte[] FileContent = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName);
                    // Without a bill file, isOK stays false, no row is updated, and the reload
                    // below returns the saved values unchanged.
                    if (FileContent == null)
                    {
                        MsgBox.ShowInformation("清单文件不存在");
                        isOK = false;
                    }
                    else
                    {
                        string tempPath = this.TBContext.TemplateTmpPath;
                        if (File.Exists(tempPath + "\\" + fileName))
                        {
                            File.Delete(tempPath + "\\" + fileName);
                        }
                        File.WriteAllBytes(tempPath + "\\" + fileName, FileContent);
                        QDDoc = new XmlDocument();
                        QDDoc.Load(tempPath + "\\" + fileName);
                    }
                }

                if (isOK)
                {
                    if (QDAttributeDic.ContainsKey(keyName))
                    {
                        value = this.GetQDAttributeValue(keyName, QDDoc, QDAttributeDic[keyName]);
                    }
                    else
                    {
                        value = "";
                    }
                    // Single quotes are doubled so the value and name fit inside SQL string
                    // literals; for example, a'b becomes a''b. A null value is written as "".
                    this.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBYiLanBiao set [value]='" + (value ?? "").Replace("'", "''") + "' where MC='" + keyName.Replace("'", "''") + "' ");
                }
            }
            // The reload reflects the updates just written. Attribute is added again because the
            // query has no such column.
            KBYLB = this.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            KBYLB.Columns.Add("Attribute");
            return KBYLB;


        }
        //确定--检测一览表中的数据是否与投标函数据匹配  
        public override bool CompareTBBJ()
        {
            XmlDocument QDDoc = null;
            WebBrowser wb = null;
            string tbHanAttrValue = "";
            string errInfo = "";
            Dictionary<string, string[]> QDAttributeDic = GetQDHashTable();
            foreach (DataRowView r in KBYLB.DefaultView)
            {
                string attribute = r["Attribute"].ToString();
                string keyExt = r["value"].ToString();
                string key = r["Key"].ToString();

                // Rows go to the bid letter check when the attribute is empty or contains neither
                // "EP" nor "SYS_" (ignoring case). Every row also goes there for SXGCWFB projects
                // other than the two GCBH codes.
                if (
                    string.IsNullOrEmpty(attribute) ||
                    (
                    !attribute.ToUpper().Contains("EP") && !attribute.ToUpper().Contains("SYS_")) ||
                    (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB" && this.TBContext.ProjectFileInfo.CurrentProject.GCBH != "A1400000007000066001001" &&
                    this.TBContext.ProjectFileInfo.CurrentProject.GCBH != "A1400000007000063001001")
                    )
                {
                    if (wb == null)
                    {
                        DataView adv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                        if (adv.Count == 0)
                        {
                            //如果根据文件类型未找到投标函节点 则默认找节点名带投标函字样的节点
                            adv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                        }
                        // These cases return true at once, so every remaining row, including bill
                        // checks, is skipped: no letter, a first match with DisplayType "25", or
                        // one of the three listed templates.
                        if (adv.Count == 0 || adv[0][2].ToString() == "25" 
                            || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" 
                            || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB"
                            || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB"
                            )
                        {
                            return true;
                        }
                        string strHtmlPath = this.TBContext.ProjectFileInfo.GetFile(adv[0][0].ToString(), adv[0][1].ToString(), true);
                        if (!string.IsNullOrEmpty(strHtmlPath))
                        {
                            this.TBContext.CopyTempCtyle();
                            wb = new WebBrowser();
                            webBrowser1.Url = new Uri(strHtmlPath);
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                    if (webBrowser1.Document != null)
                    {
                        // GetHtmlAttribute maps the key to a control ID in the letter page. Keys
                        // without one are not compared.
                        string controlID=GetHtmlAttribute(key);
                        if (string.IsNullOrEmpty(controlID))
                        {
                            continue;
                        }
                        tbHanAttrValue = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, controlID);
                    }
                    // The comparison is exact string equality, so a grid value of "100" against
                    // "100.00" in the letter counts as a mismatch.
                    if (tbHanAttrValue != keyExt)
                    {
                        errInfo += key + "与投标函中的不一致" + "\r\n";
                    }
                }
                else if ( (attribute.ToUpper().Contains("EP") || attribute.ToUpper().Contains("SYS_")) || (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB" && (this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000066001001" || this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000063001001"))
                    )
                {
                    // Without a bill file, the check passes and the dialog result is set to OK.
                    if (QDDoc == null)
                    {
                        string fileName = "";
                        byte[] FileContent = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName);
                        if (FileContent == null)
                        {
                            this.DialogResult = DialogResult.OK;
                            return true;
                        }
                        string tempPath = this.TBContext.TemplateTmpPath;
                        if (File.Exists(tempPath + "\\" + fileName))
                        {
                            File.Delete(tempPath + "\\" + fileName);
                        }
                        File.WriteAllBytes(tempPath + "\\" + fileName, FileContent);
                        QDDoc = new XmlDocument();
                        QDDoc.Load(tempPath + "\\" + fileName);


                    }
                    // This test is case-sensitive, unlike the "SYS_" test above. So "sys_TBDW" is
                    // skipped, while an attribute written as "SYS_X" is still compared against the
                    // bill.
                    if (!attribute.Contains("sys_"))//不系清单明细的 不能一起比较
                    {
                        if (QDAttributeDic.ContainsKey(key))
                        {
                            tbHanAttrValue = this.GetQDAttributeValue(key, QDDoc, QDAttributeDic[key]);
                            if (tbHanAttrValue != keyExt)
                            {
                                errInfo += key + "与清单中的不一致" + "\r\n";
                            }
                        }
                    }

                }
                else
                {
                    return false;
                }

            }
            if (!string.IsNullOrEmpty(errInfo))
            {
                MsgBox.ShowInformation(errInfo);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs only when IXSXF equals "1" and the PbzbPath file has at least one KBInfoMX carrying
        /// KBInfoType. That file is loaded twice, once for the check and once for the node. Each
        /// row then gets the type of the entry whose MC equals its key, or "" when there is none.
        /// </summary>
        public void AddKBInfoType()
        {
            if (!this.TBContext.ProjectFileInfo.IXSXF.Equals("1"))
            {
                return;
            }
            if (!CheckKBInfoType())
            {
                return;
            }
            if (!KBYLB.Columns.Contains("KBInfoType"))
            {
                KBYLB.Columns.Add("KBInfoType", Type.GetType("System.String"));
            }
            XmlNode node = GetKBInfoNode();
            foreach (DataRow dr in KBYLB.Rows)
            {
                string kbInfoType = GetKBInfoType(node, dr["key"].ToString());
                dr["KBInfoType"] = kbInfoType;
            }
        }
        /// <summary>
        /// 获取开标信息配置
        /// </summary>
        /// <returns></returns>
        public XmlNode GetKBInfoNode()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(this.TBContext.ProjectFileInfo.PbzbPath);
            // Returns null when there is no KBInfo node; GetKBInfoType then gives "" for every
            // key.
            return xmlDoc.SelectSingleNode("XiangMuInfo/JingJiBiao/KBInfo");
        }
        /// <summary>
        /// 获取该属性对应的父级配置
        /// </summary>
        /// <param name="kBInfoNode"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public string GetKBInfoType(XmlNode kBInfoNode, string keyName)
        {
            string ret = "";
            if (kBInfoNode == null)
            {
                return ret;
            }
            // The key is placed between single quotes in the XPath. A key that contains an
            // apostrophe makes the expression invalid, and SelectSingleNode throws.
            XmlNode findNode = kBInfoNode.SelectSingleNode("KBInfoMX[@MC='" + keyName + "']");
            if (findNode != null)
            {
                if (findNode.Attributes["KBInfoType"] != null)
                {
                    ret = findNode.Attributes["KBInfoType"].Value;
                }
            }
            return ret;
        }




        /// <summary>
        /// 是否有附加配置
        /// </summary>
        /// <returns></returns>
        public bool CheckKBInfoType()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(this.TBContext.ProjectFileInfo.PbzbPath);
            // True as soon as at least one entry carries a KBInfoType attribute, whatever its
            // value.
            XmlNodeList nodeList = xmlDoc.SelectNodes("XiangMuInfo/JingJiBiao/KBInfo/KBInfoMX[@KBInfoType]");
            if (nodeList.Count > 0)
            {
                return true;
            }
            return false;
        }




    }
}
