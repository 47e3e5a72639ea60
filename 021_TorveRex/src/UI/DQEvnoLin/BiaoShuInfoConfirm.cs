/*
 * Shows a grid of key bid values for the user to confirm, and checks them before the bid is
 * generated. On load, values already saved in TBYiLanBiao are shown as they are. Otherwise each
 * template row from GetKaiBiaoInfo is filled from one of two sources: the bid letter page, loaded
 * into webBrowser1, or the XML file of type 330, read by XPath. The OK handler requires every
 * value and runs NumVer on numeric rows. For some regions it also compares the values with the
 * list file read by GetEXInfo, and it closes with DialogResult.OK only when nothing is left to
 * report. KBYLB is the table that both steps and the grid share.
 */
namespace TorveRex.UI.DQEvnoLin
{
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.@global;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // For these two regions the check-bid option is forced off and hidden, so it cannot be
            // switched on.
            if (base.TBContext.DQInfo == "DQEvnoLin" || base.TBContext.DQInfo == "DQWanZhou")
            {
                this.ckbCheckBS.Checked = false;
                this.ckbCheckBS.Visible = false;
            }
            // Template rows that say which values to collect. Columns KeyName, keyExt, Attribute
            // and AtrrPath are read from it below, and KeyType only when that column exists.
            DataView kaiBiaoInfo = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.ProjectFileInfo.CurrentProject.XMType);
            // Saved confirmation rows, aliased to the column names that the grid and the OK
            // handler use; rows with a null or empty mc are left out. Attribute is added because
            // the saved table has no such column, while every row built below sets it.
            base.KBYLB = base.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            base.KBYLB.Columns.Add("Attribute");
            // When saved rows exist, the template is emptied, so the loop below adds nothing and
            // the saved values are shown unchanged instead of being read again.
            if (base.KBYLB.Rows.Count > 0)
            {
                kaiBiaoInfo.Table.Rows.Clear();
            }
            // With nothing saved on a qualification pre-review project, the template is replaced
            // by one row that asks only for the bidder name, taken from the sys_TBDW attribute of
            // the bid letter page. Its other columns stay DBNull and read as empty strings.
            if (base.KBYLB.Rows.Count == 0 && base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                kaiBiaoInfo.Table.Rows.Clear();
                DataRow obj2 = kaiBiaoInfo.Table.NewRow();
                obj2["KeyName"] = "投标人名称";
                obj2["Attribute"] = "sys_TBDW";
                kaiBiaoInfo.Table.Rows.Add(obj2);
            }
            // Both are set inside the loop on first need, so the bid letter page and the XML file
            // are each loaded at most once, however many rows use them.
            XmlDocument document = null;
            WebBrowser browser = null;
            // A single saved row with an empty first column counts as no saved data.
            if (((base.KBYLB.Rows.Count == 1) && string.IsNullOrEmpty(base.KBYLB.Rows[0][0].ToString())))
            {
                base.KBYLB.Rows.Clear();
            }
            foreach (DataRowView view in kaiBiaoInfo)
            {
                string str = view["KeyName"].ToString();
                string str2 = view["keyExt"].ToString();
                string str3 = view["Attribute"].ToString();
                string xPath = view["AtrrPath"].ToString();
                string str5 = "";
                if (view.Row.Table.Columns.Contains("KeyType"))
                {
                    str5 = view["KeyType"].ToString();
                }
                string str6 = "";
                // Where a value comes from: no XPath and no attribute gives the fixed value r, and
                // an attribute alone reads the bid letter page. An XPath reads the type 330 XML
                // file, taking the node text, or the named attribute when one is given.
                if (string.IsNullOrEmpty(xPath))
                {
                    if (string.IsNullOrEmpty(str3))
                    {
                        str6 = "r";
                    }
                    else
                    {
                        // browser only records that a page was loaded; the page itself goes into
                        // webBrowser1. It stays null when GetFile returns an empty path, so a
                        // later row tries again.
                        if (browser == null)
                        {
                            // The bid letter is the form with FileLX 1, or failing that, the first
                            // form whose name contains 投标函.
                            DataView view2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if (view2.Count == 0)
                            {
                                view2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            }
                            // Display type 25 counts as no bid letter. Returning here leaves the
                            // grid unbound.
                            if ((view2.Count == 0) || (view2[0][2].ToString() == "25"))
                            {
                                MessageBox.Show("未找到投标函");
                                return;
                            }
                            string path = base.TBContext.ProjectFileInfo.GetFile(view2[0][0].ToString(), view2[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(path))
                            {
                                base.TBContext.CopyTempCtyle();
                                browser = new WebBrowser();
                                this.webBrowser1.Url = new Uri(path);
                                // Blocks until the page is complete, pumping messages every 100
                                // ms, because WebBrowser advances its load only while the message
                                // loop runs; GetHtmlValue needs the finished document.
                                while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }
                        if (this.webBrowser1.Document != null)
                        {
                            str6 = ComFunction.GetHtmlValue(this.webBrowser1.Document, str3);
                        }
                    }
                }
                else
                {
                    if (document == null)
                    {
                        string fileName = "";
                        // Takes the file from the highest ZBDYTimes.
                        int iZBDYTimes = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] buffer = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, iZBDYTimes);
                        // Without the type 330 file the dialog closes at once with OK, and no
                        // values are confirmed.
                        if (buffer == null)
                        {
                            base.DialogResult = DialogResult.OK;
                            return;
                        }
                        string str8 = base.TBContext.TemplateTmpPath;
                        // The file is written into TemplateTmpPath under the name
                        // GetFileByFileType returned, replacing any earlier copy, and is then
                        // loaded from disk.
                        if (System.IO.File.Exists(str8 + @"\" + fileName))
                        {
                            System.IO.File.Delete(str8 + @"\" + fileName);
                        }
                        System.IO.File.WriteAllBytes(str8 + @"\" + fileName, buffer);
                        document = new XmlDocument();
                        document.Load(str8 + @"\" + fileName);
                    }
                    // A missing node or attribute gives an empty value, which the OK handler later
                    // reports as not filled in.
                    XmlNode node = document.SelectSingleNode(xPath);
                    if (node == null)
                    {
                        str6 = "";
                    }
                    else if (string.IsNullOrEmpty(str3))
                    {
                        str6 = node.InnerText;
                    }
                    else
                    {
                        str6 = (node.Attributes[str3] == null) ? "" : node.Attributes[str3].Value;
                    }
                }
                DataRow row = base.KBYLB.NewRow();
                row["key"] = str;
                row["Attribute"] = str3;
                row["value"] = str6;
                row["keyExt"] = str2;
                // Type 0 marks rows with a keyExt value (the dw column), and only these go through
                // NumVer in the OK handler; rows without keyExt get 1.
                row["Type"] = String.IsNullOrEmpty(str2) ? 1 : 0;
                if (row.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    row["AttributeBeiZhu"] = str5;
                }
                base.KBYLB.Rows.Add(row);
            }
            // With nothing to confirm, the dialog closes with OK without being shown.
            if (base.KBYLB.Rows.Count == 0)
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.Visible = true;
                Rectangle workingArea = Screen.GetWorkingArea(this);
                // Places the form 175 pixels left of and 150 pixels above the midpoint of the
                // working area's width and height.
                base.Location = new Point((workingArea.Width / 2) - 0xaf, (workingArea.Height / 2) - 150);
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.DataSource = base.KBYLB;
                // Counts the forms with display type 19 or 9; when exactly one exists, the empty
                // cells below are neither made editable nor highlighted.
                int num2 = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    DataRowView view4 = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // Empty values that do not come from the bid letter (attributes starting with
                    // EP_, Ept_ or sys_TBDW) get a plain text cell so they can be typed here.
                    // Region DQRenveDor skips this.
                    if ((((!view4["Attribute"].ToString().StartsWith("EP_") && !view4["Attribute"].ToString().StartsWith("sys_TBDW")) && !view4["Attribute"].ToString().StartsWith("Ept_")) && String.IsNullOrEmpty(this.dataGridView1[1, i].Value.ToString())) && base.TBContext.DQInfo != "DQRenveDor")
                    {
                        this.dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (num2 != 1)
                        {
                            this.dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(0xff, 0xfb, 0xa6);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers every problem into one message before showing anything, so the user sees all
        /// empty or invalid values at once; the dialog stays open while any remain.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string str = "";
            string str2string = "";
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                DataRowView view = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                if (this.dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // A blank remark is accepted. It is stored as one space in both the cell and
                    // the bound row, so it no longer reads as empty, and its numeric check is
                    // skipped.
                    if (this.dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        this.dataGridView1[1, i].Value = " ";
                        ((DataRowView)this.dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    else if ((this.dataGridView1[0, i].Value.ToString() == "投标总价") && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempName.Contains("监理"))
                    {
                        // A blank total price is allowed when the template name contains 监理, and
                        // its row also skips NumVer.
                        continue;
                    }
                    else
                    {
                        string str3 = view["Attribute"].ToString();
                        // Values that come from the bid letter must be entered on that page, so
                        // their message sends the user back there; all other values are asked to
                        // be filled in here.
                        if (!string.IsNullOrEmpty(str3) && (str3.StartsWith("EP_") || str3.StartsWith("sys_TBDW")))
                        {
                            str = str + "还有\"" + this.dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                        }
                        else
                        {
                            str = str + "还有\"" + this.dataGridView1[0, i].Value.ToString() + "\"未填写,请先填写完毕！\r\n";
                        }
                    }
                }
                // NumVer gets the value by reference, and its result is written back to the cell.
                // Whatever text it returns is added to the same error list.
                if (view["Type"].ToString() == "0")
                {
                    string str4 = this.dataGridView1[1, i].Value.ToString();
                    str = str + NumVer(ref str4, this.dataGridView1[0, i].Value.ToString());
                    this.dataGridView1[1, i].Value = str4;
                }
            }
            if (!string.IsNullOrEmpty(str))
            {
                new MsgTips("GZ013", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Message", str },
                    { "_solutionTitle", "" }
                }).ShowDialog();
            }
            else
            {
                // The comparison with the list file runs only under three conditions: the region
                // is one of these four, XMType contains 1, and BiaoDuanType is 1.
                if (((((base.TBContext.DQInfo == "DQEvnoLin") || (base.TBContext.DQInfo == "DQWanZhou")) || (base.TBContext.DQInfo == "DQYuBei")) || (base.TBContext.DQInfo == "DQRenveDor")) && (base.TBContext.ProjectFileInfo.CurrentProject.XMType.Contains("1") && (base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")))
                {
                    double num2;
                    double num3;
                    double num4;
                    string str5;
                    string str6;
                    string str7;
                    double num5;
                    // If GetEXInfo fails, confirmation stops here with this message, even when
                    // GetEXInfo has already shown its own.
                    if (!this.GetEXInfo(out num2, out num3, out num4, out str5, out str6, out str7, out num5))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("清单存在异常！");
                        return;
                    }
                    for (int j = 0; j < base.KBYLB.Rows.Count; j++)
                    {
                        // Each comparison is an exact string match against double.ToString, so
                        // formatting counts. For example, a confirmed 1200.50 against a list total
                        // of 1200.5 compares "1200.50" with "1200.5" and is reported as different.
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "投标总价") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(num2.ToString()))
                        {
                            str2string = str2string + "\n投标总价与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + num2.ToString();
                        }
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "单位名称") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(str7.ToString()))
                        {
                            str2string = str2string + "\n单位名称与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + str7.ToString();
                        }
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "工期") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(num3.ToString()))
                        {
                            str2string = str2string + "\n工期与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + num3.ToString();
                        }
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "投标保证金") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(num4.ToString()))
                        {
                            str2string = str2string + "\n投标保证金与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + num4.ToString();
                        }
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "质量承诺") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(str5.ToString()))
                        {
                            str2string = str2string + "\n质量承诺与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + str5.ToString();
                        }
                        if ((base.KBYLB.Rows[j]["Key"].ToString() == "项目经理") && !base.KBYLB.Rows[j]["Value"].ToString().Equals(str6.ToString()))
                        {
                            str2string = str2string + "\n项目经理与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + str6.ToString();
                        }
                        // The safety fee is compared only when the list gives a non-zero value. In
                        // the JingJiBiao layout GetEXInfo never sets it, so it stays 0 and is
                        // skipped.
                        if (((base.KBYLB.Rows[j]["Key"].ToString() == "安全文明施工费") && (num5.ToString() != "0")) && !base.KBYLB.Rows[j]["Value"].ToString().Equals(num5.ToString()))
                        {
                            str2string = str2string + "\n安全文明施工费与清单中不一致";
                            str2string = str2string + "\n标书信息确认：" + base.KBYLB.Rows[j]["Value"].ToString();
                            str2string = str2string + "\n清单：" + num5.ToString();
                        }
                    }
                    if (!string.IsNullOrEmpty(str2string))
                    {
                        // Any difference keeps the dialog open, whichever button is pressed.
                        AlvorioWinLib.Common.MsgBox.ShowQuestionOKCancel("投标函中有以下问题：" + str2string + "\n请修改后再生成!");
                        return;
                    }
                }
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Reads seven values from the type 330 list file for ZBDYTimes 0: bid total, duration,
        /// deposit, quality pledge, project manager, bidder and safety fee. The file is written
        /// into the tmp folder under the template path before loading. Returns false when the file,
        /// the info node or a number in the 标段 layout cannot be read.
        /// </summary>
        private bool GetEXInfo(out double tBZJ, out double gQ, out double bZJ, out string zLCN, out string xMJL, out string dWMC, out double aQWMSGF)
        {
            tBZJ = 0.0;
            gQ = 0.0;
            bZJ = 0.0;
            zLCN = null;
            xMJL = null;
            dWMC = null;
            aQWMSGF = 0.0;
            XmlDocument document = new XmlDocument();
            string fileName = "";
            byte[] buffer = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, 0);
            if (buffer == null)
            {
                base.DialogResult = DialogResult.OK;
                AlvorioWinLib.Common.MsgBox.ShowInformation("清单文件不存在");
                return false;
            }
            string str2 = base.TBContext.GetTemplatePath() + @"\tmp";
            if (System.IO.File.Exists(str2 + @"\" + fileName))
            {
                System.IO.File.Delete(str2 + @"\" + fileName);
            }
            System.IO.File.WriteAllBytes(str2 + @"\" + fileName, buffer);
            document = new XmlDocument();
            document.Load(str2 + @"\" + fileName);
            // Reads two layouts. The JingJiBiao layout, with short attribute names, is tried
            // first. The 标段 layout uses Chinese names, and its info node sits either directly
            // under the root or under 项目信息.
            XmlNode node = document.SelectSingleNode("/JingJiBiao/TouBiaoXx");
            if (node == null)
            {
                node = document.SelectSingleNode("/标段/投标信息");
                if (node == null)
                {
                    node = document.SelectSingleNode("/标段/项目信息/投标信息");
                }
                if (node == null)
                {
                    return false;
                }
                XmlElement element = (XmlElement)node;
                try
                {
                    tBZJ = Convert.ToDouble(element.GetAttribute("投标总价"));
                    gQ = Convert.ToDouble(element.GetAttribute("投标工期"));
                    bZJ = Convert.ToDouble(element.GetAttribute("投标保证金"));
                    zLCN = Convert.ToString(element.GetAttribute("质量承诺"));
                    xMJL = Convert.ToString(element.GetAttribute("项目经理"));
                    dWMC = Convert.ToString(element.GetAttribute("投标人"));
                }
                catch (FormatException)
                {
                    return false;
                }
                try
                {
                    // The safety fee is divided by 10000, so 250000 becomes 25. If it cannot be
                    // read from the info node, it is read from /标段/费用构成, where exceptions are not
                    // caught.
                    aQWMSGF = Convert.ToDouble(element.GetAttribute("安全文明施工专项费")) / 10000.0;
                }
                catch
                {
                    node = document.SelectSingleNode("/标段/费用构成");
                    element = (XmlElement)node;
                    aQWMSGF = Convert.ToDouble(element.GetAttribute("安全文明施工专项费")) / 10000.0;
                }
            }
            else
            {
                XmlElement element2 = (XmlElement)node;
                // This branch has no try, so a missing or malformed number throws instead of
                // returning false; aQWMSGF keeps its 0.
                tBZJ = Convert.ToDouble(element2.GetAttribute("Tbzj"));
                gQ = Convert.ToDouble(element2.GetAttribute("TbGq"));
                bZJ = Convert.ToDouble(element2.GetAttribute("Bzj"));
                zLCN = Convert.ToString(element2.GetAttribute("Zlcn"));
                xMJL = Convert.ToString(element2.GetAttribute("Xmjl"));
                dWMC = Convert.ToString(element2.GetAttribute("Tbr"));
            }
            return true;
        }
    }
}
