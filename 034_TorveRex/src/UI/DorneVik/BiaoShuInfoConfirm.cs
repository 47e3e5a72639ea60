/*
 * Builds and validates the bid-opening summary the bidder confirms before the bid is sealed,
 * overriding the shared confirmation dialog for this region. On load it fills the KBYLB table
 * either from rows already saved in TBYiLanBiao or from the region's required keys, reading each
 * value from the bid letter page (loaded into webBrowser1) or from the bill-of-quantities XML
 * (file type "330") extracted under the template tmp folder. It then binds that table to the grid
 * and turns empty cells into editable yellow cells. On OK it checks that nothing is blank, runs
 * project-type checks (price against the bill, written amount against digits, duration, fixed
 * choices), checks that unit-bearing rows are numeric, and only then closes the dialog with
 * DialogResult.OK. The check methods reuse the same webBrowser1 control and the tmp XML file that
 * the load step writes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using TorveRex.Bizlogic;
using System.Text.RegularExpressions;
using System.Threading;
namespace TorveRex.UI.DorneVik
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {

        /// <summary>
        /// Turns one character of the tagged amount string built by ConvertToChinese into one
        /// Chinese character: the character code minus 45 is the index into the table. So '-' (45)
        /// maps to index 0, '.' (46) to index 1, '0' to '9' (48 to 57) to indexes 3 to 12, and the
        /// unit letters 'A' to 'L' (65 to 76) to indexes 20 to 31.
        /// </summary>
        static MatchEvaluator MyEvaluator =
           new MatchEvaluator(m => "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[(m.Value[0] - 45)].ToString());
        /// <summary>
        /// Fills KBYLB with the items to confirm, then shows and lays out the grid. It can close
        /// the dialog early with OK when there is nothing to confirm, and it returns silently when
        /// the bid letter is missing.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // The designer instantiates the form without a project context, so nothing below may
            // run there.
            if (DesignMode)
            {
                return;
            }

            // Copies the template style files before the bid letter pages are rendered in the
            // browser control.
            TBContext.CopyTempCtyle();
            #region 获取所需要的开标信息

            #region 根据项目获取开标情况
            #region 为了兼容开标文件确认的修改
            // The required keys come from the basic database for this area, region, section type
            // and project type. The returned view's rows are read through columns KeyName, keyExt,
            // Attribute, AtrrPath and optionally KeyType.
            DataView KBInfo = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                TBContext.ProjectFileInfo.CurrentProject.XMType);
            // For this template code, bid duration, quality commitment and project manager are
            // hidden from the view but not deleted from its table.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXSLJS")
            {
                KBInfo.RowFilter = " KeyName <> '投标工期' and   KeyName <> '质量承诺' and  KeyName <> '项目经理' ";
            }

            // Rows already saved for the project, aliased to the grid's column names. The extra
            // Attribute column is added so rows built below can record where each value came from.
            KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            KBYLB.Columns.Add("Attribute");
            // When saved rows exist they take priority: clearing the configured rows leaves the
            // loop below nothing to add, so the saved values are shown unchanged.
            if (KBYLB.Rows.Count > 0 && KBInfo.Table.Rows.Count > 0)
            {
                KBInfo.Table.Rows.Clear();
            }

            DataRow t;
            // Prequalified projects without saved rows ask only for the bidder name, taken from the
            // certificate. This replaces whatever the configuration returned.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
            {
                //资格预审招标项目
                KBInfo.Table.Rows.Clear();
                t = KBInfo.Table.NewRow();
                t["KeyName"] = "投标人名称";
                t["Attribute"] = "sys_TBDW";
                KBInfo.Table.Rows.Add(t);//投标人名称
            }
            #endregion

            #region 获取招标文件中设置的需要的开标信息
            // Each of bro and xml starts as null and is set by the first row that needs it, so the
            // bid letter page and the list file are loaded at most once per call.
            WebBrowser bro = null;
            XmlReader xml = null;
            string xmlName = "";
            // A single saved row whose key is empty is treated as having no saved data.
            if ((KBYLB.Rows.Count == 1) && String.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
            {
                KBYLB.Rows.Clear();
            }
            // These template codes narrow the rows shown by the view, not the rows stored in the
            // table. The later filter assignment replaces any earlier one.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSCS2")
            {
                KBInfo.RowFilter = " KeyName <> '投标工期' and  KeyName <> '项目经理' and KeyName <> '质量承诺'";
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ")
            {
                KBInfo.RowFilter = " KeyName <> '投标总价'";
            }
            // Each visible configured key becomes one new KBYLB row. AtrrPath decides the source:
            // when empty, the value comes from the bid letter HTML; otherwise it comes from the
            // list XML.
            foreach (DataRowView Info in KBInfo)
            {
                string info_name = Info["KeyName"].ToString();
                string info_ext = Info["keyExt"].ToString();
                string info_attr = Info["Attribute"].ToString();
                string atrrpath = Info["AtrrPath"].ToString();
                // KeyType is optional in the configuration and ends up in AttributeBeiZhu, where
                // CheckBJCZ later looks for "Tbzj".
                string keytype = "";
                if (Info.Row.Table.Columns.Contains("KeyType"))
                {
                    keytype = Info["KeyType"].ToString();
                }
                string info_val = "";
                if (String.IsNullOrEmpty(atrrpath))//根据报名表设置，可以取得当前填的投标函中的
                {
                    if (String.IsNullOrEmpty(info_attr))
                    {
                        // A key with neither a path nor an attribute gets the fixed placeholder
                        // "r" instead of a looked-up value.
                        info_val = "r";
                    }
                    else
                    {
                        // bro only marks that the bid letter has been loaded; the page itself is
                        // shown in webBrowser1, whose Document is read below.
                        if (bro == null)
                        {
                            #region 取得投标函
                            DataView bh = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                            if (bh.Count == 0)
                            {
                                MessageBox.Show("未找到投标函");
                                return;
                            }
                            string url = TBContext.ProjectFileInfo.GetFile(bh[0][0].ToString(), bh[0][1].ToString(), true, 0);
                            if (!String.IsNullOrEmpty(url))
                            {
                                TBContext.CopyTempCtyle();
                                bro = new WebBrowser();
                                // The loop pumps window messages with DoEvents so the browser can
                                // finish navigating on this UI thread. It waits until ReadyState
                                // is Complete, with no timeout.
                                webBrowser1.Url = new Uri(url);
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }

                            }
                            #endregion
                        }
                        // GetHtmlValue reads the element named by the row's Attribute from the
                        // rendered bid letter.
                        if (webBrowser1.Document != null)
                            info_val = ComFunction.GetHtmlValue(webBrowser1.Document, info_attr);
                    }
                }
                else//根据报名表设置取的xml中的
                {
                    // xml stays null until the first XML read below assigns it. As a result the
                    // list file is fetched, written and unpacked only once, even though the reader
                    // itself is closed after each row.
                    if (xml == null)
                    {
                        #region 获取开标一览表
                        // Fetches the bytes of the file typed "330" and its name. Without that
                        // file there is nothing to confirm from the list, so the dialog closes as
                        // OK.
                        byte[] xmlData = TBContext.ProjectFileInfo.GetFileByFileType("330", out xmlName);
                        if (xmlData == null)
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }
                        // Any older copy is deleted and the fresh bytes are written to tmp under
                        // their own name. CheckBJ and CheckBJ(string) later reopen the file from
                        // this same path.
                        string path = TBContext.GetTemplatePath() + "\\tmp";
                        if (File.Exists(path + "\\" + xmlName))
                        {
                            File.Delete(path + "\\" + xmlName);
                        }
                        File.WriteAllBytes(path + "\\" + xmlName, xmlData);
                        string iszip = TBContext.ProjectFileInfo.GetProjectInforEx("IsZip");
                        // For zipped projects the archive is extracted into a scratch folder, and
                        // the first extracted file overwrites the archive copy, so the reading
                        // code below uses the same path either way.
                        if (iszip.Equals("true"))
                        {
                            //zip嵌入的形式
                            string _filepath = TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
                            if (Directory.Exists(_filepath))
                            {
                                Directory.Delete(_filepath, true);
                            }
                            ComFunction.UnZipFile(path + "\\" + xmlName, _filepath, "");
                            DirectoryInfo dirinfo = new DirectoryInfo(_filepath);
                            FileInfo[] subfile = dirinfo.GetFiles();
                            string _path;
                            _path = _filepath + "\\" + subfile[0].Name;
                            File.Copy(_path, path + "\\" + xmlName, true);
                        }
                        //判断是否为解密格语句
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2") && TBContext.BasicDB.XSDCheckArea.Equals("0"))
                        {
                            // In this project type and area the list is also zlib-compressed. It
                            // is expanded into a fixed file name, and xmlName is switched to that
                            // name for every later read in this call.
                            string pathdec = path + "\\解密清单";
                            if (File.Exists(pathdec))
                            {
                                File.Delete(pathdec);
                            }
                            DelSole.DotZLibCompressor.DotZLib.Decompress(path + "\\" + xmlName, pathdec);
                            xmlName = "解密清单";
                        }
                        #endregion
                    }
                    // For the decompressed format the total price attribute lives on the
                    // JingJiBiao element, whatever path the configuration gave.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2") && TBContext.BasicDB.XSDCheckArea.Equals("0")
                        && info_attr == "Tbzj")
                    {
                        atrrpath = "/JingJiBiao";
                    }
                    // With no attribute, the value is the text node right after the matching
                    // element. With an attribute, it is that attribute on the matching element.
                    if (String.IsNullOrEmpty(info_attr))
                    {
                        #region 取得文本数据
                        xml = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + xmlName);
                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                string tempName = xml.Name;
                                // Only the last path segment is compared, so "/A/B/Qdhz" matches
                                // any element named Qdhz anywhere in the file. If several elements
                                // match, the last one read wins.
                                if (tempName.Equals(atrrpath.Substring(atrrpath.LastIndexOf('/') + 1)))
                                {
                                    if (xml.Read())
                                    {
                                        info_val = xml.Value;
                                    }
                                }
                            }
                        }
                        xml.Close();
                        #endregion
                    }
                    else
                    {
                        #region 按属性取得值
                        xml = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + xmlName);
                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                string tempName = xml.Name;
                                if (tempName.Equals(atrrpath.Substring(atrrpath.LastIndexOf('/') + 1)))
                                {
                                    // A missing attribute yields an empty value rather than null,
                                    // so the cell later shows as unfilled and becomes editable.
                                    info_val = xml[info_attr] == null ? "" : xml[info_attr];
                                }
                            }
                        }
                        xml.Close();
                        #endregion
                    }
                }
                // New rows have Type 1 when there is no unit text in keyExt, and Type 0 when there
                // is one. btnOK_Click requires Type 0 values to parse as numbers, so a row with a
                // unit such as a currency must hold a number.
                DataRow dr = KBYLB.NewRow();
                dr["key"] = info_name;
                dr["Attribute"] = info_attr;
                dr["value"] = info_val;
                dr["keyExt"] = info_ext;
                dr["Type"] = String.IsNullOrEmpty(info_ext) ? 1 : 0;
                if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    dr["AttributeBeiZhu"] = keytype;
                }
                KBYLB.Rows.Add(dr);
            }
            #endregion
            #endregion
            #endregion

            // Nothing configured and nothing saved means there is nothing to confirm, so the
            // dialog accepts immediately without showing a grid.
            if (KBYLB.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            #region 确认框的样式
            Visible = true;
            Rectangle ret = new Rectangle();
            ret = Screen.GetWorkingArea(this);
            // Places the form near the middle of the working area, offset by fixed half-sizes. For
            // example, a 1920x1040 area gives a location of (785, 370).
            this.Location = new Point(ret.Width / 2 - 175, ret.Height / 2 - 150);


            // Columns are defined in the designer. The binding exposes the KBYLB rows, so edits in
            // column 1 write into the value field.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = KBYLB;

            // The checks below apply only to rows whose Attribute starts with neither EP_ nor
            // sys_TBDW. EP_ and sys_TBDW rows are left exactly as bound.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;

                if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                {
                    //投标人的名称从CA里获得
                    if (drv["Attribute"].ToString().StartsWith("sys_TBDW") || Convert.ToString(drv["Key"]) == "投标单位" || Convert.ToString(drv["Key"]) == "单位名称")
                    {
                        // For a unit-name row, the value is replaced by the company name on the CA
                        // certificate, but only when the CA library initialises with result 1 and
                        // the certificate init returns non-zero. Otherwise the existing value is
                        // kept.
                        int caErrTemp = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                        if (caErrTemp == 1)
                        {
                            if (AlvoRioCA.EpCertInit(0, "", "") != 0)
                            {
                                drv["Value"] = AlvoRioCA.GetCertUnitName();
                            }
                        }
                    }
                    // A still-empty value cell gets a fresh editable text cell highlighted in
                    // yellow, marking it as one the bidder must type in.
                    if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Accepts the dialog only after every check passes. Each failing check shows its own
        /// message and returns, leaving the dialog open for corrections.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Any blank value stops the confirmation before any of the type-specific checks run.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("还有未填项,请先填写完毕！");
                    return;
                }
            }
            // Type "1" projects without prequalification compare prices. The JXBJCNZB template
            // compares the saved Tbzj row against the bid book; the others compare the list XML's
            // 投标总价 against the bid letter.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
            {
                //判断报价和大写判断报价的准确性
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXBJCNZB"))
                {
                    string Tbzj = "";
                    foreach (DataRow dr in KBYLB.Rows)
                    {
                        if (dr["AttributeBeiZhu"].Equals("Tbzj"))
                        {
                            Tbzj = dr["value"].ToString();
                        }
                    }
                    // The Tbzj value is taken from the last KBYLB row whose AttributeBeiZhu equals
                    // "Tbzj". If there is none, an empty string is compared.
                    if (!CheckBJCZ(Tbzj))
                    {
                        return;
                    }

                }
                else
                {
                    if (!CheckBJ("1"))
                    {
                        return;
                    }
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                // Type "2" projects run the list-versus-letter price check and the written-amount
                // check, except under the listed qualification templates. The two templates
                // JXGL-ZGHS and JXGL-ZGHSFJ instead run the duration check.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHS" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZHPG" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSFJ" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSLH" &&
                     TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSJTAQ" &&
                    !CheckBJ())
                {
                    return;
                }
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ")
                {
                    if (!CheckGQ())
                    {
                        return;
                    }
                }

            }
            // Type "3" reads the total from the Gczj element's Tbzj attribute instead of a 投标总价
            // element.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                if (!CheckBJ("3"))
                {
                    return;
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4")
            {
                if (!CheckCg())
                {
                    return;
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "6")
            {
                if (!CheckTl())
                {
                    return;
                }
            }
            // Collects every remaining problem into one message rather than stopping at the first
            // one.
            string str = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // A blank remark row counts as filled. A single space is written to both the
                    // grid and the bound row so the stored value is not left empty.
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)(dataGridView1.Rows[i].DataBoundItem))["value"] = " ";//防止自己缓存没有刷新由之前的值替代
                        continue;
                    }
                    string att = drv["Attribute"].ToString();
                    // EP_ and sys_TBDW rows can only be fixed in the bid letter, so their message
                    // points the user there.
                    if (!string.IsNullOrEmpty(att) && (att.StartsWith("EP_") || att.StartsWith("sys_TBDW")))
                    {
                        str = str + "还有未填项:" + dataGridView1[0, i].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
                    }
                    else
                    {
                        str = str + "还有未填项:" + dataGridView1[0, i].Value.ToString() + ",请先填写完毕！\r\n";
                    }

                }
                // Type "0" rows must parse as numbers. The parsed double is written back into the
                // cell, so for example "1200.50" is stored as 1200.5.
                string t = drv["Type"].ToString();
                if (t == "0")
                {
                    try
                    {
                        dataGridView1[1, i].Value = Convert.ToDouble(dataGridView1[1, i].Value.ToString());
                    }
                    catch
                    {
                        str = str + dataGridView1[0, i].Value.ToString() + "不是数字类型,请返回修改！\r\n";
                    }
                }
            }
            if (!string.IsNullOrEmpty(str))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(str);
                return;
            }
            this.DialogResult = DialogResult.OK;
            return;
        }


        /// <summary>
        /// Checks procurement projects by summing TBTotal from the goods list, with blanks counted
        /// as 0, and formatting the sum to two decimals. For example, 100.5 and 200 give "300.50",
        /// which must equal the saved 投标报价 value formatted the same way.
        /// </summary>
        private bool CheckCg()
        {
            Double dou = 0;
            DataView zzcs = TBContext.ProjectFileInfo.ExecuteDataView("select TBTotal from EconHWQingDanCS order by realxh");
            for (int i = 0; i < zzcs.Count; i++)
            {
                dou += Convert.ToDouble(zzcs[i][0].ToString() == "" ? "0" : zzcs[i][0].ToString());
            }

            String fontSumConvert = Convert.ToDouble(dou).ToString("0.00");

            DataView zkl = TBContext.ProjectFileInfo.ExecuteDataView("select Value from TBYiLanBiao WHERE MC='折扣率'");

            // If a 折扣率 row is saved, the price comparison is skipped and the check passes.
            if (zkl.Count > 0)
            {
                return true;
            }

            // With no 投标报价 row, conTBBJ stays empty and cannot equal the formatted sum, so the
            // check fails.
            DataView bjkslb = TBContext.ProjectFileInfo.ExecuteDataView("select Value from TBYiLanBiao WHERE MC='投标报价'");
            string conTBBJ = "";
            if (bjkslb.Count > 0)
            {
                conTBBJ = Convert.ToDouble(bjkslb[0][0].ToString() == "" ? "0" : bjkslb[0][0].ToString()).ToString("0.00");
            }

            if (!fontSumConvert.Equals(conTBBJ))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("开标一栏表报价金额与分项报价中总价不一致，请返回修改！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rows marked bzjqk must be exactly 已缴纳 or 未缴纳, and rows marked xydjdf must be exactly 使用
        /// or 未使用. The first row that breaks this rule stops the check.
        /// </summary>
        private bool CheckTl()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                if (drv["AttributeBeiZhu"].ToString() == "bzjqk" && dataGridView1[1, i].Value.ToString() != "已缴纳" && dataGridView1[1, i].Value.ToString() != "未缴纳")
                {
                    AlvorioWinLib.Common.MsgBox.ShowError("保证金缴纳情况只能是已缴纳或未缴纳！");
                    return false;
                }
                if (drv["AttributeBeiZhu"].ToString() == "xydjdf" && dataGridView1[1, i].Value.ToString() != "使用" && dataGridView1[1, i].Value.ToString() != "未使用")
                {
                    AlvorioWinLib.Common.MsgBox.ShowError("是否使用信用等级打分只能是使用或未使用！");
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Compares the total in the list XML with the digit amount BJ_XX in the bid price letter,
        /// then compares the Chinese written amount BJ_DX with ConvertToChinese of that digit
        /// amount. It reads the list file from the tmp folder, not from the returned bytes.
        /// </summary>
        private bool CheckBJ()
        {
            /***
             * 检查投标报价函确认框报价金额与清单中是否一致
             * *****/
            string conTBBJ = "";//清单中
            string conTBBJhz = "";//绘制信息旁中的投标报价数字显示
            string conTBBJhzBJ = "";//绘制信息旁中的投标报价函中文部分
            string conTBBJhx = "";//绘制信息旁中的投标报价函中投标报价栏的金额数字小写部分
            string Name = "";//绘制信息旁中地位函的xml文件名
            #region 得到清单法中的总报价

            byte[] xmlData = TBContext.ProjectFileInfo.GetFileByFileType("330", out Name);
            string qdxmlpath = TBContext.GetTemplatePath() + "\\tmp\\" + Name;
            XmlReader qdxml = null;
            // Same decompression as in the load step. The compressed copy written there is
            // expanded again into the fixed file name.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2") && TBContext.BasicDB.XSDCheckArea.Equals("0"))
            {
                string pathdec = TBContext.GetTemplatePath() + "\\tmp\\解密清单";
                if (File.Exists(pathdec))
                {
                    File.Delete(pathdec);
                }
                DelSole.DotZLibCompressor.DotZLib.Decompress(TBContext.GetTemplatePath() + "\\tmp\\" + Name, pathdec);
                Name = "解密清单";
            }
            // The element holding Tbzj depends on the format: JingJiBiao for the decompressed
            // format, Qdhz otherwise. When several elements match, the last one wins.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2"))
            {
                if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                {
                    #region 建设局的加密信息
                    qdxml = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + Name);
                    while (qdxml.Read())
                    {
                        if (qdxml.NodeType == XmlNodeType.Element)
                        {
                            string tempName = qdxml.Name;
                            if (tempName.Equals("JingJiBiao"))
                            {
                                conTBBJ = qdxml["Tbzj"] == null ? "" : qdxml["Tbzj"];
                            }
                        }
                    }
                    qdxml.Close();
                    #endregion
                }
                else
                {
                    #region 交通局的加密信息
                    qdxml = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + Name);
                    while (qdxml.Read())
                    {
                        if (qdxml.NodeType == XmlNodeType.Element)
                        {
                            string tempName = qdxml.Name;
                            if (tempName.Equals("Qdhz"))
                            {
                                conTBBJ = qdxml["Tbzj"] == null ? "" : qdxml["Tbzj"];
                            }
                        }
                    }
                    qdxml.Close();
                    #endregion
                }
            }
            else
            {
                qdxml = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + Name);
                while (qdxml.Read())
                {
                    if (qdxml.NodeType == XmlNodeType.Element)
                    {
                        string tempName = qdxml.Name;
                        if (tempName.Equals("Qdhz"))
                        {
                            conTBBJ = qdxml["Tbzj"] == null ? "" : qdxml["Tbzj"];
                        }
                    }
                }
                qdxml.Close();
            }
            #endregion

            #region 得到投标报价函文件数据

            // Type "2" looks up the bid price letter only among TBFiles by name. Other types try
            // the form table first and fall back to TBFiles.
            DataView fm = null;
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                #region 交通要求比较特殊投标函在投标文件哪里
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标报价函'");
                #endregion
            }
            else
            {
                #region 取得投标报价函
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                if (fm.Count == 0)
                {
                    fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标报价函'");
                }
                #endregion
            }
            // When no letter is found, the check fails without showing a message of its own.
            if (fm.Count == 0)
            {
                return false;
            }
            string url = TBContext.ProjectFileInfo.GetFile(fm[0][0].ToString(), fm[0][1].ToString(), true, 0);
            webBrowser1.Url = new Uri(url);
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            // BJ_DX is the Chinese written amount and BJ_XX is the digit amount, both read from
            // the rendered letter.
            conTBBJhzBJ = ComFunction.GetHtmlValue(webBrowser1.Document, "BJ_DX");
            conTBBJhx = ComFunction.GetHtmlValue(webBrowser1.Document, "BJ_XX");
            #endregion

            #region 判断数据是否一致
            //投标报价小写部分与清单法中的总报价比较
            if (!conTBBJ.Equals(conTBBJhx))
            {

                // The comparison is an exact string match, so "1000" and "1000.00" count as
                // different.
                AlvorioWinLib.Common.MsgBox.ShowInformation("投标报价函中报价金额与清单中不一致，请返回修改！");

                return false;
            }
            //投标报价大写部分与投标报价小写的中文部分进行比较
            conTBBJhz = ConvertToChinese(Convert.ToDouble(conTBBJhx));
            // The written amount must match the conversion of the digit amount exactly, character
            // for character.
            if (!conTBBJhz.Substring(0, conTBBJhz.Length).Equals(conTBBJhzBJ))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("投标报价函中大写金额错误，请返回修改！\r\n大写为：" + ConvertToChinese(Convert.ToDouble(conTBBJhx)));
                // Shows the conversion of 99999999999.99 as an example of the expected wording.
                AlvorioWinLib.Common.MsgBox.ShowInformation("参考格式：" + ConvertToChinese(99999999999.99));
                return false;
            }


            return true;
            #endregion
        }
        /// <summary>
        /// Price check for types "1" and "3". It passes without comparing when no "330" file name
        /// is returned, and fails with a message when no letter is set or when the list total
        /// differs from BJ_XX.
        /// </summary>
        private bool CheckBJ(string type)
        {
            /***
             * 检查投标报价函确认框报价金额(计价清单、量价清单)与清单中是否一致
             * *****/
            string conTBBJ = "";//清单中
            string conTBBJhzBJ = "";//绘制信息旁中的投标报价含税
            string Name = "";//绘制信息的文件名
            #region 得到清单法中的总报价
            byte[] xmlData = TBContext.ProjectFileInfo.GetFileByFileType("330", out Name);
            if (string.IsNullOrEmpty(Name))
            {
                return true;
            }
            XmlReader m_xmlr = null;
            // Type "1" takes the text of the 投标总价 element. Any other type takes the Tbzj attribute
            // of the Gczj element.
            if (type == "1")
            {
                m_xmlr = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + Name);
                while (m_xmlr.Read())
                {
                    if (m_xmlr.NodeType == XmlNodeType.Element)
                    {
                        string tempName = m_xmlr.Name;
                        if (tempName.Equals("投标总价"))
                        {
                            if (m_xmlr.Read())
                            {
                                conTBBJ = m_xmlr.Value;
                            }
                        }
                    }
                }
                m_xmlr.Close();
            }
            else
            {
                m_xmlr = XmlReader.Create(TBContext.GetTemplatePath() + "\\tmp\\" + Name);
                while (m_xmlr.Read())
                {
                    if (m_xmlr.NodeType == XmlNodeType.Element)
                    {
                        string tempName = m_xmlr.Name;
                        if (tempName.Equals("Gczj"))
                        {
                            conTBBJ = m_xmlr["Tbzj"] == null ? "" : m_xmlr["Tbzj"];
                        }
                    }
                }
                m_xmlr.Close();

            }
            #endregion

            #region 得到投标报价函文件数据
            #region 取得投标报价函
            DataView fm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            if (fm.Count == 0)
            {
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标报价函'");
            }
            // The JXBJCNZB template always reads the amount from the 投标书 file, replacing the
            // earlier lookups.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXBJCNZB"))
            {
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标书'");
            }
            if (fm.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未设置投标报价函！");
                return false;
            }
            string url = TBContext.ProjectFileInfo.GetFile(fm[0][0].ToString(), fm[0][1].ToString(), true, 0);
            webBrowser1.Url = new Uri(url);
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            conTBBJhzBJ = ComFunction.GetHtmlValue(webBrowser1.Document, "BJ_XX");
            #endregion
            #endregion

            #region 判断数据是否一致
            //投标报价小写部分与清单法中的总报价比较
            if (!conTBBJ.Equals(conTBBJhzBJ))
            {

                // As in CheckBJ(), the two amounts must match as strings exactly.
                AlvorioWinLib.Common.MsgBox.ShowInformation("投标报价函中报价金额与清单中不一致，请返回修改！");

                return false;
            }
            return true;
            #endregion
        }
        /// <summary>
        /// 检查工期是否符交招函中规定工期
        /// </summary>
        /// <returns></returns>
        private bool CheckGQ()
        {
            // Both values are strings. An empty value on either side skips the check and returns
            // true.
            string contbgq = string.Empty;//投标函中的工期
            string gqzb = string.Empty;//招标文件中的工期
            #region 得到投标函中的工期
            // The letter is looked up first in the form table and then by name. With no letter,
            // the check fails silently.
            DataView fm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            if (fm.Count == 0)
            {
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");
            }
            if (fm.Count == 0)
            {
                return false;
            }
            string url = TBContext.ProjectFileInfo.GetFile(fm[0][0].ToString(), fm[0][1].ToString(), true, 0);
            webBrowser1.Url = new Uri(url);
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            contbgq = ComFunction.GetHtmlValue(webBrowser1.Document, "工期");
            #endregion

            #region 得到招标文件中的工期
            // The tender's maximum duration is read from project information under the key 工期.
            gqzb = TBContext.ProjectFileInfo.GetProjectInforEx("工期");
            #endregion


            if (!String.IsNullOrEmpty(gqzb) && !String.IsNullOrEmpty(contbgq))
            {
                double d1;
                // A letter duration that is not numeric fails with the same range message as an
                // out-of-range value.
                if (!double.TryParse(contbgq, out d1))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("投标函中工期需介于" + 1 + "与" + gqzb + "之间，请返回修改！");
                    return false;
                }
                // A maximum of 0 or less disables the range test. Otherwise the letter's duration
                // must be above 0 and at most the maximum. For example, with a maximum of 365, a
                // duration of 400 fails, 0 fails and 365 passes.
                double d2 = Convert.ToDouble(gqzb);
                if (d2 > 0)
                {
                    if (!(d1 > 0 && d1 <= d2))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("投标函中工期需介于" + 1 + "与" + gqzb + "之间，请返回修改！");

                        return false;
                    }
                }
            }
            return true;

        }


        /// <summary>
        /// 浮点数转为大写金额字符串（包括人民币“元”和符号“¥”）
        /// </summary>
        /// <param name="x">要转换的浮点数，双精度型（Double）</param>
        /// <returns>存放人民币大写金额字符串的字符串变量（String）</returns>

        protected string ConvertToChinese(double x)
        {
            // Formats the number so that every digit is followed by a unit letter, with A and B
            // after the two decimals. The letters E, D and C repeat for thousands, hundreds and
            // tens inside each group, while F to L mark the larger groups. For example, 1234.5
            // becomes "1E2D3C4.5B0A".
            string s = x.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");
            // Removes leading zeros and units, collapses runs of zeros with their minor units into
            // a single zero, and keeps a group letter after a zeroed group. A trailing zero with
            // its units is dropped. For example, "1E2D3C4.5B0A" becomes "1E2D3C4.5B".
            string d = Regex.Replace(s, @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}");
            // Maps each remaining character through MyEvaluator. For example, "1E2D3C4.5B" becomes
            // 壹仟贰佰叁拾肆元伍角.
            return Regex.Replace(d, ".", MyEvaluator);
        }
        /// <summary>
        /// 检查投标书中报价金额与确认框中是否一致
        /// </summary>
        /// <param name="Tbzj"></param>
        /// <returns></returns>
        private bool CheckBJCZ(string Tbzj)
        {
            /***
          * 检查投标报价函确认框报价金额(计价清单、量价清单)与清单中是否一致
          * *****/
            string conTBBJhzBJ = "";//绘制信息旁中的投标报价含税

            #region 得到投标报价函文件数据
            #region 取得投标报价函
            // On the path from btnOK_Click the template is JXBJCNZB, so the 投标书 lookup below
            // replaces the form-table and letter lookups.
            DataView fm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            if (fm.Count == 0)
            {
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标报价函'");
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXBJCNZB"))
            {
                fm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标书'");
            }
            if (fm.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未设置投标报价函！");
                return false;
            }
            string url = TBContext.ProjectFileInfo.GetFile(fm[0][0].ToString(), fm[0][1].ToString(), true, 0);
            webBrowser1.Url = new Uri(url);
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            conTBBJhzBJ = ComFunction.GetHtmlValue(webBrowser1.Document, "BJ_XX");
            #endregion
            #endregion

            #region 判断数据是否一致
            //投标报价小写部分与清单法中的总报价比较
            if (!Tbzj.Equals(conTBBJhzBJ))
            {

                // The confirmed total and the bid book's BJ_XX must be the same string for the
                // check to pass.
                AlvorioWinLib.Common.MsgBox.ShowInformation("投标书中报价金额与确认框中不一致，请返回修改！");

                return false;
            }
            return true;
            #endregion

        }

    }
}
