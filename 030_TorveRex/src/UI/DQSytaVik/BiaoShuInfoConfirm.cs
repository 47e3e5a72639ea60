/*
 * A dialog that gathers bid key/value rows into the inherited KBYLB table, lets the user review
 * them in a grid, and later checks them against the bid documents. On load, it starts from rows
 * already saved in the project. If there are none, it builds rows from area definitions, reading
 * each value from the bid-letter HTML through webBrowser1 or from a project XML file located by
 * XPath. CompareTBBJ reads the same sources again and reports any row whose confirmed value
 * differs. CompareXMJL checks manager rows against the people picked in the project. GetDictionary
 * and GetQDHashTable supply per-project mappings, and FileDecode unwraps packed XML files.
 */
using System;
using TorveRex.UI.MibeZo;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.UI.GenBiaoShu;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DQSytaVik
{
   /// <summary>
   /// Overrides the base confirmation form's load, mapping and comparison steps. The only new state
   /// is the manager name passed in.
   /// </summary>
   public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        private string PMName = string.Empty;

        public BiaoShuInfoConfirm()
           : base() { }
        /// <summary>
        /// The base parameterless constructor still runs implicitly before the name is stored.
        /// </summary>
        public BiaoShuInfoConfirm(string pmName)
        {
            PMName = pmName;
        }

        /// <summary>
        /// Load fills KBYLB and shows the form only when there is at least one row. When there is
        /// nothing to confirm, or the project XML is missing, it sets DialogResult to OK and
        /// returns without showing the grid.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) { return; }

            // The definitions are first looked up by section type. The next branch replaces them
            // with a lookup by template code for four specific templates.
            DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSLSGWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGGCZCBZGHSZB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGGCZCBZGYSZB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGFJSZSGZBWJYQD")
            {
                dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
            }
            // Saved rows come from TBYiLanBiao. mc is aliased to key and dw to keyExt, so saved
            // rows and built rows share column names. Rows with a null or empty mc are excluded.
            KBYLB = TBContext.ProjectFileInfo.ExecuteDataView(@"select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            // The query returns no Attribute column, but the row-building loop and the grid
            // highlighting both read it.
            KBYLB.Columns.Add("Attribute");
            // When saved rows exist, the definitions are emptied so the loop below adds nothing.
            // The saved values are then shown unchanged.
            if (KBYLB.Rows.Count > 0)
            {
                dv.Table.Rows.Clear();
            }
            // For template ZJGSQ, when there is neither a type "330" file nor a saved row, the
            // definitions are reloaded with "2" as the section-type argument.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSQ")
            {
                string TypeName = "";
                byte[] btXml = TBContext.ProjectFileInfo.GetFileByFileType("330", out TypeName);
                if (btXml == null && KBYLB.Rows.Count == 0)
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "2",TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
            }

            // A qualification-prequalification project without saved rows confirms only the
            // bidder name, so every other definition is replaced by this one row.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
            {
                dv.Table.Rows.Clear();
                DataRow dr = dv.Table.NewRow();
                dr["KeyName"] = "投标人名称";
                dr["Attribute"] = "sys_TBDW";
                dv.Table.Rows.Add(dr);
            }
            // Both sources are opened lazily, at most once per load, and reused for every later
            // row that needs them.
            XmlDocument qdXml = null;
            WebBrowser tbHanWeb = null;
            // A lone saved row with an empty key is discarded, so the form behaves as if nothing
            // was saved.
            if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
            {
                KBYLB.Rows.Clear();
            }
            // Each definition takes its value from one of three sources. With no path and no
            // attribute, the value is the literal "r". With an attribute but no path, the value
            // comes from the bid-letter HTML. With a path, it comes from the XML, or from PMName
            // when the attribute is "Xmjl".
            foreach (DataRowView drv in dv)
            {
                string row0 = drv["KeyName"].ToString();
                string row1 = drv["keyExt"].ToString();
                string attr = drv["Attribute"].ToString();
                String attrPath = drv["AtrrPath"].ToString(); //XPATH
                string AttributeBeiZhu = "";
                // KeyType is optional in the definition table, so AttributeBeiZhu stays empty when
                // that column is absent.
                if (drv.Row.Table.Columns.Contains("KeyType"))
                {
                    AttributeBeiZhu = drv["KeyType"].ToString();
                }
                string row2 = "";  //value

                if (string.IsNullOrEmpty(attrPath))
                {
                    if (string.IsNullOrEmpty(attr))
                    {
                        row2 = "r";
                    }
                    else
                    {
                        if (tbHanWeb == null)
                        {
                            // FileLX = 1 selects the bid-letter form, and its first row is used.
                            // If there is none, a message is shown and the load stops before the
                            // form is made visible.
                            DataView fv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                            if (fv.Count == 0)
                            {
                                MessageBox.Show("未找到投标函");
                                return;
                            }
                            string FilePath = TBContext.ProjectFileInfo.GetFile(fv[0][0].ToString(), fv[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(FilePath))
                            {
                                TBContext.CopyTempCtyle();

                                tbHanWeb = new WebBrowser();
                                webBrowser1.Url = new Uri(FilePath);
                                // The load handler runs on the UI thread, so Application.DoEvents
                                // pumps messages to let the browser finish navigating. Sleeping
                                // without pumping would keep ReadyState from ever reaching
                                // Complete.
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }
                        if (webBrowser1.Document != null)
                        {
                            // The value is read only when a document exists; otherwise the row
                            // keeps an empty value.
                            row2 = ComFunction.GetHtmlValue(webBrowser1.Document, attr);
                        }
                    }
                }
                else
                {
                    // The type "330" file is fetched on the first XPath row. If it is missing, the
                    // dialog closes with OK and the rows still unprocessed are dropped.
                    if (qdXml == null)
                    {
                        string TypeName = "";
                        byte[] btXml = TBContext.ProjectFileInfo.GetFileByFileType("330", out TypeName);
                        if (btXml == null)
                        {
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        // Any older copy in the tmp folder under the template path is deleted
                        // first, then overwritten with the current bytes.
                        string path = TBContext.GetTemplatePath() + "\\tmp";
                        if (File.Exists(path + "\\" + TypeName))
                        {
                            File.Delete(path + "\\" + TypeName);
                        }
                        File.WriteAllBytes(path + "\\" + TypeName, btXml);
                        qdXml = new XmlDocument();
                        // XMType "3" files are wrapped, so FileDecode extracts the real XML and it
                        // is loaded from the returned path. Other types are loaded straight from
                        // the copy just written.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        {
                            qdXml.Load(FileDecode(btXml));
                        }
                        else
                        {
                            qdXml.Load(path + "\\" + TypeName);
                        }
                    }

                    // A path that matches no node leaves qdXn null and the value empty.
                    XmlNode qdXn = qdXml.SelectSingleNode(attrPath);
                    // With an empty attribute, the node's text is used. For "Xmjl", PMName is used
                    // even if the node is missing. Otherwise the named attribute's value is used,
                    // or an empty string when the node or the attribute is absent.
                    if (string.IsNullOrEmpty(attr))
                    {
                        row2 = qdXn == null ? "" : qdXn.InnerText;
                    }
                    else
                        if (attr.Equals("Xmjl"))
                        {
                            row2 = PMName;
                        }
                        else
                        {
                            row2 = qdXn == null || qdXn.Attributes[attr] == null ? "" : qdXn.Attributes[attr].Value;
                        }
                }
                // Type is derived from keyExt: an empty keyExt gives 1 and any text gives 0. For
                // example, keyExt "x" gives Type 0.
                DataRow dr = KBYLB.NewRow();
                dr["key"] = row0;
                dr["Attribute"] = attr; //根据新加的Attribute字段来区分投标函替换节点**还是清单的替换节点
                dr["value"] = row2;
                dr["keyExt"] = row1;
                dr["Type"] = string.IsNullOrEmpty(row1) ? 1 : 0;
                if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    dr["AttributeBeiZhu"] = AttributeBeiZhu;
                }
                KBYLB.Rows.Add(dr);
            }
            // Reached when the definitions were empty and nothing was saved, so the dialog
            // completes silently.
            if (KBYLB.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.Visible = true;

            Rectangle WinRect = new Rectangle();
            WinRect = Screen.GetWorkingArea(this);
            // Centres a 350 by 300 box using only the working-area size. For example, a 1920 by
            // 1040 area puts the form at (785, 370), since 960 - 175 = 785 and 520 - 150 = 370.
            this.Location = new Point(WinRect.Width / 2 - 175, WinRect.Height / 2 - 150);
            // With automatic columns off, only the designer's columns appear and bind to KBYLB's
            // columns.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = KBYLB;

            // When exactly one form has DisplayType 19 or 9, the highlighted empty cells become
            // read-only. Any other count leaves them editable.
            int formTypeCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                // A row is highlighted when its attribute starts with neither "EP_" nor "sys_TBDW"
                // and column 1 is empty. Its column 1 cell is replaced with a plain text cell and
                // tinted yellow.
                if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW")
                    && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                {
                    dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                    if (formTypeCount == 1)
                    {
                        dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                    }
                    dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                }
            }
        }
        
        /// <summary>
        /// Maps each display key to an attribute name. Only the first matching branch applies, and
        /// projects that match none get the six-entry default set. For example, XMType "4" with
        /// BiaoDuanType "2" yields only 投标总价 mapped to Ept_Tbzj.
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> returnHashTable = new Dictionary<string, string>();
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3")
            {
                returnHashTable.Add("投标总价", "EP_投标报价");
                returnHashTable.Add("质保期", "EP_工期");
                returnHashTable.Add("投标保证金", "EP_保证金");
                returnHashTable.Add("交货地点", "EP_交货地点");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2")
            {
                returnHashTable.Add("投标总价", "Ept_Tbzj");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGJLWFB")
            {
                returnHashTable.Add("投标总价", "Ept_Tbzj");
                returnHashTable.Add("质量要求", "Ept_Zlcn");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSLSGFB")
            {
                returnHashTable.Add("项目经理", "Ept_Xmjl");
                returnHashTable.Add("投标总价", "Ept_Tbzj");
                returnHashTable.Add("投标保证金", "Ept_Bzj");
                returnHashTable.Add("工期", "Ept_Gq");
                returnHashTable.Add("质量承诺", "Ept_Zlcn");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFWJSHSZFB（YS）" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJSGZGYS ")
            {
                returnHashTable.Add("投标人", "sys_TBDW");
                returnHashTable.Add("投标总价", "Ept_Tbzj");
                returnHashTable.Add("工期", "Ept_Gq");
                returnHashTable.Add("质量承诺", "Ept_Zlcn");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGGCZCBZGHSZB")
            {
                returnHashTable.Add("单位名称", "sys_TBDW");
                returnHashTable.Add("投标总价", "Ept_Tbzj");
                returnHashTable.Add("工期", "Ept_Gq");
                returnHashTable.Add("项目经理", "Ept_Xmjl");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGFJSZSGZBWJWQD" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGFJSZSGZBWJYQD")
            {
                returnHashTable.Add("投标总价", "Ept_Tbzj");
                returnHashTable.Add("工期", "Ept_Gq");
                returnHashTable.Add("质量承诺", "Ept_Zlcn");
            }
            else //其他项目
            {
                returnHashTable.Add("单位名称", "EP_单位名称");
                returnHashTable.Add("投标总价", "EP_投标报价");
                returnHashTable.Add("工期", "EP_工期");
                returnHashTable.Add("投标保证金", "EP_保证金");
                returnHashTable.Add("质量承诺", "EP_质量要求");
                returnHashTable.Add("项目经理", "EP_项目经理");
            }
            return returnHashTable;
        }
        
        /// <summary>
        /// Maps a display key to an XML element path and an attribute name. Combinations not listed
        /// return an empty map, and then CompareTBBJ skips every XML-side row.
        /// </summary>
        protected override Dictionary<string, string[]> GetQDHashTable()
        {
            Dictionary<string, string[]> returnHT = new Dictionary<string, string[]>();
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                returnHT.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                returnHT.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" });
                returnHT.Add("工期", new string[] { "JingJiBiao", "Gq" });
                returnHT.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" });
                returnHT.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" });
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                returnHT.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                returnHT.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                returnHT.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });
                returnHT.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                returnHT.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                returnHT.Add("单位名称", new string[] { "JingJiBiao", "sys_TBDW" });
            }
            return returnHT;
        }

        /// <summary>
        /// Builds three newline-prefixed lines: the mismatch notice, then the value found at each
        /// of the two locations.
        /// </summary>
        private string checkResult(string keyName, string position1, string position2, string para1, string para2)
        {
            string returnMsg = "";
            returnMsg += "\n" + position1 + "中" + keyName + "与" + position2 + "中不一致";
            returnMsg += "\n" + position1 + "中" + keyName + "为：" + para1;
            returnMsg += "\n" + position2 + "中" + keyName + "为：" + para2;

            return returnMsg;
        }
        /// <summary>
        /// Walks KBYLB's default view and collects every mismatch before showing them together and
        /// returning false. If the bid letter or the XML cannot be found, or the letter's
        /// DisplayType is "25", it returns true at once and rows not yet checked are never
        /// compared.
        /// </summary>
        public override bool CompareTBBJ()
        {
            WebBrowser tbHanWeb = null;
            XmlDocument qdXml = null;
            string para1 = "";  //从标书文件中提取的值
            string errorMsg = "";
            Dictionary<string, string[]> qdHashTable = this.GetQDHashTable();
            foreach (DataRowView dr in KBYLB.DefaultView)
            {
                string keyName = dr["Attribute"].ToString();
                string AttributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                string value = dr["value"].ToString();
                string key = dr["Key"].ToString();
                // The test is a case-insensitive substring match, so attributes such as "Ept_Tbzj"
                // and "sys_TBDW" go to the XML branch. Empty or other attributes are compared
                // against the bid letter.
                if (string.IsNullOrEmpty(keyName) || (!keyName.ToUpper().Contains("EP") && !keyName.ToUpper().Contains("SYS_")))
                { //投标函的键值
                    if (tbHanWeb == null)
                    {
                        DataView fv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                        if (fv.Count == 0)
                        {
                            // When no form has FileLX = 1, the first form whose name contains 投标函
                            // is used instead.
                            fv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                        }
                        if (fv.Count == 0 || fv[0][2].ToString() == "25")
                        {
                            return true;
                        }
                        string FilePath = TBContext.ProjectFileInfo.GetFile(fv[0][0].ToString(), fv[0][1].ToString(), true);
                        if (!string.IsNullOrEmpty(FilePath))
                        {
                            TBContext.CopyTempCtyle();
                            tbHanWeb = new WebBrowser();
                            webBrowser1.Url = new Uri(FilePath);
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                    if (webBrowser1.Document != null)
                    {
                        // Keys that GetHtmlAttribute gives no HTML attribute for are skipped and
                        // not compared.
                        string getValue = this.GetHtmlAttribute(key);
                        if (string.IsNullOrEmpty(getValue))
                        {
                            continue;
                        }
                        para1 = ComFunction.GetHtmlValue(webBrowser1.Document, getValue);
                        
                    }

                    if (para1 != value)
                    {
                        errorMsg += checkResult(key, "投标函", "标书信息确认", para1, value);
                    }
                }
                else if (keyName.ToUpper().Contains("EP") || keyName.ToUpper().Contains("SYS_"))
                { //清单中的键值
                    // As in load, the XML is fetched and written only once, but here it is copied
                    // into TBContext.TemplateTmpPath.
                    if (qdXml == null)
                    {
                        string TypeName = "";
                        byte[] btXml = TBContext.ProjectFileInfo.GetFileByFileType("330", out TypeName);
                        if (btXml == null)
                        {
                            return true;
                        }
                        string path = TBContext.TemplateTmpPath;
                        if (File.Exists(path + "\\" + TypeName))
                        {
                            File.Delete(path + "\\" + TypeName);
                        }
                        File.WriteAllBytes(path + "\\" + TypeName, btXml);
                        // GetTBZJ receives the same file that is then loaded. For XMType "3",
                        // FileDecode runs twice and extracts the file again each time.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        {
                            TBContext.BiaoShuManage.GetTBZJ(FileDecode(btXml)); 
                            qdXml = new XmlDocument();
                            qdXml.Load(FileDecode(btXml));
                        }
                        else
                        {
                            TBContext.BiaoShuManage.GetTBZJ(path + "\\" + TypeName);
                            qdXml = new XmlDocument();
                            qdXml.Load(path + "\\" + TypeName);
                        }
                    }
                    // This check is case-sensitive, so "sys_" rows open the XML but are never
                    // compared. Rows whose key is not in qdHashTable are skipped as well.
                    if (!keyName.Contains("sys_"))
                    {
                        if (qdHashTable.ContainsKey(key))
                        {
                            para1 = GetQDAttributeValue(key, qdXml, qdHashTable[key]);
                            
                            if (para1 != value)
                            {
                                errorMsg += checkResult(key, "清单", "标书信息确认", para1, value);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            // All collected mismatches appear in one information box, and a non-empty message
            // means the check failed.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                MsgBox.ShowInformation(errorMsg);
                return false;
            }
            return true;
        }
        /*
         * 检查项目经理是否在挑选的人员中
         */
        public override bool CompareXMJL()
        {
            // Counts manager certificates, falling back to code A11 when none exist under A1. The
            // check below runs only when this count and the count of manager-information forms are
            // both above zero.
            int countSetPM = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");//投标文件中含有项目经理资质证明材料
            if (countSetPM == 0)
            { //没有项目经理时会找建造师
                countSetPM = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A11' and NetType in (0,1,2)");
            }
            int countPMEFORM = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");//投标文件中含有项目经理信息表
            string errorMsg = "";

            DataView fv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
            // Names the source in the messages. It is 投标函 when the bid-letter form exists with a
            // DisplayType other than "25", and 开标一览表 otherwise.
            string confirmation = "开标一览表";
            if (fv.Count > 0 && fv[0]["DisPlayType"].ToString() != "25")
            {
                confirmation = "投标函";
            }

            for (int i = 0; i < KBYLB.Rows.Count; i++)
            {
                // Only rows keyed by one of these three role names are checked against the picked
                // people.
                if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                {
                    if (countSetPM > 0 && countPMEFORM > 0)
                    {
                        string pmNameInPfb = "";//投标文件中的项目经理名称

                        DataView pmNameDV = new DataView();
                        // Picked people come from QyPMList, or from QyZJLGCSList when no manager
                        // is picked.
                        pmNameDV = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                        if(pmNameDV.Count==0)
                            pmNameDV = TBContext.ProjectFileInfo.ExecuteDataView("select name as Pmname from QyZJLGCSList where IsNode=0 and IsChoose=true");
                        // isConformed starts true and turns false only on a trimmed exact match.
                        // For example, " X " matches a picked "X", so no message is added for that
                        // row.
                        bool isConformed = true;
                        for (int j = 0; j < pmNameDV.Count; j++)
                        {
                            // The names are joined without a separator and appear only in the
                            // messages.
                            pmNameInPfb += pmNameDV[j]["Pmname"].ToString();

                            if (pmNameDV[j]["Pmname"].ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                            {
                                isConformed = false;
                            }
                            
                        }
                        // When nothing is picked, the joined names are empty, so the "not picked"
                        // line is added and no match can occur. The mismatch lines are then added
                        // as well.
                        if (pmNameDV != null && string.IsNullOrEmpty(pmNameInPfb.ToString().Trim()))
                        {
                            errorMsg += "\n您还未挑选项目经理(总监)!";
                        }
                        if (isConformed)
                        {
                            // Template JSFJHS uses its own wording. All other templates name the
                            // source chosen above.
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHS")
                            {
                                errorMsg += "\n您挑选的项目经理与标书信息确认中填写的不一致!";
                                errorMsg += "标书信息确认：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmNameInPfb;
                            }
                            else
                            {
                                errorMsg += "\n您挑选的项目经理与"+ confirmation + "中填写不一致";
                                errorMsg += confirmation + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmNameInPfb;
                            }
                            // Each mismatch is also logged with both values.
                            TorveRex.Bizlogic.Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmNameInPfb, null);
                        }
                    }
                }
            }
            // Errors from every checked row are shown in a single error box.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                MsgBox.ShowError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects at least 512 bytes, because 256 bytes are cut from each end. For example, a
        /// 10,000-byte input produces a 9,488-byte archive copied from offset 256. The archive is
        /// written to new.zip in the template path.
        /// </summary>
        private string FileDecode(byte[] oldfs)
        {
            string path = TBContext.GetTemplatePath();
            byte[] xxfwbytes = new byte[oldfs.Length - 256 - 256];//移除文件信息和后缀名，剩下真是的模板文件 
            Array.Copy(oldfs, 256, xxfwbytes, 0, xxfwbytes.Length);
            File.WriteAllBytes(path + "\\new.zip", xxfwbytes);//zip

            // Removes the previous extraction so the unzip below writes a fresh file.
            File.Delete(path + "\\EflexLabelBar.ocx");

            // Extracts the single named entry into the template path with the fixed password. The
            // returned path points at that extracted file, which is then loaded as XML.
            XceedZip.UnZipFile(path + "\\new.zip", path, "EflexLabelBar.ocx", "ZIP_PASSWORD_PLACEHOLDER");
            path += "\\EflexLabelBar.ocx";

            return path;
        }
    }
}
