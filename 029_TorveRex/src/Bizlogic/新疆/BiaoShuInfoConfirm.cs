/*
 * Builds and checks the bid-information confirmation dialog. On load it fills the inherited KBYLB
 * table, either from stored TBYiLanBiao rows or from key definitions returned by GetKaiBiaoInfo.
 * Each key's value comes from a tender form opened in a hidden WebBrowser, from bill-of-quantities
 * XML, or from fixed overrides. The table is then bound to dataGridView1, and empty cells the user
 * may fill are opened for editing. On OK every grid row is checked, then template-specific and
 * comparison checks run before the dialog closes. Load must run first, because btnOK_Click and
 * CompareSFZ read the table and grid it sets up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Drawing;
using AlvorioZtbQingBiao;
using AlvorioZtbQingBiao.Public;
using AlvorioZtbQingBiao.QingBiaoCls;
using Alvorio.Transaction.WinControl;
using Alvorio.Transaction.WinControl.Public;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@base;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Public;
using TorveRex.Bizlogic.SmartBid;
using TorveRex.UI.MsgTips;
using TorveRex.Bizlogic.新疆;
using System.Data.SqlClient;
using TorveRex.Bizlogic.外地标;
using Alvorio.Components.WinCaController;
using AlvorioQingBiao.WinControl.QingBiaoCls;
using Timer = System.Windows.Forms.Timer;
using System.CodeDom.Compiler;
using Alvorio.CaDotNet;
using TorveRex.Bizlogic.LT_Lib;
using System.Threading;
using System.Runtime.InteropServices;

namespace TorveRex.Bizlogic.新疆
{
    /// <summary>
    /// Overrides the load and OK handlers of the base confirmation form; KBYLB, dataGridView1,
    /// SetSXFYLB, CharVer, NumVer, CompareBiaoShuInfo and CompareXMJL are called without a receiver
    /// and are not declared here, so they come from that base type.
    /// </summary>
    [ComVisible(true)]
    public class BiaoShuInfoConfirm : UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // Skips all project and database access while the form is hosted in the designer.
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                DataView KBInfoDv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, 0);

                // The aliases rename mc to key and dw to keyExt, so stored rows use the same
                // column names as the rows built in the loop below; rows with a null or empty mc
                // are left out.
                this.KBYLB = TBContext.ProjectFileInfo.ExecuteDataView(
                    "select mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt,XFType,Istblr from TBYiLanBiao where mc is not null and mc<>''", null).Table;

                // Adds the columns the query does not return, so that rows added later can set
                // Attribute, id, GenType and TenderFormName without failing.
                KBYLB.Columns.Add("Attribute");
                
                KBYLB.Columns.Add("id");
                KBYLB.Columns.Add("GenType");

                KBYLB.Columns.Add("TenderFormName");
                // When stored rows exist and IsZGYS is not 1, the stored rows are used as they
                // are: KBInfoDv is emptied, so the loop below adds nothing.
                if (KBYLB.Rows.Count > 0 && TBContext.ProjectFileInfo.CurrentProject.IsZGYS!= 1)//诚信评估不需要表单
                {
                    KBInfoDv.Table.Rows.Clear();
                    //显示招标文件的值                     
                    SetSXFYLB();
                    // Every stored row is labelled with the first form whose DisplayType is 19 or
                    // 9, or with the fallback title; btnOK_Click uses this label to tell the user
                    // which page to return to.
                    DataView dstfn = TBContext.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm where DisplayType in (19,9)", null);
                    foreach (DataRowView r in KBYLB.DefaultView)
                    {
                        r["TenderFormName"] = dstfn.Count > 0 ? dstfn[0][0].ToString() : "标书信息确认";
                    }                    
                }
                // QD and webBrowser1 are created at most once and then reused across loop
                // iterations, so the XML file and the HTML form are not reopened for every key.
                XmlDocument QD = null;
                WebBrowser webBrowser1 = null;
                // A single row whose key is blank counts as no rows, so the definitions from
                // KBInfoDv are still applied.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // tff keeps the name of the form loaded into the browser, so later attribute rows
                // that reuse the same browser get the same TenderFormName.
                string tff = "";
                // When this is true, the form lookup and browser load run again for every
                // attribute row, so each row can point to its own form through HtmlFileCatalog.
                bool isHtmlCatalog = ComFunction.DataViewContainsVal(KBInfoDv, "HtmlFileCatalog");
                foreach (DataRowView dv in KBInfoDv)
                {
                    string id = dv["id"].ToString();
                    string key = dv["KeyName"].ToString();
                    string keyExt = dv["keyExt"].ToString();
                    string attr = dv["Attribute"].ToString();
                    string attrpath = dv["AtrrPath"].ToString();
                   
                    string keytype = "";
                    if (dv.Row.Table.Columns.Contains("KeyType"))
                    {
                        keytype = dv["KeyType"].ToString();
                    }
                    string genType = "";
                    if (dv.Row.Table.Columns.Contains("GenType"))
                    {
                        genType = dv["GenType"].ToString();
                    }
                    string v = "";
                    string SerlContent = "";
                    // The value source is chosen by the row: no path and no attribute gives the
                    // placeholder "r" with a blank form name, an attribute alone reads the HTML
                    // form, and a path reads the bill-of-quantities XML.
                    if (string.IsNullOrEmpty(attrpath))
                    {
                        if (string.IsNullOrEmpty(attr))
                        {
                            SerlContent = "";
                            v = "r";
                        }
                        else
                        {
                            SerlContent = tff;
                            // The single | evaluates both operands; on two bools it gives the same
                            // result as ||.
                            if (webBrowser1 == null | isHtmlCatalog)
                            {
                                // The form is looked up in this order: FileLX = 1 first, then a
                                // name containing 投标函; a non-empty HtmlFileCatalog replaces both
                                // results.
                                DataView dst = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1",null);
                                if (dst.Count == 0)
                                {
                                    dst = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                                }
                                if (!string.IsNullOrEmpty(dv["HtmlFileCatalog"].ToString()))
                                {
                                    dst = TBContext.ProjectFileInfo.ExecuteDataView(
                                       "Select FileName,FileCatalog,DisplayType From TBFileForm Where FileCatalog=@FileCatalog",
                                       new
                                       {
                                           FileCatalog = dv["HtmlFileCatalog"].ToString()
                                       });
                                }
                                // If no form is found, or the first one has DisplayType 25,
                                // loading stops with Cancel; the return is inside the try, so the
                                // grid is never bound.
                                if (dst.Count == 0 || dst[0][2].ToString()=="25")
                                {
                                    Golobal.Log.Info($"未找到默认投标函节点：{dv["HtmlFileCatalog"]}");
                                    MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                                // tff is set even if GetFile then returns no path; in that case
                                // the browser stays null and the value stays empty.
                                SerlContent = tff = dst[0][0].ToString();
                                string filepath = TBContext.ProjectFileInfo.GetFile(dst[0][0].ToString(), dst[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(filepath))
                                {
                                    TBContext.CopyTempCtyle();
                                    webBrowser1 = new WebBrowser();
                                    webBrowser1.Url = new Uri(filepath);
                                    // Waits synchronously, polling every 100 ms and pumping the
                                    // message loop with DoEvents so navigation can finish; there
                                    // is no timeout.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                }
                            }
                            if (webBrowser1 != null && webBrowser1.Document != null)
                            {
                                v = ComFunction.GetHtmlValue(webBrowser1.Document, attr);
                            }
                        }
                    }
                    else
                    {
                        // Rows read from XML are labelled 工程量清单, which btnOK_Click treats like an
                        // unlabelled row when choosing its message.
                        SerlContent = "工程量清单";
                        string ystfile = "";
                        // QD is passed by ref below, so once that call fills it, later rows skip
                        // the copy and pass an empty ystfile.
                        if (QD == null)
                        {
                            string tmpfn = "";
                            
                            // Takes the file of type "330" for the highest ZBDYTimes; if there is
                            // none, the dialog closes with OK and nothing is confirmed.
                            int zbdytimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles",null);
                            string qdpath = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out tmpfn, zbdytimes);
                            if (string.IsNullOrEmpty(qdpath))
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                            string directory = TBContext.TemplateTmpPath;
                            // Any old copy is deleted, then the file is copied with overwrite into
                            // TemplateTmpPath, and the copy is the one parsed.
                            if (File.Exists(directory + "\\" + tmpfn))
                            {
                                File.Delete(directory + "\\" + tmpfn);
                            }
                            TBContext.FileOpi.Copy(qdpath, directory + "\\" + tmpfn, true);//复制到临时文件夹
                            ystfile = TBContext.QDContext.GetOrgEconXml(directory + "\\" + tmpfn);
                        }
                        v = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(ystfile, new string[] { attrpath, attr }, ref QD, id, key, "Common");
                    }
                    // For template TLFFJSZZS every row's value is replaced with JiShuFuZeRen,
                    // whatever the key.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZZS")
                    {
                        v= TBContext.ProjectFileInfo.ExecuteToString("select JiShuFuZeRen from QyXinYongList", null);
                    }
                    // A CAInfo entry for the id takes precedence over all earlier sources, because
                    // it is applied last.
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo")))
                    {
                        v = TBContext.ProjectFileInfo.GetInfoFromCA(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo"));
                    }                 
                    DataRow dr = KBYLB.NewRow();
                    dr["key"] = key;
                    dr["Attribute"] = attr;
                    dr["value"] = v;                         
                    dr["keyExt"] = keyExt;
                    // Type is 1 when keyExt is empty and 0 otherwise; btnOK_Click runs NumVer only
                    // on Type "0", so rows with a keyExt are checked as numbers.
                    dr["Type"] = string.IsNullOrEmpty(keyExt)? 1 : 0;
                    if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        dr["AttributeBeiZhu"] = keytype;
                    }
                    if (dr.Table.Columns.Contains("id"))
                    {
                        dr["id"] = id;
                    }
                    if (dr.Table.Columns.Contains("GenType"))
                    {
                        dr["GenType"] = genType;
                    }
                    dr["TenderFormName"] = SerlContent;
                    KBYLB.Rows.Add(dr);
                }

                // With nothing to confirm, the dialog closes with OK and is never shown.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                // Under IsMock the form stays hidden even though the grid is still filled.
                if (!TBContext.IsMock)
                {
                    this.Visible = true;
                }
                // Turning off AutoGenerateColumns keeps only the designer columns, so column 0 is
                // the key and column 1 the value, as the indexes below expect.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // Editing of opened cells is allowed only when the number of DisplayType 19/9
                // forms is not exactly 1.
                int sxyls = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)",null);//待确认页出现标书信息确认就显示允许编辑

                //如果字段不是EP_开头，或者不是敏感词搜索，允许修改
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // Only empty values whose attribute lacks the EP_, Ept_ and sys_TBDW prefixes
                    // get a plain text box cell; for example, an empty EP_ row stays as it is and
                    // must be filled on the tender form.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("Ept_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") 
                        && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString())
                        )
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();

                        if (sxyls != 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            // The light yellow background marks the cells the user may type into.
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 255, 224);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading is logged and closes the dialog with Cancel.
                Golobal.Log.Info("标书确认信息初始化失败", ex);
                MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
                this.DialogResult = DialogResult.Cancel;
            }
        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string msg = "";
            // Each row is checked for blanks, then passed to CharVer and, for numeric rows,
            // NumVer; all messages are collected before anything is shown.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;

                string type = drv["Type"].ToString();
                string val = dataGridView1[1, i].Value.ToString();
                string key = dataGridView1[0, i].Value.ToString();
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // Keys containing 备注 may stay blank: both the cell and the bound row get a
                    // single space, and CharVer and NumVer are skipped for that row.
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }

                    string attr = drv["Attribute"].ToString();
                    // Blank rows labelled with a form other than 工程量清单 name that form; otherwise
                    // EP_, Ept_ and sys_TBDW attributes point to the tender-letter page, and all
                    // other rows ask to be filled here.
                    if (!string.IsNullOrEmpty(drv["TenderFormName"].ToString()) && !drv["TenderFormName"].ToString().Equals("工程量清单"))
                    {
                        msg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回" + drv["TenderFormName"].ToString() + "页面进行填写！\r\n";
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(attr) && (attr.StartsWith("EP_") || attr.StartsWith("Ept_") || attr.StartsWith("sys_TBDW")))
                        {
                            msg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                        }
                        else
                        {
                            msg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请先填写完毕！\r\n";
                        }
                    }
                }

                msg += CharVer(val, key);
                if (type == "0") //是数字
                {
                    // NumVer can rewrite val by ref, and the result is written back to the cell.
                    msg += NumVer(ref val, key);

                    dataGridView1[1, i].Value = val;
                }
            }
            // All collected problems appear together in one GZ013 dialog, and the form stays open.
            if (!string.IsNullOrEmpty(msg))
            {
                new MsgTips("GZ013",
         new Dictionary<string, string>
        {
            { "Message", msg },
            { "_solutionTitle", "详细信息" }
        }).
             ShowDialog(this);
                return;
            }
            // Only these three templates check ID-number length.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL"||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode== "TLFFJSZSG2024"
                )
            {
                if(!CompareSFZ())
                {
                    return;
                }
            }
            // The remaining checks run in order, and CompareXMJL only runs when
            // BasicDB.CompareXMJL is set; the first one that returns false stops the close.
            if (!CompareBiaoShuInfo())
            {
                return;
            }
            if (TBContext.BasicDB.CompareXMJL && !CompareXMJL())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads KBYLB rather than the grid and requires 项目经理身份证号 and 项目总监身份证号 values to be exactly
        /// 18 characters long; a 15-character value adds a message, and any message blocks the
        /// close.
        /// </summary>
        public virtual bool CompareSFZ()
        {
            string val = "";
            for (int i = 0; i < this.KBYLB.Rows.Count;i++ )
            {
                if(KBYLB.Rows[i]["Key"].ToString()== "项目经理身份证号" || KBYLB.Rows[i]["Key"].ToString() == "项目总监身份证号")
                {
                    if(KBYLB.Rows[i]["value"].ToString().Length!=18)
                    {
                        val += KBYLB.Rows[i]["Key"].ToString() + "的长度必须为18位\r\n";
                    }
                }
            }
            // The collected text is logged even when it is empty.
            Golobal.Log.Info("info：" + val);
            if (!string.IsNullOrEmpty(val))
            {
                MsgBox.ShowError(val);

                Golobal.Log.Info("核验身份证18位");
                return false;
            }
            return true;
        }
    }
}
