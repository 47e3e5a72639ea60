/*
 * Collects the opening-bid confirmation entries for the current project, shows them in a grid and
 * checks them before the dialog closes with OK. On load, rows already saved in TBYiLanBiao are
 * shown as they are; otherwise a row list from GetKaiBiaoInfo is filled in, taking each value from
 * the bid letter page, from a downloaded XML file, or from a fixed marker. Empty values become
 * editable cells unless the row belongs to the bid letter. On confirm, every empty or non-numeric
 * entry is gathered into one message, and CompareTBBJ and CompareXMJL must then pass before the
 * dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.BLL.Basedata;
using TorveRex.Bizlogic.BLL.TemplateUse;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using System.Xml.Serialization;
using TorveRex.UI.GenBiaoShu;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.Bizlogic.BLL.FileOperate;
using AlvorioWinLib.FCMain.TBContextFunc;

namespace TorveRex.UI.DORRIRIA
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        #region 窗体事件
        /// <summary>
        /// 窗体加载初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // The designer opens the form without a project context, so loading stops here before
            // any TBContext access.
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                //查询开标信息表
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                                                               TBContext.ProjectFileInfo.CurrentProject.XMType);


                // KBYLB is the table the grid binds to; the aliases give it the key, Type, value,
                // AttributeBeiZhu and keyExt columns used below.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView(@"select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''", null).Table;
                // The query returns no Attribute column, but rows built below and the grid loops
                // read it, so it is added empty here.
                KBYLB.Columns.Add("Attribute");

                // Saved rows take priority: clearing dv means the loop below adds nothing, and the
                // grid shows exactly what was stored.
                if (KBYLB.Rows.Count > 0)
                    dv.Table.Rows.Clear();

                //如果界面中显示的内容为空行
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    // A single row with an empty key counts as no saved data, so the defaults
                    // below can still apply.
                    KBYLB.Rows.Clear();
                }
                //资格预审获取投标人名称
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    // For pre-qualification projects with nothing saved, dv is replaced by a
                    // single bidder-name row. Under ZTJZGYSWFB its attribute is empty, so the
                    // value is typed in; otherwise sys_TBDW makes the loop read it from the bid
                    // letter page.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJZGYSWFB")
                    {
                        dv.Table.Rows.Clear();
                        DataRow dr = dv.Table.NewRow();
                        dr["KeyName"] = "投标人名称";
                        dr["Attribute"] = "";
                        dv.Table.Rows.Add(dr);
                    }
                    else
                    {
                        //投标人名称
                        dv.Table.Rows.Clear();
                        DataRow dr = dv.Table.NewRow();

                        dr["KeyName"] = "投标人名称";
                        dr["Attribute"] = "sys_TBDW";

                        dv.Table.Rows.Add(dr);
                    }
                }
                // Both sources are loaded lazily, at most once, and only if some row needs them.
                XmlDocument templatexml = null;
                WebBrowser wbTemp = null;
                foreach (DataRowView drv in dv)
                {
                    //需要用户更改键名
                    //投标人名称
                    string keyName = drv["KeyName"].ToString();
                    string keyExt = drv["keyExt"].ToString();

                    string attribute = drv["Attribute"].ToString();
                    //xpath语句路径
                    string atrrPath = drv["AtrrPath"].ToString();
                    //默认类型为文本
                    string attributeBeiZhu = "";
                    // KeyType is optional in dv; without it AttributeBeiZhu stays empty.
                    if (drv.Row.Table.Columns.Contains("KeyType")) attributeBeiZhu = drv["KeyType"].ToString();

                    string text = "";
                    //直接从投标函中获取
                    if (string.IsNullOrEmpty(atrrPath))
                    {
                        if (string.IsNullOrEmpty(attribute))
                        {
                            // Rows with neither a path nor an attribute get "r" as a non-empty
                            // value, so they are not turned into editable cells and do not fail
                            // the required-field check, except the ZTJZGYSWFB bidder-name row,
                            // which stays empty so it is typed in.
                            text = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 &&
                                   TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJZGYSWFB" &&
                                   keyName == "投标人名称" ? "" : "r";
                        }
                        else
                        {
                            //需要将投标函生成到本地
                            if (wbTemp == null)
                            {
                                // The bid letter is the first TBFileForm row with FileLX = 1;
                                // columns 0 to 2 are FileName, FileCatalog and DisplayType.
                                DataView dvFileList = TBContext.ProjectFileInfo.ExecuteDataView(
                                    "Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1",
                                    null);
                                if (dvFileList.Count == 0)
                                {
                                    Golobal.Log.Info("未找到默认投标函节点");
                                    MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                                // When DisplayType is "25" no page is loaded, webBrowser1.Document
                                // may stay null, and attribute rows then get an empty value.
                                if (dvFileList[0][2].ToString() != "25")
                                {
                                    string path = TBContext.ProjectFileInfo.GetFile(dvFileList[0][0].ToString(),
                                        dvFileList[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(path))
                                    {
                                        TBContext.CopyTempCtyle();
                                        //重新加载文件,使用临时生成的文件路径
                                        wbTemp = new WebBrowser();
                                        webBrowser1.Url = new Uri(path);
                                        // The load is asynchronous, so this loop pumps messages
                                        // every 100 ms until the page is complete and its values
                                        // can be read.
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }
                            }
                            // Each attribute row reads its own value from the one loaded page via
                            // GetHtmlValue.
                            if (webBrowser1.Document != null)
                            {
                                text = webBrowser1.Document.GetHtmlValue(attribute);
                            }
                        }
                    }
                    else
                    {
                        //从企业登记信息文件中获取
                        if (templatexml == null)
                        {
                            string filename = "";
                            // Rows with an XPath read from the file of type "330". If nothing
                            // comes back, the form closes with OK and no rows are shown.
                            byte[] bytes = TBContext.ProjectFileInfo.GetFileByFileType("330", out filename, 0);
                            if (bytes == null)
                            {
                                //下载出错
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                            // The bytes are written to the tmp folder under the template path,
                            // using the returned file name, and then loaded from there.
                            string templatePath = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(templatePath + "\\" + filename))
                                File.Delete(templatePath + "\\" + filename);
                            File.WriteAllBytes(templatePath + "\\" + filename, bytes);
                            templatexml = new XmlDocument();
                            // With no resolver, DTDs and external entities named in the file are
                            // not fetched while loading.
                            templatexml.XmlResolver = null;
                            templatexml.Load(templatePath + "\\" + filename);
                        }
                        // SelectSingleNode returns null when the path does not match, and the
                        // value is then empty.
                        XmlNode xmlNode = templatexml.SelectSingleNode(atrrPath);
                        // An empty attribute means the node's inner text is the value; otherwise
                        // that attribute's value is used, or "" if it is missing.
                        if (string.IsNullOrEmpty(attribute))
                        {
                            text = xmlNode == null ? "" : xmlNode.InnerText;
                        }
                        else
                        {
                            text = xmlNode == null || xmlNode.Attributes[attribute] == null
                                ? ""
                                : xmlNode.Attributes[attribute].Value;
                        }
                    }

                    DataRow dr1 = KBYLB.NewRow();
                    dr1["key"] = keyName;
                    dr1["Attribute"] = attribute;
                    dr1["value"] = text;
                    dr1["keyExt"] = keyExt;
                    // Type 0 marks rows that have a keyExt unit; btnOK_Click checks these as
                    // numbers through NumVer. All other rows get 1.
                    dr1["Type"] = !string.IsNullOrEmpty(keyExt) ? 0 : 1;
                    if (dr1.Table.Columns.Contains("AttributeBeiZhu")) dr1["AttributeBeiZhu"] = attributeBeiZhu;
                    KBYLB.Rows.Add(dr1);
                }

                // No rows means nothing to confirm, so the dialog returns OK without showing.
                if (KBYLB.Rows.Count == 0)
                {
                    //不需要此页面排序
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                //设置标书确认信息窗口位置
                Rectangle r;
                r = Screen.GetWorkingArea(this);
                // The position uses only the working area's size. For a 1920x1040 area the form
                // goes to (785, 370).
                Location = new Point(r.Width / 2 - 175, r.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                //2019/4/2
                //判断是E点类型是否可编辑按钮
                int count = TBContext.ProjectFileInfo.ExecuteToInt(
                    @"select count(*) from TBFileForm where DisplayType in (19,9)", null);

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    var r1 = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    //添加可编辑文本框
                    if (r1["Attribute"].ToString().StartsWith("EP_"))
                    {
                        // EP_ rows belong to the bid letter and keep their cell; btnOK_Click sends
                        // the user back to that page instead.
                        continue;
                    }
                    if (r1["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        // sys_TBDW rows are editable here only under ZTJZGYSWFB.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZTJZGYSWFB")
                        {
                            continue;
                        }
                    }
                    if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        // An empty value gets a fresh text box cell. When editable it is
                        // highlighted, so the user can see which entries still need input.
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (count == 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255,251,166);
                        }
                    }
                }
                label1.Text = "标书确认信息为开标信息。";
            }
            catch (Exception ex)
            {
                Golobal.Log.Info("标书确认信息初始化失败", ex);
                MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
                this.DialogResult = DialogResult.Cancel;
            }

        }

        /// <summary>
        /// 窗体确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            //十八标段，特殊处理 不让标书信息必须补录
            if (TBContext.ProjectFileInfo.CurrentProject.GCBH == "ZTJ20180402003-01"|| TBContext.ProjectFileInfo.CurrentProject.GCBH == "CITCC-1804-B-GB062")
            {
                //十八标段直接返回
                this.DialogResult = DialogResult.OK;
                // These two project codes skip all checks below, including CompareTBBJ and
                // CompareXMJL.
                return;
            }
            string msg = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Column 0 of the grid holds the key name used in messages; column 1 holds the
                // value being checked.
                var r = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                //不允许为空
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        // Remark rows may be blank. A single space is written to both the cell and
                        // the bound row, so the blank is treated as filled.
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    string attr = r["Attribute"].ToString();
                    if (!string.IsNullOrEmpty(attr))
                    {
                        if (attr.StartsWith("EP_") || attr.StartsWith("sys_TBDW"))
                        {
                            // Empty bid-letter fields cannot be fixed in this grid, so the message
                            // points the user back to the bid letter page.
                            msg += "还有\"" + dataGridView1[0, i].Value + "\"未填写,请返回投标函页面进行填写！\r\n";
                            continue;
                        }
                    }

                    // After an empty-value message there is no continue, so the numeric check
                    // below still runs on the same row.
                    msg += "还有\"" + dataGridView1[0, i].Value + "\"未填写！\r\n";
                }
                //数字类型，必须均为数字
                string valueType = r["Type"].ToString();
                if (valueType == "0")
                {
                    string text = dataGridView1[1, i].Value.ToString();
                    // NumVer gets the text by ref and may change it; its returned message is
                    // appended, and the changed text is written back to the cell.
                    msg += NumVer(ref text, dataGridView1[0, i].Value.ToString());
                    dataGridView1[1, i].Value = text;
                }
            }
            if (!string.IsNullOrEmpty(msg))
            {
                Dictionary<string, string> collection1 = new Dictionary<string, string>
                {
                    {"Message", msg},
                    {"_solutionTitle",""}//疑难解答值空，界面不展示
                };
                // All problems are shown in one MsgTips dialog. The empty _solutionTitle hides the
                // help section, and returning here keeps the form open.
                new MsgTips("GZ013", collection1).ShowDialog();
                return;
            }
            // The two comparisons run only after every field passes, in this order; if either
            // returns false the form stays open.
            if (!CompareTBBJ())
            {
                return;
            }
            if (!CompareXMJL())
            {
                return;
            }

            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
