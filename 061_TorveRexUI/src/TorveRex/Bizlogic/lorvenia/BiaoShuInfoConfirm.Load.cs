/*
 * Fills the bid-information confirmation grid when the form loads: it builds the KBYLB table of
 * label/value rows and binds it to dataGridView1. The exact template code "czsznpbsgfb" takes a
 * short path that reads rows from TBYiLanBiao and fills their values in place. Every other project
 * also starts from that table, then appends rows built from a KaiBiao definition view chosen by
 * template code, area and flags. Values come from the bid-letter HTML page, the bill-of-quantities
 * XML or CA data. Every page load goes through the shared webBrowser1 control. Both paths end by
 * binding KBYLB and adjusting cells row by row, closing with OK when there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using System.Xml;
using System.IO;
using System.Threading;
using Alvorio.Minonor.Api.CreditCardService;
using TorveRex.UI.IxriRen;
using System.Linq.Expressions;
using ZBEPLogic.ZCauthorize;
using Alvorio.Security;
using Alvorio.ZTB.QingBiao.ModelHRZ;
using TorveRex.UI.GenBiaoShu;


namespace TorveRex.Bizlogic.lorvenia
{
    /// <summary>
    /// 标书信息确认
    /// </summary>

    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// 重写页面加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
	    protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
	    {
	        // Disables the form for the whole load, and the finally block re-enables it on every
	        // exit, including early returns and exceptions. While disabled, the form takes no
	        // input during the Application.DoEvents polling loops that wait for pages to load.
	        this.Enabled = false;
            try
            {

                // Only the exact code "czsznpbsgfb" takes this path. Codes that merely start with
                // it, such as "czsznpbsgfb2021", fall to the else branch. This path edits the rows
                // already stored in TBYiLanBiao instead of appending rows built from definitions.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("czsznpbsgfb")) {


                // Returning here still runs the finally block, so the form is re-enabled in the
                // designer too.
                if (DesignMode) return;
                //获取开标一览需要填报信息项，来源开标一览表模块。
                    DataView KB_DataView = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                        TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType,
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);

                    // KBYLB is the table later bound to the grid. Its key, value and keyExt
                    // columns are aliases of TBYiLanBiao's mc, value and dw, and the query drops
                    // rows whose mc is null or empty.
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    // The four added columns start as DBNull for every stored row. Later steps
                    // read and write them by name, so they must exist before the loop below
                    // touches any row.
                    KBYLB.Columns.Add("Attribute");//属性只在生成开标一览表模块有
                    KBYLB.Columns.Add("id");//开标一览表行Id
                    KBYLB.Columns.Add("GenType");//来源类型
                    KBYLB.Columns.Add("TenderFormName");//来源窗口

                    //如果硕放的是开标一览表
                    if (KBYLB.Rows.Count > 0 && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                    {   //直接读取开标一览表模块。

                        // Clearing the definition rows means KB_DataView adds nothing further, so
                        // the row set is exactly what TBYiLanBiao returned.
                        KB_DataView.Table.Rows.Clear();
                        SetSXFYLB();//读取报价信息——可以没有此模块
                        // The first file name among forms with DisplayType 19 or 9 becomes every
                        // row's source caption. With no match, the fixed caption 开标一览表 is used
                        // instead.
                        DataView dtFilrForm = TBContext.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm where DisplayType in (19,9)");
                        foreach (DataRowView drv in KBYLB.DefaultView)
                        {
                            drv["TenderFormName"] = dtFilrForm.Count > 0 ? dtFilrForm[0][0].ToString() : "开标一览表";//如果默认模块不可用，则多投标函获取
                        }
                        //KBYLB表示当前开标一览表

                    }


                //解决html报价表失效的问题
                //没有开标一览项时
                XmlDocument xmldocQD = null; WebBrowser webBrower = null; string tbFileName = ""; bool hasQDHtml = false;
                // A single row whose key is empty counts as no items at all, so the table is
                // emptied and the zero-row check below closes the dialog with OK.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {

                    KBYLB.Rows.Clear();

                }



                tbFileName = "";
                // hasQDHtml is true when a type-3 form named 开标一览表 or 海门报价总表 exists. Together with
                // webBrower, it decides whether the bid letter must be located and loaded again
                // before an HTML lookup.
                hasQDHtml = TBContext.ProjectFileInfo.ExecuteToInt("Select count(FileCatalog) from TBFileForm Where (FileName = '开标一览表' or FileName='海门报价总表') and FileType = 3 ") > 0;//如果删除开标一览表模块，则该值为false
                // dicAttribute maps a row's AttributeBeiZhu to the element name read from the HTML
                // page. A row whose AttributeBeiZhu is not a key keeps an empty keyExt and is only
                // captioned.
                Dictionary<string, string> dicAttribute = GetAttribute();
                foreach (DataRowView drv in KBYLB.DefaultView)
                {
                    string id = drv["id"].ToString();
                    string keyTitle = drv["key"].ToString();
                    string keyExt = "";
                    if (dicAttribute.ContainsKey(drv["AttributeBeiZhu"].ToString()))
                    {
                        keyExt = dicAttribute[drv["AttributeBeiZhu"].ToString()];
                    }

                    string beiZhu = "";
                    // GenType was added above, so this check always passes on this path. A
                    // non-empty GenType sends the row to the bill-of-quantities XML instead of the
                    // HTML page.
                    if (drv.Row.Table.Columns.Contains("GenType"))
                        beiZhu = drv["GenType"].ToString();
                    string priceStr = "";
                    string tbFileCaption = "";

                    //不属于已标工程量清单
                    if (string.IsNullOrEmpty(beiZhu))
                    {
                        // With no element name there is nothing to read, so the row keeps its
                        // stored value and gets the generic caption.
                        if (string.IsNullOrEmpty(keyExt))
                        {
                            tbFileCaption = "标书信息确认";
                        }
                        else
                        {
                            // The caption starts as the bid-letter name found for an earlier row,
                            // or empty for the first one; it is replaced below whenever the letter
                            // is located again.
                            tbFileCaption = tbFileName;

                            //文档没有Html格式的开标一览表


                            if ((webBrower == null || !hasQDHtml))
                            {
                                // The bid letter is the form with FileLX 1; failing that, the
                                // first form whose name contains 投标函.
                                DataView dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                if (dvTBFile.Count == 0)
                                {
                                    dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                }

                                // A missing letter, or one whose DisplayType equals
                                // EnumTBFileForm.IntelTec, cancels the dialog, because there is no
                                // HTML page to read values from.
                                if (dvTBFile.Count == 0 || dvTBFile[0][2].ToString() == ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                                {
                                    MsgBox.ShowInformation("未找到投标函!");
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                                tbFileCaption = tbFileName = dvTBFile[0][0].ToString();
                                // GetFile resolves a local path for the form's file. An empty path
                                // skips the load, leaving webBrowser1 on whatever page it already
                                // shows.
                                string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFile[0][0].ToString(), dvTBFile[0][1].ToString(), true);

                                if (!string.IsNullOrEmpty(tmpFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    webBrower = new WebBrowser();
                                    webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                    // Polls every 100 ms and pumps the message queue so the
                                    // browser can finish loading on the UI thread. The loop
                                    // returns only when ReadyState reaches Complete.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }
                                }
                            }

                           

                            // The value is read from whatever document webBrowser1 holds, which
                            // may be the page loaded for an earlier row.
                            if (webBrowser1.Document != null)
                            {
                                // Reads the element named by keyExt from the loaded page; an empty
                                // result leaves the stored value untouched further down.
                                priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, keyExt);
                            }
                        }
                    }
                    else
                    {
                        // Rows with a GenType read from the bill-of-quantities XML. It is prepared
                        // for the first such row and reused through xmldocQD for all later ones.
                        tbFileCaption = "工程量清单";
                        string tbValue = "";

                        if (xmldocQD == null)
                        {

                            string filename = "";
                            // The highest ZBDYTimes in TBFiles is passed as the version when
                            // resolving the file of type "330".
                            int configVer = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                            string orgedit = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out filename, configVer);
                            if (string.IsNullOrEmpty(orgedit))
                            {
                                // On this path a missing bill-of-quantities file ends the dialog
                                // with OK rather than Cancel, so the remaining rows are not
                                // processed.
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                            string tmpDir = TBContext.TemplateTmpPath;
                            // Any old copy in the template temp folder is deleted before the
                            // project file is copied in, so the XML is parsed from the current
                            // file.
                            if (File.Exists(tmpDir + "\\" + filename))
                            {
                                File.Delete(tmpDir + "\\" + filename);
                            }
                            TBContext.FileOpi.Copy(orgedit, tmpDir + "\\" + filename, true);
                            xmldocQD = LoadOrgEconXml(TBContext.QDContext.GetOrgEconXml(tmpDir + "\\" + filename));
                            if (xmldocQD == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                        }

                        // The lookup pairs keyExt with the attribute name
                        // ComFunction.GetAttributeByKeyName gives for the area and key title.
                        // xmldocQD is passed by ref, so the call may replace the cached document.
                        tbValue = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(xmldocQD, new string[] { keyExt, TorveRex.Bizlogic.ComFunction.GetAttributeByKeyName(TBContext.DQInfo, keyTitle) }, ref xmldocQD, id, "", "Common");

                        priceStr = tbValue;

                    }


                    // Non-empty CA information stored for the row id overrides any value found
                    // above, even a non-empty one.
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo")))
                    {
                        priceStr = TBContext.ProjectFileInfo.GetInfoFromCA(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo"));
                    }

                    // An empty result leaves the stored TBYiLanBiao value in place rather than
                    // blanking it.
                    if (!string.IsNullOrEmpty(priceStr))
                    {
                        drv["value"] = priceStr;
                    }

                    // Every row gets a caption, including rows for which no value was found.
                    drv["TenderFormName"] = tbFileCaption;
                }
                  


                // With no rows there is nothing to confirm, so the dialog closes with OK; the
                // finally block still re-enables the form.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                this.Visible = true;
                // Automatic column generation is off, so only the columns already defined on the
                // grid appear. Binding must happen before the cell loop, which reads rows through
                // DataBoundItem and cells by column indexes 0 and 1.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // Counts forms with DisplayType 19 or 9. Only a count of exactly 1 keeps empty
                // cells read-only.
                int filedisplaytype = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataRowView drvTmp = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // A row is opened for input only when its value cell is empty and its
                    // Attribute starts with none of EP_, Ept_ or sys_TBDW. The comparisons are
                    // case-sensitive.
                    if (!drvTmp["Attribute"].ToString().StartsWith("EP_") && !drvTmp["Attribute"].ToString().StartsWith("Ept_") && !drvTmp["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        // Replacing the cell gives a plain text box whatever cell type the column
                        // normally uses. The light yellow back colour (255, 255, 224) marks cells
                        // the user may fill in.
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();//确保TextBox类型
                        //如果在投标函上了，那么不可编辑
                        if (filedisplaytype != 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 255, 224);
                        }
                    }

                   
                }
                }
                else
                {

                    if (DesignMode) return;
                    // tempcode holds the template code for the many comparisons below.
                    string tempcode = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                    //获取开标一览需要填报信息项，来源开标一览表模块。
                    DataView KB_DataView = GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                        TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType,
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                    // When IXSXF is "1", the two listed codes read definitions registered under
                    // the template code plus "_SXF". Otherwise, the four listed codes use the
                    // "_DXF" suffix. Any other code keeps the default definitions.
                    if (TBContext.ProjectFileInfo.IXSXF.Equals("1"))
                    {
                        if (tempcode == "JSFJHAHS2025" || tempcode == "CZFJHS2025")
                        {
                            KB_DataView = GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                                            TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType,
                                            TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "_SXF");
                        }

                    }
                    else
                    {
                        if (tempcode == "YZZGHSSGSFWB2025" || tempcode == "YZZGYSSGSFWB2025" || tempcode == "YZZGYSSGZCBSFWB2025" || tempcode == "YZZGHSSGZCBSFWB2025")
                        {
                            KB_DataView = GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                                            TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType,
                                            TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "_DXF");
                        }
                    }



                    // The Caldemex-area checks run after the template checks above and override
                    // them. The area argument is fixed to 苏州市 here.
                    if (ComFunction.IsCaldeMexArea(TBContext.DQInfo))
                    {
                        // The area checks reassign KB_DataView for every area where
                        // ComFunction.IsCaldeMexArea is true. DQChangShuNew is matched exactly.
                        if (TBContext.DQInfo == "DQChangShuNew")//常熟一览表比较特殊，根据报价类别确定使用一览表。
                        {
                            KB_DataView = GetKaiBiaoInfo("苏州市", TBContext.DQInfo, "20",//施工类 代号为20，令常熟“施工类”的Datasource页面展示可以调出
                            TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                        }
                        else if (TBContext.DQInfo.ToLower() == "DQKunShan".ToLower())
                        {
                            // 昆山 definitions use BiaoDuanType "30" in place of the project's own
                            // type. This DQInfo comparison ignores case.
                            KB_DataView = GetKaiBiaoInfo("苏州市", TBContext.DQInfo, "30",
                            TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                        }
                        else
                            KB_DataView = GetKaiBiaoInfo("苏州市", TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                            TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);

                    }

                    // For this template, when a form 已标价工程量清单 with Displaytype 3 exists,
                    // definitions are read with an empty template code. This runs last, so it wins
                    // over every earlier choice of KB_DataView.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSNYSFWBX" && TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where FileName='已标价工程量清单' and Displaytype='3'") > 0)
                    {
                        KB_DataView = GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo,
                        TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType,
                        "");
                    }


                    // On this path the query also brings XFType and Istblr. KBYLB starts with
                    // these stored rows, and the definition loop below appends more rows to the
                    // same table.
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt,XFType,Istblr from TBYiLanBiao where mc is not null and mc<>''").Table;
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGDYYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGGKYFB" || 
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGCSYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGTPYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGXJYFB")
                    {
                       // With config T_ShenQingDZBH set to "1", the five listed templates have
                       // every stored value blanked. The same setting later keeps their empty
                       // cells editable.
                       if( AlvorioWinLib.Common.AppSetting.ConfigGetValue("T_ShenQingDZBH")=="1")
                        {
                            foreach (object ob in KBYLB.DefaultView) {
                                ((DataRowView)ob)["Value"] = "";
                            }
                        }
                    }

                    // The added columns are DBNull for stored rows. They must exist before any row
                    // is appended, since the loop below writes them by name.
                    KBYLB.Columns.Add("Attribute");//属性只在生成开标一览表模块有
                    KBYLB.Columns.Add("id");//开标一览表行Id
                    KBYLB.Columns.Add("GenType");//来源类型
                    KBYLB.Columns.Add("TenderFormName");//来源窗口

                    //如果无锡建设准入版，清空开标一览表
                    if (tempcode == "czsznpbsgfb2021" || tempcode == "JSFJHAHS2025")
                    {
                        // For these two codes the stored rows are dropped, so only rows built from
                        // definitions and the extra items added later remain.
                        KBYLB.Rows.Clear();
                         
                    }

                    //如果硕放的是开标一览表
                    if (KBYLB.Rows.Count > 0 && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                    {   //直接读取开标一览表模块。

                        // Clearing the definitions leaves the loop below with nothing to process,
                        // so the stored rows plus the extra items appended afterwards are the
                        // whole table. This never combines with the prequalification block below,
                        // which requires IsZGYS to be 1.
                        KB_DataView.Table.Rows.Clear();
                        SetSXFYLB();//读取报价信息——可以没有此模块
                        DataView dtFilrForm =  TBContext.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm where DisplayType in (19,9)");
                        foreach (DataRowView drv in KBYLB.DefaultView)
                        {
                            // Same caption rule as the first path, except that the fallback
                            // caption is 标书信息确认.
                            drv["TenderFormName"] = dtFilrForm.Count > 0 ? dtFilrForm[0][0].ToString() : "标书信息确认";//如果默认模块不可用，则多投标函获取
                        }
                        //KBYLB表示当前开标一览表

                    }

                   

                    

                   
                    //资格预审一个TXt模板导出多个一览表
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        // For prequalification projects the definitions are replaced by fixed
                        // rows. Each row is made with NewRow on the same table, so it has the
                        // definition schema used by the loop.
                        if (TBContext.DQInfo == "DQNanTongGGZY")
                        {
                            // DQNanTongGGZY gets a single 投标人名称 row mapped to sys_TBDW.
                            KB_DataView.Table.Rows.Clear();
                            DataRow drTmpp = KB_DataView.Table.NewRow();
                            drTmpp["id"] = "1";
                            drTmpp["KeyName"] = "投标人名称";
                            drTmpp["Attribute"] = "sys_TBDW";
                            drTmpp["KeyType"] = "Tbdw";
                            KB_DataView.Table.Rows.Add(drTmpp);
                        }
                        //资格预审标准文件
                        else if (ComFunction.IsCaldeMexArea(TBContext.DQInfo))
                        {

                            // This template gets one 单位名称 row mapped to sys_TBDW. Its KeyType is
                            // copied into the built row's AttributeBeiZhu.
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZGYSWJFB(WFB)")
                            {
                                KB_DataView.Table.Rows.Clear();
                                DataRow drTmpp = KB_DataView.Table.NewRow();
                                drTmpp["id"] = "1";
                                drTmpp["KeyName"] = "单位名称";
                                drTmpp["Attribute"] = "sys_TBDW";
                                drTmpp["KeyType"] = "TBDW";
                                KB_DataView.Table.Rows.Add(drTmpp);                                
                            }
                            //alreto
                            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCZCBZS")
                            {
                                // TCZCBZS gets two rows. The second has KeyType Xmjl, which the
                                // loop below fills with the joined names of the selected project
                                // managers.
                                KB_DataView.Table.Rows.Clear();
                                DataRow drTmpp = KB_DataView.Table.NewRow();
                                drTmpp["id"] = "1";
                                drTmpp["KeyName"] = "单位名称";
                                drTmpp["Attribute"] = "TBDW";
                                drTmpp["KeyType"] = "TBDW";
                                KB_DataView.Table.Rows.Add(drTmpp); 
                                
                                //alreto
                                DataRow drXmjl = KB_DataView.Table.NewRow();
                                drXmjl["id"] = "2";
                                drXmjl["KeyName"] = "项目经理";
                                drXmjl["Attribute"] = "Xmjl";
                                drXmjl["KeyType"] = "Xmjl";
                                KB_DataView.Table.Rows.Add(drXmjl);
                            }
                            else
                            {
                                // Any other template in these areas gets one row labelled 项目经理 but
                                // mapped to sys_TBDW, with no KeyType.
                                KB_DataView.Table.Rows.Clear();
                                //资格审查文件开标一览表需要供应商填报的数据修改
                                DataRow drTmpp = KB_DataView.Table.NewRow();
                                drTmpp["id"] = "1";
                                drTmpp["KeyName"] = "项目经理";
                                drTmpp["Attribute"] = "sys_TBDW";
                                KB_DataView.Table.Rows.Add(drTmpp);
                            }
                        }
                    }




                    //解决html报价表失效的问题
                    //没有开标一览项时
                    XmlDocument xmldocQD = null; WebBrowser webBrower = null; string tbFileName = "";bool hasQDHtml = false;
                    // Same single-empty-key rule as the first path: such a table counts as empty.
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                        {

                            KBYLB.Rows.Clear();

                        }
                        
                       

                        tbFileName = "";
                 // Same hasQDHtml rule as the first path; it decides whether the letter is
                 // reloaded for each HTML row.
                 hasQDHtml = TBContext.ProjectFileInfo.ExecuteToInt("Select count(FileCatalog) from TBFileForm Where (FileName = '开标一览表' or FileName='海门报价总表') and FileType = 3 ") > 0;//如果删除开标一览表模块，则该值为false
                

                // Each definition row adds exactly one row to KBYLB, except rows skipped by
                // "continue" in the Caldemex handling.
                foreach (DataRowView drv in KB_DataView)
                    {
                        // Each definition supplies a label (KeyName), an optional keyExt, an HTML
                        // element name (Attribute) and an XML path (AtrrPath). An empty AtrrPath
                        // selects the HTML lookup below; a set one selects the XML lookup.
                        string id = drv["id"].ToString();
                        string keyTitle = drv["KeyName"].ToString();
                        string keyExt = drv["keyExt"].ToString();
                        string Attribute = drv["Attribute"].ToString();
                        string AtrrPath = drv["AtrrPath"].ToString();

                        string keyType = "";
                        // KeyType is optional in the definition view. Without it keyType stays
                        // empty, and the Xmjl handling below cannot match.
                        if (drv.Row.Table.Columns.Contains("KeyType"))
                            keyType = drv["KeyType"].ToString();

                    // Caldemex-area items of type Xmjl, and the deposit row, are handled apart and
                    // never fall through to the generic document lookup.
                    if (ComFunction.IsCaldeMexArea(TBContext.DQInfo))
                    {
                        // Xmjl rows always end the iteration here. Only template TCZCBZS turns
                        // them into a table row; for any other template they are dropped.
                        if (keyType == "Xmjl")
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCZCBZS")
                            {

                                //从[QyPMList中获取数据]
                                DataView dv2 = TBContext.ProjectFileInfo.ExecuteDataView("select PmName from QyPMList where IsNode=0 and IsChoose=true");
                                // Joins the chosen non-node project manager names with 、. For
                                // example, "A" and "B" give "A、B、", trimmed to "A、B"; with no
                                // selection the value is empty.
                                string strPmName = "";
                                foreach (DataRowView view in dv2)
                                {
                                    strPmName += view["PmName"].ToString().Trim() + "、";
                                }
                                DataRow drTmp = KBYLB.NewRow();
                                drTmp["key"] = keyTitle;
                                drTmp["Attribute"] = "Xmjl";
                                drTmp["value"] = strPmName.TrimEnd('、');
                                drTmp["keyExt"] = keyExt;
                                // Type is 1 when keyExt is empty and 0 otherwise; every built row
                                // follows this rule.
                                drTmp["Type"] = (string.IsNullOrEmpty(keyExt) ? 1 : 0);
                                if (drTmp.Table.Columns.Contains("AttributeBeiZhu"))
                                    drTmp["AttributeBeiZhu"] = keyType;
                                if (drTmp.Table.Columns.Contains("id"))
                                    drTmp["id"] = id;
                                if (drTmp.Table.Columns.Contains("GenType"))
                                    drTmp["GenType"] = "";
                                drTmp["TenderFormName"] = "";
                                KBYLB.Rows.Add(drTmp);
                            }
                            continue;
                        }

                      
                        // In these areas the deposit row, unless XMType is "3", takes its value
                        // from a stored 投标保证金 file rather than from the lookups below.
                        if (keyTitle == "投标保证金" && TBContext.ProjectFileInfo.CurrentProject.XMType != "3")//苏州地区一览表中保证金[HTMLFILECATALOG]比较特殊，从投标报价表模块获取。
                        //可还未知 检测工程中一定包含的文档
                        {
                            string sql = @"SELECT* from TBFiles where RealName='投标保证金'";
                             DataView dataViewtmp = TBContext.ProjectFileInfo.ExecuteDataView(sql);
                            string value = "";

                           if(dataViewtmp.Count>0)
                            {
                                 byte[] bytes = null;
                                // The file is read first under the catalog recorded in TBFiles,
                                // then under catalog "0" if that returns null.
                                bytes = TBContext.ProjectFileInfo.GetFileBinary("投标保证金", dataViewtmp[0]["FileCatalog"].ToString(), 0, "0");

                                if (bytes == null)
                                {
                                    bytes = TBContext.ProjectFileInfo.GetFileBinary("投标保证金", "0", 0, "0");
                                }

                                if (bytes != null)
                                {
                                    // The bytes are decoded as UTF-8, and everything from the
                                    // first '*' on is dropped; for example, "5000*x" gives "5000".
                                    value = System.Text.Encoding.UTF8.GetString(bytes);
                                    if (value.Contains("*"))
                                    {
                                        value = value.Split(new char[] { '*' })[0];
                                    }
                                }
                                //保证金为空，则要求输入并结束
                                if (string.IsNullOrEmpty(value))
                                {
                                    // An empty deposit value prompts the user and calls Close.
                                    AlvorioWinLib.Common.MsgBox.ShowInformation("您还有保证金信息没有填写！");
                                    Close();
                                }
                                // The deposit row keeps its definition's Attribute but gets no id,
                                // GenType or TenderFormName, and the iteration ends after it is
                                // added.
                                DataRow drTmp = KBYLB.NewRow();
                                drTmp["key"] = keyTitle;
                                drTmp["Attribute"] = Attribute;
                                drTmp["value"] = value;
                                drTmp["keyExt"] = keyExt;
                                drTmp["Type"] = (string.IsNullOrEmpty(keyExt) ? 1 : 0);
                                if (drTmp.Table.Columns.Contains("AttributeBeiZhu"))
                                    drTmp["AttributeBeiZhu"] = keyType;
                                KBYLB.Rows.Add(drTmp);
                                continue;
                            }
                            



                            //如果还没输入保证金，则跳过本行，将保证金留给下一节点进行输入。
                            if (string.IsNullOrEmpty(value) && ishaveBzj())
                            {
                                // Reached only when TBFiles has no 投标保证金 entry, so value is still
                                // empty and ishaveBzj alone decides between prompting and
                                // skipping.
                                AlvorioWinLib.Common.MsgBox.ShowInformation("您还有保证金信息没有填写！");
                                Close();
                            }
                            else
                            {
                                // When no deposit is required, the row is skipped and nothing is
                                // added to KBYLB.
                                continue;
                            }
                        }
                    }

                        // beiZhu is copied unchanged into the built row's GenType.
                        string beiZhu = "";
                        if (drv.Row.Table.Columns.Contains("GenType"))
                            beiZhu = drv["GenType"].ToString();

                        string priceStr = "";
                        string tbFileCaption = "";
                        // Definitions without an XML path are read from the bid-letter HTML page;
                        // those with one are read from the bill-of-quantities XML.
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(Attribute))
                            {
                                // No Attribute means no element to read, so the value stays empty
                                // until the fallback below.
                                tbFileCaption = "标书信息确认";
                            }
                            else
                            {
                                tbFileCaption = tbFileName;

                                //文档没有Html格式的开标一览表


                                if ((webBrower == null || !hasQDHtml))
                                {
                                    // The letter is looked up in order: the FileLX 1 form, then
                                    // any form named like 投标函. A set HtmlFileCatalog on the
                                    // definition overrides both with the form of that catalog.
                                    DataView dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    //标准模板
                                    if (dvTBFile.Count == 0)
                                    {
                                        dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (!string.IsNullOrEmpty(drv["HtmlFileCatalog"].ToString()))
                                    {
                                        dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileCatalog=@FileCatalog", new { FileCatalog = drv["HtmlFileCatalog"].ToString() });
                                    }
                                    // If nothing was found, two prequalification templates fall
                                    // back to a 资格预审申请函 form of DisplayType 22. When a form was
                                    // found, SZKCSJHSZBFB switches to the 投标函附表 form instead.
                                    if (dvTBFile.Count == 0)
                                    {
                                        //苏州资审中综合评估法投标函为投标函呈批报告
                                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZGYSWJFB(WFB)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSZGYSWJ(Java)" )//苏州建立工程资格预审文件及评分标准文件
                                        {
                                            dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%资格预审申请函%' and DisplayType='22'");
                                        }
                                    }   
                                    //苏州科创板文件
                                   else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZKCSJHSZBFB")
                                        {
                                        dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName ='投标函附表'");
                                    }
                                    // This check runs per row, so a single row without a usable
                                    // letter cancels the whole dialog.
                                    if (dvTBFile.Count == 0 || dvTBFile[0][2].ToString() == ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                                    {
                                        AlvorioWinLib.Common.MsgBox.ShowInformation("未找到投标函!");
                                        this.DialogResult = DialogResult.Cancel;
                                        return;
                                    }
                                    tbFileCaption = tbFileName = dvTBFile[0][0].ToString();
                                    string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFile[0][0].ToString(), dvTBFile[0][1].ToString(), true);

                                    if (!string.IsNullOrEmpty(tmpFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        webBrower = new WebBrowser();
                                        webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }

                                // As in the first path, the read uses whatever page webBrowser1
                                // currently shows.
                                if (webBrowser1.Document != null)
                                {
                                    priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, Attribute);
                                }
                            }
                        }
                        else
                        {
                            // XML rows share one prepared document, built for the first row that
                            // needs it and reused through xmldocQD.
                            tbFileCaption = "工程量清单";
                            string tbValue = "";

                            if (xmldocQD == null)
                            {

                                string filename = "";
                                int configVer = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                                string orgedit = TBContext.ProjectFileInfo.GetFilePathByFileType("330", out filename, configVer);
                                // Unlike the first path, a missing bill-of-quantities file here
                                // cancels the dialog.
                                if (string.IsNullOrEmpty(orgedit))
                                {
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                                string tmpDir = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpDir + "\\" + filename))
                                {
                                    File.Delete(tmpDir + "\\" + filename);
                                }
                                TBContext.FileOpi.Copy(orgedit, tmpDir + "\\" + filename, true);
                                // Errors while reading the XML are logged and reported with a
                                // specific message, and they cancel the dialog instead of reaching
                                // the outer handler.
                                try
                                {
                                    xmldocQD = LoadOrgEconXml(TBContext.QDContext.GetOrgEconXml(tmpDir + "\\" + filename));
                                    if (xmldocQD == null)
                                    {
                                        AlvorioWinLib.Common.MsgBox.ShowInformation("未找到工程量清单!");
                                        this.DialogResult = DialogResult.Cancel;
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Golobal.Log.Error("获取原始清单xml报错", ex);
                                    AlvorioWinLib.Common.MsgBox.ShowInformation("获取原始清单异常! \r\n" + ex.Message);
                                    this.DialogResult = DialogResult.Cancel;
                                    return;
                                }
                            }

                            // Looks the value up by AtrrPath and Attribute, passing the id and key
                            // title along. xmldocQD is passed by ref and may be replaced by the
                            // call.
                            tbValue = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(xmldocQD, new string[] { AtrrPath, Attribute }, ref xmldocQD, id, keyTitle,"Common");
                            //2025-9-1江苏项目问题
                            if (string.IsNullOrEmpty(tbValue) && "Tbr".Equals(Attribute))
                            {
                                // An empty result for Attribute Tbr gets a second attempt through
                                // GetNodeValue with the same path.
                                this.GetNodeValue(xmldocQD, Attribute, AtrrPath, out tbValue);
                            }

                            priceStr = tbValue;

                        }
                        // Outside DQChangZhouXin and DQNanTongGGZY, an empty value triggers a
                        // fallback. With no Attribute it becomes the literal "r"; otherwise the
                        // bid letter is loaded if needed and read again.
                        if (TBContext.DQInfo != "DQChangZhouXin" && TBContext.DQInfo != "DQNanTongGGZY" && string.IsNullOrEmpty(priceStr))
                        {
                            if (string.IsNullOrEmpty(Attribute))
                            {
                                priceStr = "r";
                            }
                            else
                            {
                                if (webBrower == null)
                                {
                                    // This fallback looks only for the FileLX 1 form and reports a
                                    // miss through MessageBox. A letter of IntelTec display type
                                    // is not loaded, and the read below then uses the current
                                    // page.
                                    DataView dv11 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                                    if (dv11.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        this.DialogResult = DialogResult.Cancel;
                                        return;
                                    }

                                    if (dv11[0]["DisPlayType"].ToString() != ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                                    {

                                        string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dv11[0][0].ToString(), dv11[0][1].ToString(), true);
                                        if (!string.IsNullOrEmpty(tmpFilePath))
                                        {
                                            TBContext.CopyTempCtyle();
                                            webBrower = new WebBrowser();
                                            webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                            {
                                                Thread.Sleep(100);
                                                Application.DoEvents();
                                            }
                                        }
                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    // If the element is empty, a second name is tried: Tbr reads
                                    // sys_TBDW, and any other Attribute gets the prefix Ept_, so
                                    // Zgq becomes Ept_Zgq.
                                    priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, Attribute);
                                    if (string.IsNullOrEmpty(priceStr))
                                    {
                                        //苏州地区报价总表中项目经理从ept_Tbr下获取
                                        if (Attribute == "Tbr")
                                        {
                                            priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, "sys_TBDW");
                                        }
                                        else
                                        {
                                            priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_" + Attribute);
                                        }

                                    }
                                }
                            }


                        }

                        // CA data stored for the id replaces whatever value was found, even a
                        // non-empty one.
                        if (!string.IsNullOrEmpty(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo")))
                        {
                            priceStr = TBContext.ProjectFileInfo.GetInfoFromCA(TBContext.BasicDB.GetKaiBiaoInfoByID(id, "CAInfo"));
                        }

                        // Every definition that reaches this point appends exactly one row.
                        // AttributeBeiZhu receives the KeyType.
                        DataRow dr = KBYLB.NewRow();
                        dr["key"] = keyTitle;
                        dr["Attribute"] = Attribute;
                        dr["value"] = priceStr;
                        dr["keyExt"] = keyExt;
                        // Follows the keyExt rule: "" gives 1, and any text gives 0.
                        dr["Type"] = (string.IsNullOrEmpty(keyExt) ? 1 : 0);
                        if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                            dr["AttributeBeiZhu"] = keyType;
                        if (dr.Table.Columns.Contains("id"))
                            dr["id"] = id;
                        if (dr.Table.Columns.Contains("GenType"))
                            dr["GenType"] = beiZhu;
                        dr["TenderFormName"] = tbFileCaption;

                        KBYLB.Rows.Add(dr);
  
                    }

                    //特殊处理南通公共资源的字段
                   
                        if (TBContext.ProjectFileInfo.CurrentProject.AreaName == ("DQNanTongGGZY"))
                        {
                            // This block tests AreaName rather than DQInfo. It fills values on a
                            // copy, empties KBYLB, then replaces KBYLB with a copy of the updated
                            // copy, so KBYLB ends as a new table object.
                            string priceStr = "";
                            DataView dv12 = null;

                            DataTable KBYLB_tmp = new DataTable();

                            KBYLB_tmp = KBYLB.Copy();

                            KBYLB.Rows.Clear();

                            KBYLB.Clear();


                            // dv12 is always null here, so the bid-letter query always runs.
                            if (dv12 == null)
                            {
                                dv12 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                                if (dv12.Count > 0)
                                {
                                    // An IntelTec letter leaves every value as built above.
                                    if (dv12[0][2].ToString() == ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                                    {
                                        priceStr = "";
                                    }

                                    else
                                    {
                                        foreach (DataRow dr in KBYLB_tmp.Rows)
                                        {

                                            // A label for which GetNTHtmlAttribute returns an
                                            // empty string keeps its value.
                                            string subface = GetNTHtmlAttribute(dr["key"].ToString());

                                            if (!string.IsNullOrEmpty(subface))
                                            {
                                                // The letter is reloaded for every matching row. The
                                                // read result overwrites the value even when it is
                                                // empty.
                                                string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dv12[0][0].ToString(), dv12[0][1].ToString(), true);
                                                if (!string.IsNullOrEmpty(tmpFilePath))
                                                {
                                                    TBContext.CopyTempCtyle();
                                                    webBrower = new WebBrowser();
                                                    webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                                    {
                                                        Thread.Sleep(100);
                                                        Application.DoEvents();
                                                    }
                                                }

                                                if (webBrowser1.Document != null)
                                                {
                                                    priceStr = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, subface);
                                                    dr["Value"] = priceStr;
                                                }

                                            }
                                        }
                                    }

                                }

                            }

                            KBYLB = KBYLB_tmp.Copy();

                        }  
                    

                    //泰州高港 技术标投标函附录
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")
                    { 
                        // For TZJSGCGCZCBWFB, known labels are re-read from the FileLX 1 letter
                        // and captioned 投标函附录; label 总工期, for example, reads Ept_Zgq. Other labels
                        // keep their values, and so does every row when the letter is missing or
                        // of IntelTec type.
                        DataTable KBYLB_tmp = new DataTable();

                        KBYLB_tmp = KBYLB.Copy();
                        DataView dv1 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                       
                        if (dv1.Count > 0)
                        {
                            if (dv1[0][2].ToString() == ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                            {
                                
                            }

                            else
                            {
                                foreach (DataRow dr in KBYLB_tmp.Rows)
                                {
                                    string subface = "";
                                    switch (dr["key"].ToString())
                                    {
                                        case "投标人名称":
                                            subface = "sys_TBDW";
                                            break;
                                        case "投标报价":
                                            subface = "Ept_Tbbj";
                                            break;
                                        case "工程总承包项目经理":
                                            subface = "Ept_Gczcbxmjl";
                                            break;
                                        case "设计负责人":
                                            subface = "Ept_Sjfzr";
                                            break;
                                        case "施工项目经理":
                                            subface = "Ept_Sgxmjl";
                                            break;
                                        case "投标有效期":
                                            subface = "Ept_Ybyxq";
                                            break;
                                        case "总工期":
                                            subface = "Ept_Zgq";
                                            break;
                                        case "设计服务期":
                                            subface = "Ept_Sjfwq";
                                            break;
                                        case "施工工期":
                                            subface = "Ept_Sggq";
                                            break;

                                    }
                                    if (!string.IsNullOrEmpty(subface))
                                    {
                                        string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dv1[0][0].ToString(), dv1[0][1].ToString(), true);
                                        if (!string.IsNullOrEmpty(tmpFilePath))
                                        {
                                            TBContext.CopyTempCtyle();
                                            webBrower = new WebBrowser();
                                            webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                            {
                                                Thread.Sleep(100);
                                                Application.DoEvents();
                                            }
                                        }

                                        if (webBrowser1.Document != null)
                                        {
                                            // The read result replaces the existing value even
                                            // when it is empty.
                                            dr["Value"] = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, subface);

                                            dr["TenderFormName"] = "投标函附录";
                                        }

                                    }
                                }
                            }

                        }

                        // The copy, changed or not, replaces KBYLB as a new table object.
                        KBYLB = KBYLB_tmp.Copy();  
                    }


                    // XZDZZBjava7 re-reads only 工期 and 质量标准, captioning them 投标函. Here KBYLB is
                    // replaced only when the letter is usable.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZDZZBjava7")
                    {
                        DataView dv1 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                       
                        if (dv1.Count > 0)
                        {
                            if (dv1[0][2].ToString() == ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                            {
                                
                            }

                            else
                            {
                                DataTable KBYLB_tmp = new DataTable();

                                KBYLB_tmp = KBYLB.Copy();
                                foreach (DataRow dr in KBYLB_tmp.Rows)
                                {
                                    string subface = "";
                                    switch (dr["key"].ToString())
                                    {
                                        case "工期":
                                            subface = "Ept_Gq";
                                            break;
                                        case "质量标准":
                                            subface = "Ept_Zlcn";
                                            break;                                      

                                    }
                                    if (!string.IsNullOrEmpty(subface))
                                    {
                                        string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dv1[0][0].ToString(), dv1[0][1].ToString(), true);
                                        if (!string.IsNullOrEmpty(tmpFilePath))
                                        {
                                            TBContext.CopyTempCtyle();
                                            webBrower = new WebBrowser();
                                            webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                            {
                                                Thread.Sleep(100);
                                                Application.DoEvents();
                                            }
                                        }

                                        if (webBrowser1.Document != null)
                                        {
                                            dr["Value"] = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, subface);

                                            dr["TenderFormName"] = "投标函";
                                        }

                                    }
                                }
                                KBYLB = KBYLB_tmp.Copy();  
                            }

                        }

                        
                    }

                    
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB")
                    {
                        GetQDValue();

                    }

                    // Each of these checks is independent, so more than one extra row can be
                    // added. The rows come after the definition rows, and the grid loop converts
                    // some of them into combo boxes by their labels.
                    if (JSExtensions.IsNeedCheckCredit(TBContext))
                    {
                        // The added row gets the fixed id 99, and GenType Tech only when IXSXF is
                        // "1".
                        DataRow drTmp = KBYLB.NewRow();
                        drTmp["key"] = "投标保证金递交形式";
                        drTmp["AttributeBeiZhu"] = "Tbbzjdjxs";
                        drTmp["value"] = "";
                        drTmp["Type"] = 1;
                        drTmp["id"] = 99;
                        if (TBContext.ProjectFileInfo.IXSXF.Equals("1"))
                        {
                            drTmp["GenType"] = "Tech";
                        }
                        KBYLB.Rows.Add(drTmp);
                    }

                    // DQHuaiAnGGZYNew with payment orders required adds the same label, pre-filled
                    // with the project's stored payOrderType. It becomes a combo box only if the
                    // credit check below also applies.
                    if(TBContext.DQInfo == "DQHuaiAnGGZYNew" && TBContext.BasicDB.IsNeedPaymentOrder == true)
                    {
                        DataRow drTmp = KBYLB.NewRow();
                        drTmp["key"] = "投标保证金递交形式";
                        drTmp["AttributeBeiZhu"] = "Tbbzjdjxs";
                        drTmp["value"] = TBContext.ProjectFileInfo.GetProjectInforEx("payOrderType");
                        drTmp["Type"] = 1;
                        drTmp["id"] = 99;
                        if (TBContext.ProjectFileInfo.IXSXF.Equals("1"))
                        {
                            drTmp["GenType"] = "Tech";
                        }
                        KBYLB.Rows.Add(drTmp);

                    }
                    if (ComFunction.DQTaiCangGGZYNEW_NeedAddItem(TBContext) || ComFunction.DQChangShuNew_NeedAddItem(TBContext))
                    {
                        // This row leaves id and GenType unset. The grid loop turns it into a
                        // payment-method combo box.
                        DataRow drTmp = KBYLB.NewRow();
                        drTmp["key"] = "投标保证金缴纳方式";
                        drTmp["AttributeBeiZhu"] = "BzjJiaoNaType";
                        drTmp["value"] = "";
                        drTmp["Type"] = 1;
                        KBYLB.Rows.Add(drTmp);
                    }

                    // Same zero-row exit as the first path: the dialog closes with OK.
                    if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // In mock mode the form stays hidden, but the grid is still bound and adjusted.
                if (!TBContext.IsMock)
                {
                    this.Visible = true;
                }

                
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // A count of exactly 1 keeps empty cells read-only. The exception is the five
                // templates that allow editing when T_ShenQingDZBH is "1".
                int filedisplaytype = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataRowView drvTmp = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // For the listed codes, rows whose Attribute starts with Ept_ skip all cell
                    // handling below. The EP_ test is case-sensitive, so Ept_ values pass it and
                    // reach the inner check.
                    if (!drvTmp["Attribute"].ToString().StartsWith("EP_"))
                    {
                        if (tempcode == "WXSFJSZSG_HSLJD2025" || tempcode == "WXSFJSZSG_YS2025" || tempcode == "WXSFJSZSG_HS2025" || tempcode == "WXSFJSZSG_YSLJD2025" || tempcode == "JSFJHAHS2025"
                            || tempcode == "CZFJHS2025" || tempcode == "JSJLHAHS2025" || tempcode == "JSBZGCZBHSHA2025" || tempcode == "CZJL2025"
                            || tempcode == "YZZFCGGKZBHW" || tempcode == "YZZFCGGKZBFWL" || tempcode == "YZZFCGJZXTPFBHW" || tempcode == "YZZFCGJZXCSFB" || tempcode == "YZZFCGDYLYFB")
                        {
                            //不做操作
                            if(drvTmp["Attribute"].ToString().StartsWith("Ept_"))
                                continue;
                        }
                    }

                    // sys_TBDW rows are never converted or unlocked here. Any other row with an
                    // empty value becomes a text box, unlocked under the rule below.
                    if (!drvTmp["Attribute"].ToString().StartsWith("sys_TBDW") )//投标人、投标单位 此处为必须填写
                    {

                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();//确保TextBox类型

                            //如果在投标函上了，那么不可编辑
                            if (filedisplaytype != 1 || ((TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGDYYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGGKYFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGCSYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGTPYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTZFCGXJYFB")
                        && AlvorioWinLib.Common.AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1"))
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 255, 224);
                            }
                        }
                    }


                    //苏州科创板
                    if (ComFunction.NotCaldeMexArea(TBContext.DQInfo))
                    {
                        //苏州科创板
                        DataView dv12 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                        // Two templates read from the 投标函附录 form instead of the FileLX 1 form.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
                        { 
                         //苏州科创板投标函附表
                            dv12 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileName = '投标函附录'");
                        }
                        if (dv12.Count > 0)
                        {
                            if (dv12[0]["DisPlayType"].ToString() != ((int)TorveRex.Bizlogic.EnumTBFileForm.IntelTec).ToString())
                            {
                                string tmpFilePath = TBContext.ProjectFileInfo.GetFile(dv12[0][0].ToString(), dv12[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(tmpFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    webBrowser1.Url = new Uri(tmpFilePath);   //打开网址 
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }
                                }
                            }

                            // The copy and lock are skipped for the listed template codes and for
                            // area DQTaiZhouGZZY, and whenever the page has no Ept_Xmjl element.
                            if (dataGridView1[0, i].Value.ToString() == "项目经理" || dataGridView1[0, i].Value.ToString() == "项目负责人" || dataGridView1[0, i].Value.ToString() == "项目总监")//江苏一带一路
                            {
                                //20-1118科创板投标函附录属性调整
                                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TZSXYTHKCFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TZSXYTHHWFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TZSXYTHJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TZSXYTHSJFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YXJLZBX" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YXSXFWQDWFBZBX" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YZZGHSSGSFWB2025" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YZZGYSSGSFWB2025" && TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQTaiZhouGZZY")
                                    if (webBrowser1.Document != null && webBrowser1.Document.GetElementById("Ept_Xmjl") != null)
                                    {
                                        dataGridView1.Rows[i].Cells[1].Value = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Xmjl");
                                        dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                    }
                            }
                        }

                    }


                    //徐州伏牛资格预审文件显示模板资审现场项目经理代表
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZDZZBjava7" && "总监" == dataGridView1[0, i].Value.ToString())
                    {

                        // For XZDZZBjava7, the 总监 row shows the selected project managers joined
                        // with 、, overwriting any value found earlier.
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select PmName from QyPMList where IsNode=0 and IsChoose=true");
                        string strPmName = "";
                        foreach (DataRowView view in dv)
                        {
                            strPmName += view["PmName"].ToString().Trim() + "、";
                        }
                        dataGridView1.Rows[i].Cells[1].Value = strPmName.TrimEnd('、');
                    }

                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsgbjm" && "项目经理" == dataGridView1[0, i].Value.ToString())
                    {

                        // Same join as above, applied to the 项目经理 row of czsgbjm.
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select PmName from QyPMList where IsNode=0 and IsChoose=true");
                        string strPmName = "";
                        foreach (DataRowView view in dv)
                        {
                            strPmName += view["PmName"].ToString().Trim() + "、";
                        }
                        dataGridView1.Rows[i].Cells[1].Value = strPmName.TrimEnd('、');
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb2021" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsjsgcfwlfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsjsgchwlfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "cztyzbfb")
                        {

                       // For the five listed templates, the 项目负责人 and 项目经理 rows show the joined
                       // project manager names.
                       if ("项目负责人"== dataGridView1[0, i].Value.ToString() || "项目经理" == dataGridView1[0, i].Value.ToString())
                        {

                            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select PmName from QyPMList where IsNode=0 and IsChoose=true");
                            string strPmName = "";
                            foreach (DataRowView view in dv)
                            {
                                strPmName += view["PmName"].ToString().Trim() + "、";
                            }
                            dataGridView1.Rows[i].Cells[1].Value = strPmName.TrimEnd('、');
                        }

                        
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb2021" && "质量要求" == dataGridView1[0, i].Value.ToString() )
                    {

                        // For czsznpbsgfb2021, the 质量要求 value is always 合格, whatever was read.
                        dataGridView1.Rows[i].Cells[1].Value = "合格";
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czqqwyzbfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsjsgcfwlfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsjsgchwlfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "cztyzbfb")
                    {

                        if ("投标人" == dataGridView1[0, i].Value.ToString() || "投标人名称" == dataGridView1[0, i].Value.ToString())
                        {

                            // For the listed templates, the bidder rows show TBContext.TBDW
                            // regardless of any value read earlier.
                            dataGridView1.Rows[i].Cells[1].Value = this.TBContext.TBDW;
                        }
                    }

                    //特殊处理
                    if (dataGridView1[0, i].Value.ToString() == "投标保证金")
                    {
                        //无锡审批局版
                        if (TBContext.DQInfo.ToUpper() == "DQWuXi".ToUpper() || TBContext.DQInfo.ToUpper() == "DQWuXiJGGZ".ToUpper())
                        {
                            #region 无锡审批局投标保证金 基础单位为万元
                            // In the two 无锡 areas (compared ignoring case), the deposit is entered
                            // in units of 10,000 and converted: "50" becomes 500000 and "1.5"
                            // becomes 15000.0. An empty value is left alone.
                            if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[1].Value.ToString()))
                            {
                                decimal amount = 0;
                                // A value that is not a number shows an error and closes the form
                                // without handling the remaining rows.
                                if (!decimal.TryParse(dataGridView1.Rows[i].Cells[1].Value.ToString(), out amount))
                                {
                                    MsgBox.ShowError("投标保证金非正确的数字类型，请返回投标函确认！");
                                    this.Close();
                                    return;
                                }
                                dataGridView1.Rows[i].Cells[1].Value = amount * 10000;
                            }
                            #endregion
                        }

                        
                    }

                    //苏州公共资源地区江苏省评标系统支付方式下拉菜单
                    if (dataGridView1[0, i].Value.ToString() == "投标保证金缴纳方式")
                    {
                        // The payment-method combo lists each option's Name. The stored
                        // payOrderType is preselected only when it matches one of those names.
                        if (ComFunction.DQTaiCangGGZYNEW_NeedAddItem(TBContext) || ComFunction.DQChangShuNew_NeedAddItem(TBContext))
                        {
                            DataGridViewComboBoxCell zb = new DataGridViewComboBoxCell();
                            zb.Style.Padding = new Padding(0, 1, 0, 1);
                            // Padding, font and alignment follow the grid's default style.
                            // DisplayStyle Nothing hides the drop-down button while the cell is
                            // not being edited.
                            zb.Style.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, dataGridView1.DefaultCellStyle.Font.Size);
                            zb.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            zb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                            List<PaymentOrder_JS.RadioOption> lstOptions = PaymentOrder_JS.GetPaymentOrderOptions(TBContext.DQInfo, true);
                            foreach (PaymentOrder_JS.RadioOption ob in lstOptions)
                            {
                                zb.Items.Add(ob.Name);//根据检测后截图，确定此函数展示名称传参
                            }


                            // The combo replaces the text cell first; its value is set only after
                            // the assignment.
                            dataGridView1.Rows[i].Cells[1] = zb;
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;

                            string payOrderType = TBContext.ProjectFileInfo.GetProjectInforEx("payOrderType");

                            if (lstOptions.Exists(o => o.Name == payOrderType))
                            {

                                dataGridView1.Rows[i].Cells[1].Value = payOrderType;
                            }
                        }
                    }

                    //温州开标支付方式绑定
                    if (dataGridView1[0, i].Value.ToString() == "投标保证金递交形式" && JSExtensions.IsNeedCheckCredit(TBContext))
                    {
                        // CheckALLCreditInfo returns whether the credit checks pass, plus a tip
                        // that is shown to the user. The flag chooses which payment options are
                        // offered.
                        bool check = JSExtensions.CheckALLCreditInfo(TBContext, out string tip);
                        ShowCreditInfoTip(tip);

                            DataGridViewComboBoxCell zb = new DataGridViewComboBoxCell();
                            zb.Style.Padding = new Padding(0, 1, 0, 1);
                            zb.Style.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, dataGridView1.DefaultCellStyle.Font.Size);
                            zb.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            zb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                            List<PaymentOrder_JS.RadioOption> lstOptions = PaymentOrder_JS.GetPaymentOrderOptions(TBContext.DQInfo, check);
                            foreach (PaymentOrder_JS.RadioOption ob in lstOptions)
                            {
                                // Unlike the 缴纳方式 combo, this one lists each option's Value, and
                                // payOrderType is matched against Value.
                                zb.Items.Add(ob.Value);//显示文字                            
                            }


                            dataGridView1.Rows[i].Cells[1] = zb;
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            string payOrderType = TBContext.ProjectFileInfo.GetProjectInforEx("payOrderType");
                            if (lstOptions.Exists(o => o.Value == payOrderType))
                            {
                                dataGridView1.Rows[i].Cells[1].Value = payOrderType;
                            }
                        }
                    }
                }


                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JYZFCG（JZXCS）")
                {
                    // This template shows an extra warning in label1.
                    label1.Text = "重要提醒：标书确认信息为开标信息，请确保和项目报价总表内容一致，否则可能会有废标风险！";
                }
            }
            catch (Exception ex)
            {
                // Any other exception is logged and shown with its message, and the dialog is
                // cancelled.
                Golobal.Log.Error("生成投标一览表异常", ex);
                AlvorioWinLib.Common.MsgBox.ShowInformation("生成投标一览表异常! \r\n" + ex.Message);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            finally
            {
                this.Enabled = true;
            }
	    }
    }
}
