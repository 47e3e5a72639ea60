/*
 * Builds and checks the bid summary (开标一览表) that is confirmed before bid documents are generated.
 * On load it fetches a template row set from the basic database, chosen by area name, project type
 * or template code. It then fills each row's value in one of two ways: from a field in the
 * rendered bid letter (投标函) HTML, or from an XPath into the bill-of-quantities XML. The result is
 * collected in the inherited KBYLB table and bound to dataGridView1. If saved summary rows already
 * exist, they are shown instead of being rebuilt. On OK the grid is checked for blanks and number
 * format, and CompareTBBJ compares the listed price with the bill total (CompareTBZJ also runs for
 * one template). Some templates then open a staff-selection dialog before the form returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.广西;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System.Xml;
using System.Configuration;
using System.IO;
using System.Threading;

namespace TorveRex.UI.FenreVik
{
    /// <summary>
    /// Derives from the shared GenBiaoShu confirm form and overrides its load handler, OK handler
    /// and CompareTBBJ. It relies on inherited members that this class does not declare: TBContext,
    /// KBYLB, NumVer, and the dataGridView1 and webBrowser1 controls.
    /// </summary>
    public class BiaoShuInfoConfirm : GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// 加载标书信息
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // The area name decides which of the lookups below supplies the template rows: by area
            // name, by project type (XMType) or by template code.
            string strArea = base.TBContext.ProjectFileInfo.CurrentProject.AreaName;
            // The first lookup keys the template by area name. Whichever lookup finally wins, its
            // table must have the columns KeyName, keyExt, Attribute and AtrrPath, because the
            // loop reads all four from every row without checking. KeyType is optional and is
            // checked for before use.
            DataView objView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo,
                base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                base.TBContext.ProjectFileInfo.CurrentProject.AreaName);
            // Areas outside this list fall back to the XMType lookup, and so does any project
            // whose XMType is "3". For example, a DQNanNing project with XMType "3" gets the
            // type-based template, not the area-name one.
            if ((strArea != "DQNanNing" && strArea    != "DQLiuZhou"  && strArea  != "DQBaiSe" && strArea     != "DQBeiHai" &&
                 strArea != "FenreVik" && strArea    != "FenreVik7" && strArea  != "FenreVikJiDian" && strArea  != "DQLuZhai" &&
                 strArea != "DQGuiGang7" && strArea   != "DQBeiHaiNew")|| base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                objView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo,
                    base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                    base.TBContext.ProjectFileInfo.CurrentProject.XMType);
            }
            else if (strArea == "DQLiuZhou" || strArea == "DQLuZhai")
            {
                // Only this template code in DQLiuZhou or DQLuZhai switches to the fixed section
                // type "10". Other codes in those two areas keep the area-name lookup made above.
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGCZBFB2016")
                {
                    objView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, "10",
                    base.TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
            }
            //调整钢筋、水泥、商品混凝土、措施费均是跟着基准价走，基准价从政府中介库读取，不让投标人编辑
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNYZZC" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNYZ")
            {
                // The filter belongs to this view instance. If a later branch replaces objView
                // with a new lookup, the filter is lost. If the GXLZJCFB-2019 filter further down
                // runs on the same view, it replaces this expression rather than adding to it.
                objView.RowFilter = "attribute <> 'Ept_钢筋' and attribute <> 'Ept_水泥' and attribute <> 'Ept_商品混凝土' and attribute <> 'Ept_施工措施费' ";
            }
            //标准templist.cfg从中介库获取信息，需要添加Attribute
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNEPC"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJIANCE"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJC"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXFJSZJL-2017" 
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017GP"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2018FCG" 
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJEPC2017GG"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GG"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH-1"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019QZ"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTJL2017QZ"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXHZGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019LB"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NBSZJGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXTLSG2018"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019JD"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019NEW"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG201801"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYJL2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLJL2018"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLKCSJ2018"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTEPC2012"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSBCG2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTCLCG2017"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNKC"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020JD"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYKCSJ2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSG2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTZCB2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJC2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSG2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTZCB2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTQGCFW2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLJL2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLZCB2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLCLCG2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLKC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSJ2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLZDHJC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLZYSBCG2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYCLCG2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYSBCG2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYEPC2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTSJ2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTKC2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXTLJLZBWJ2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXTLGCBZSGZBWJBCWJ2021"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXTLWZ2015")
            {
                // For these template codes the template code itself is passed in place of the
                // section type, and the result replaces whatever view the area checks picked.
                // Matching is plain string equality, so a code must match exactly, including case
                // and hyphens.
                objView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode,
                    base.TBContext.ProjectFileInfo.CurrentProject.AreaName);  //从中介库查询

            }

            // Saved summary rows are read from the project file into KBYLB. mc is aliased to key
            // and dw to keyExt, so the columns line up with the rows the loop builds. Rows whose
            // name is null or empty are left out.
            KBYLB = base.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
            {
                // This template also needs the XFType column, so the query is run again with it
                // and the first result is discarded.
                KBYLB = base.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt ,XFType from TBYiLanBiao where mc is not null and mc<>''").Table;
            }
            // Attribute is not stored with the saved rows, so it is added empty here. A saved row
            // therefore has a blank Attribute, which the grid setup and btnOK_Click treat as a
            // value to be typed in this window.
            KBYLB.Columns.Add("Attribute");
            //开标一览表清空
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2018FCG")
            {
                // Emptying the saved rows makes this template always rebuild the summary from the
                // template view.
                KBYLB.Rows.Clear();
            }

            // When saved rows exist, the template rows are dropped, so the loop adds nothing and
            // the saved rows are displayed as stored. GXLZSGFB-2017 and JGXLZSGFB-2017 are exempt
            // and keep their template rows, so they are always rebuilt.
            if (KBYLB.Rows.Count > 0 && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "GXLZSGFB-2017" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXLZSGFB-2017")
            {
                objView.Table.Rows.Clear();
            }

            // Projects with IsZGYS = 1 and no saved rows to keep list only the bidder-name row.
            if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1
                && (KBYLB.Rows.Count == 0 || (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017"))
            {
                objView.Table.Rows.Clear();
                DataRow dRow = objView.Table.NewRow();
                dRow["KeyName"] = "投标人名称";
                // A new row leaves AtrrPath and keyExt as DBNull, which ToString turns into empty
                // strings. The loop therefore reads this row from the bid letter field sys_TBDW
                // and gives it Type "1".
                dRow["Attribute"] = "sys_TBDW";
                objView.Table.Rows.Add(dRow);
            }

            // doc and webBrowser act as caches for one load. doc holds the parsed bill XML once it
            // has been read. A non-null webBrowser marks the bid letter as already loaded into
            // webBrowser1, so later rows reuse that document.
            XmlDocument doc = null;
            WebBrowser webBrowser = null;
            //没有标准地区的参数配置，先写死
            if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()) || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017"|| base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017") )
            {
                // A single saved row with an empty name counts as no saved data, and so do the two
                // codes above. KBYLB is emptied so that the loop appends a fresh set of rows to
                // it.
                KBYLB.Rows.Clear();
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" && base.TBContext.ProjectFileInfo.GetProjectInforEx("2019检测报价方式") != "fl")
            {
                // Hides the 费率 row unless the project setting 2019检测报价方式 is exactly "fl"; any
                // other value, including an empty one, hides it. RowFilter holds a single
                // expression, so this replaces any earlier filter on the view.
                objView.RowFilter = "KeyName <>  '费率' ";
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYKCSJ2020"
                && base.TBContext.ProjectFileInfo.GetProjectInforEx("PBBFCode") == "GXJTSYZHPGF4[KC]")
            {
                //标准表中不存在勘察设计部分报价，手动加上
                DataRow dRowKC = objView.Table.NewRow();
                // These added rows have no AtrrPath, so their values come from the bid letter
                // fields EP_勘察报价 and EP_设计报价. Their keys are the ones CompareTBZJ looks up.
                // Because keyExt is 元, both get Type "0" and are checked as numbers on OK.
                dRowKC["Attribute"] = "EP_勘察报价";
                dRowKC["KeyName"] = "勘察部分报价";
                dRowKC["KeyExt"] = "元";
                dRowKC["KeyType"] = "Kcbfbj"; //历史原因，解析文件报价方式
                objView.Table.Rows.Add(dRowKC);

                DataRow dRowSJ = objView.Table.NewRow();
                dRowSJ["Attribute"] = "EP_设计报价";
                dRowSJ["KeyName"] = "设计部分报价";
                dRowSJ["KeyExt"] = "元";
                dRowSJ["KeyType"] = "Sjbfbj"; //历史原因，解析文件报价方式
                objView.Table.Rows.Add(dRowSJ);
            }
            // Each visible template row produces at most one KBYLB row, and a continue inside the
            // body drops the row entirely. Iterating the view respects any RowFilter set above.
            // The value comes from the bid letter when AtrrPath is empty and from the bill XML
            // otherwise.
            foreach (DataRowView drv in objView)
            {
                // keyExt and AtrrPath are read without a column check. DBNull values become empty
                // strings, so a row without a path is parsed from the bid letter.
                string strKeyName = drv["KeyName"].ToString();
                string strKeyExt = drv["keyExt"].ToString();
                string strAttribute = drv["Attribute"].ToString();
                string strAtrrPath = drv["AtrrPath"].ToString();
                string strKeyType = "";
                // KeyType is read only when the template table has that column. Otherwise it stays
                // empty and none of the KeyType rules further down apply.
                if (drv.Row.Table.Columns.Contains("KeyType"))
                {
                    strKeyType = drv["KeyType"].ToString();   //目前主要用于解析文件的归类
                }
                // strValue starts empty. The branches below may overwrite it, and they may also
                // change strKeyName and strKeyExt before the row is built.
                string strValue = "";
                #region 投标函解析
                if (string.IsNullOrEmpty(strAtrrPath))
                {
                    // A row with neither AtrrPath nor Attribute gets the placeholder value "r" and
                    // no lookup. That value later fails the numeric parse in CompareTBBJ, so such
                    // a row never takes part in the price comparison.
                    if (string.IsNullOrEmpty(strAttribute))
                        strValue = "r";
                    else
                    {
                        // The bid letter is loaded on the first row that needs it. These five
                        // codes reload it for every such row, because which letter is used depends
                        // on the row's attribute.
                        if (webBrowser == null
                            || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG201801"
                            || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                            || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY"
                            || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLJL2018"
                            || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLKCSJ2018"
                            )
                        {
                            //投标函是第一个预览的文件
                            DataView dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                            // This fallback runs when no form entry has FileLX = 1. The LIKE
                            // pattern has no wildcards, so it matches only a file named exactly
                            // 投标函.
                            if (dvTBOnline.Count == 0)
                            {
                                //投标函是第一个预览的文件
                                dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");
                            }
                            // The code-specific queries that follow overwrite the generic result.
                            // For example, under JGXJTTGLSG201801 the Ept_Tbzj row is read from
                            // 报价文件投标函 and every other row from 投标函. Under JGXJTTGLKCSJ2018 the
                            // Ept_Tbzj row uses 投标函 and the rest use 第一信封投标函.
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG201801")
                            {
                                if (strAttribute == "Ept_Tbzj")
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '报价文件投标函'");
                                }
                                else
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");
                                }
                            }
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020" 
                                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY")
                            {
                                if (strAttribute == "Textarea57" || strAttribute == "Textarea143")
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函附录'");
                                }
                            }
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLJL2018")
                            {
                                if (strAttribute == "Ept_Xmjl" || strAttribute == "text24" || strAttribute == "Ept_Gq")
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");
                                }
                                else
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '报价文件投标函'");
                                }
                            }
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLKCSJ2018")
                            {
                                if (strAttribute == "Ept_Tbzj")
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");
                                }
                                else
                                {
                                    dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '第一信封投标函'");
                                }
                            }
                            // If no letter is found, the message is shown and the whole load
                            // stops. The form is not made visible, DialogResult is not set, and
                            // the rows added so far stay in KBYLB.
                            if (dvTBOnline.Count == 0)
                            {
                                MessageBox.Show("未找到投标函");
                                return;
                            }
                            // The first matching row supplies the file name and catalog, and
                            // GetFile returns the path used as the browser URL. An empty path
                            // skips navigation, and the reads below then use whatever document
                            // webBrowser1 already holds.
                            string strFileURL = base.TBContext.ProjectFileInfo.GetFile(dvTBOnline[0][0].ToString(), dvTBOnline[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(strFileURL)) //按照地区不同，目前默认态对应的投标函样式
                            {
                                base.TBContext.CopyTempCtyle();

                                // Only the local webBrowser is assigned here, as the loaded
                                // marker. Navigation and every field read go through the form's
                                // webBrowser1 control.
                                webBrowser = new WebBrowser();
                                webBrowser1.Url = new Uri(strFileURL);
                                // Polls every 100 ms and pumps the message loop with DoEvents
                                // until the document reports Complete. There is no timeout, and
                                // other UI events can be handled while it waits.
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                        }
                        // If webBrowser1 has no document, strValue stays empty and the row is
                        // still added with a blank value. btnOK_Click then reports that row as
                        // unfilled.
                        if (webBrowser1.Document != null)
                        {
                            // GetHtmlValue reads the element named by the row's Attribute. The
                            // special cases below may then replace the value, label and unit
                            // together, so that the row describes the quoting method the project
                            // actually uses.
                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, strAttribute);
                            #region 独特的投标函取值逻辑

                            #region 南宁勘察报价方式
                            // For GXNNKC the Ept_Tbzj row is relabelled according to 勘察报价方式. An
                            // empty setting, or a value other than "sf", "dj" or "zj", leaves the
                            // generic Ept_Tbzj value and the template's label and unit unchanged.
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNKC" && strAttribute == "Ept_Tbzj")//南宁勘察特殊处理
                            {
                              string strTBtype = base.TBContext.ProjectFileInfo.GetProjectInforEx("勘察报价方式");
                              if (!string.IsNullOrEmpty(strTBtype))
                              {
                                  //1\下浮系数
                                  if (strTBtype == "sf")
                                  {
                                      strKeyName = "下浮系数";
                                      strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标下浮系数");
                                      strKeyExt = "%";
                                  }
                                  //2单价
                                  else if (strTBtype == "dj")
                                  {
                                      strKeyName = "投标单价";
                                      strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标单价");
                                      strKeyExt = "元/米";
                                  }
                                  //3总价
                                  else if (strTBtype == "zj")
                                  {
                                      strKeyName = "投标总价";
                                      strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                      strKeyExt = "元";
                                  }
                              }

                            }
                            #endregion
                            #region 投标函取值，区分报价方式
                            // An attribute joined with ☆ lists every field a row may come from,
                            // and a project setting picks one. For the three JGXSL codes, "flbj"
                            // yields a percentage from EP_费率 and "zbj" a total in 元. Any other
                            // setting keeps the generic lookup and label.
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLJL2019"
                                && strAttribute == "EP_费率☆EP_投标总价")
                            {
                                string strTBtype = base.TBContext.ProjectFileInfo.GetProjectInforEx("水利水电监理报价方式");
                                if (strTBtype == "flbj")
                                {
                                    strKeyName = "费率报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                    strKeyExt = "%";
                                }
                                else if (strTBtype == "zbj")
                                {
                                    strKeyName = "投标总报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                    strKeyExt = "元";
                                }
                            }
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLKC2019"
                               && strAttribute == "EP_费率☆EP_投标总价")
                            {
                                string strTBtype = base.TBContext.ProjectFileInfo.GetProjectInforEx("水利水电勘察报价方式");
                                if (strTBtype == "flbj")
                                {
                                    strKeyName = "费率报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                    strKeyExt = "%";
                                }
                                else if (strTBtype == "zbj")
                                {
                                    strKeyName = "投标总报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                    strKeyExt = "元";
                                }
                            }
                            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSJ2019"
                               && strAttribute == "EP_费率☆EP_投标总价")
                            {
                                string strTBtype = base.TBContext.ProjectFileInfo.GetProjectInforEx("水利水电设计报价方式");
                                if (strTBtype == "flbj")
                                {
                                    strKeyName = "费率报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                    strKeyExt = "%";
                                }
                                else if (strTBtype == "zbj")
                                {
                                    strKeyName = "投标总报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                    strKeyExt = "元";
                                }
                            }
                            #endregion
                            #region 特殊属性：投标函中不存在时跳过
                            // From here a single if/else-if chain keyed on the Attribute applies,
                            // and only the first match runs. EP_风险保证金 and EP_总造价 rows are dropped
                            // when the letter has no element with that id, so the same template
                            // works for letters with or without those fields.
                            if (strAttribute == "EP_风险保证金" || strAttribute == "EP_总造价")
                            {
                                if (webBrowser1.Document.GetElementById(strAttribute) == null)
                                {
                                    continue;
                                }
                            }
                            #endregion
                            #region 费率、浮动、固定报价
                            else if (strAttribute == "EP_费率☆EP_下浮☆EP_上浮")
                            {
                                // ToLower makes these two settings case-insensitive, unlike most
                                // settings in later branches. For example, 监理报价方式 "FD" with 浮动方式
                                // "XF" gives 下浮系数 read from EP_下浮, because any 浮动方式 other than
                                // "sf" is taken as a downward float. An unknown quoting method
                                // falls back to EP_费率 without relabelling.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式").ToLower();
                                string strfdfs = base.TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式").ToLower();
                                if (strBjType == "fl")
                                {
                                    strKeyName = "费率";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                }
                                else if (strBjType == "fd")
                                {
                                    if (strfdfs == "sf")
                                    {
                                        strKeyName = "上浮系数";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_上浮");
                                    }
                                    else
                                    {
                                        strKeyName = "下浮系数";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_下浮");
                                    }
                                }
                                else if (strBjType == "gd")
                                {
                                    // 固定数 "gddj" selects a unit price. Any other value, including
                                    // an empty one, is treated as a total price read from EP_投标报价.
                                    if (base.TBContext.ProjectFileInfo.GetProjectInforEx("固定数").ToLower() == "gddj")
                                    {
                                        strKeyName = "投标单价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标单价");
                                        strKeyExt = "元/平方米";
                                    }
                                    else
                                    {
                                        strKeyName = "投标总价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标报价");
                                        strKeyExt = "元";
                                    }
                                }
                                else
                                {
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                }
                            }
                            #endregion
                            #region 检测
                            //检测投标函
                            else if (strAttribute == "Ept_Tbzj☆EP_投标折扣费率")
                            {
                                // Only "fl" and "bj" are recognised. Any other 检测报价方式 keeps the
                                // generic lookup of the combined attribute and the template's
                                // label and unit.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式").ToLower();
                                if (strBjType == "fl")
                                {
                                    strKeyName = "投标折扣费率";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标折扣费率");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "bj")
                                {
                                    strKeyName = "投标总报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                    strKeyExt = "元";
                                }
                            }

                            #endregion
                            #region 设计
                            else if (strAttribute == "Ept_Tbzj☆Ept_Tbj☆EP_费率")
                            {
                                // An empty 设计报价方式 leaves the row as first looked up. For "gd" and
                                // "fd", the second setting 报价类型 picks the field: "gd" with "dj"
                                // reads Ept_Tbj as 元/㎡, and "fd" with "xf" reads EP_下浮 as a
                                // percentage.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("设计报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {
                                    if (strBjType == "gd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("报价类型");
                                        if (strBjType == "zj")
                                        {
                                            strKeyName = "投标总报价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                            strKeyExt = "元";
                                        }
                                        else if (strBjType == "dj")
                                        {
                                            strKeyName = "投标单价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbj");
                                            strKeyExt = "元/㎡";
                                        }
                                    }
                                    if (strBjType == "fl")
                                    {
                                        strKeyName = "投标费率";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_费率");
                                        strKeyExt = "%";
                                    }
                                    if (strBjType == "fd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("报价类型");
                                        if (strBjType == "sf")
                                        {
                                            strKeyName = "上浮系数";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_上浮");
                                            strKeyExt = "%";
                                        }
                                        else if (strBjType == "xf")
                                        {
                                            strKeyName = "下浮系数";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_下浮");
                                            strKeyExt = "%";
                                        }
                                    }
                                }
                            }

                            #endregion
                            #region 监理
                            //自治区监理属性
                            else if (strAttribute == "ShangFu☆XiaFu☆JianLiFeiLv")
                            {
                                // Here 浮动方式 is read for two purposes: under "gd" it is expected to
                                // be "gdzj" or "gddj", and under "fd" to be "sf" or "xf". For
                                // example, 报价方式 "gd" with 浮动方式 "gddj" reads Text3 as a price in
                                // 元/平方米.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {
                                    if (strBjType == "gd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");
                                        if (strBjType == "gdzj")
                                        {
                                            strKeyName = "监理费报价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Text2");
                                            strKeyExt = "元";
                                        }
                                        else if (strBjType == "gddj")
                                        {
                                            strKeyName = "监理费单价报价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Text3");
                                            strKeyExt = "元/平方米";
                                        }
                                    }
                                    if (strBjType == "fl")
                                    {
                                        strKeyName = "监理费率报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "JianLiFeiLv");
                                        strKeyExt = "%";
                                    }
                                    if (strBjType == "fd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");
                                        if (strBjType == "sf")
                                        {
                                            strKeyName = "监理费浮动幅度值报价（上浮）";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "ShangFu");
                                            strKeyExt = "%";
                                        }
                                        else if (strBjType == "xf")
                                        {
                                            strKeyName = "监理费浮动幅度值报价（下浮）";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "XiaFu");
                                            strKeyExt = "%";
                                        }
                                    }
                                }
                            }
                            else if (strAttribute == "Text2☆Text3☆JianLiFeiLv")
                            {
                                // Same scheme as the previous branch, but with the 监理-prefixed
                                // settings and shorter values. Under "gd", 监理浮动方式 "zj" reads Text2
                                // and "dj" reads Text11 rather than Text3.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {
                                    if (strBjType == "gd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("监理浮动方式");
                                        if (strBjType == "zj")
                                        {
                                            strKeyName = "监理费报价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Text2");
                                            strKeyExt = "元";
                                        }
                                        else if (strBjType == "dj")
                                        {
                                            strKeyName = "监理费单价报价";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Text11");
                                            strKeyExt = "元/平方米";
                                        }
                                    }
                                    if (strBjType == "fl")
                                    {
                                        strKeyName = "监理费率报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "JianLiFeiLv");
                                        strKeyExt = "%";
                                    }
                                    if (strBjType == "fd")
                                    {
                                        strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("监理浮动方式");
                                        if (strBjType == "sf")
                                        {
                                            strKeyName = "监理费浮动幅度值报价（上浮）";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "ShangFu");
                                            strKeyExt = "%";
                                        }
                                        else if (strBjType == "xf")
                                        {
                                            strKeyName = "监理费浮动幅度值报价（下浮）";
                                            strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "XiaFu");
                                            strKeyExt = "%";
                                        }
                                    }
                                }
                            }
                            else if (strAttribute == "EP_投标总价☆XiaFu☆JianLiFeiLv")
                            {
                                // This variant needs only the single setting 监理报价方式, whose four
                                // values each name the field directly. The fixed unit price comes
                                // from EP_投标总价1, not EP_投标总价.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {
                                    if (strBjType == "gdzj")
                                    {
                                        strKeyName = "监理费报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                        strKeyExt = "元";
                                    }
                                    else if (strBjType == "gddj")
                                    {
                                        strKeyName = "监理费单价报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价1");
                                        strKeyExt = "元/平方米";
                                    }
                                    else if (strBjType == "xf")
                                    {
                                        strKeyName = "监理费浮动幅度值报价（下浮）";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "XiaFu");
                                        strKeyExt = "%";
                                    }
                                    else if (strBjType == "fl")
                                    {
                                        strKeyName = "监理费率报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "JianLiFeiLv");
                                        strKeyExt = "%";
                                    }
                                }
                            }
                            #endregion
                            #region 检测服务
                            else if (strAttribute == "XiaFu☆EP_投标总价")
                            {
                                // Three 检测报价方式 values are recognised: "gcqdbj" reads the list
                                // price EP_投标总价, "gdzj" the fixed total EP_投标总价1, and "xf" the
                                // downward float XiaFu. Any other value keeps the generic lookup.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {                                    
                                    if (strBjType == "gcqdbj")
                                    {
                                        strKeyName = "检测费清单报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                        strKeyExt = "元";
                                    }
                                    else if (strBjType == "gdzj")
                                    {
                                        strKeyName = "检测费报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价1");
                                        strKeyExt = "元";
                                    }
                                    else if (strBjType == "xf")
                                    {
                                        strKeyName = "检测费浮动幅度值报价（下浮）";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "XiaFu");
                                        strKeyExt = "%";
                                    }
                                }
                            }
                            else if (strAttribute == "XiaFu☆EP_投标总价☆EP_投标总价1")
                            {
                                // Reads the same three fields as the previous branch, keyed by
                                // different setting values: "dj" maps to EP_投标总价, "zj" to EP_投标总价1
                                // and "sf" to XiaFu.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式");
                                if (!string.IsNullOrEmpty(strBjType))
                                {
                                    if (strBjType == "dj")
                                    {
                                        strKeyName = "工程量清单报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价");
                                        strKeyExt = "元";
                                    }
                                    else if (strBjType == "zj")
                                    {
                                        strKeyName = "固定总价报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "EP_投标总价1");
                                        strKeyExt = "元";
                                    }
                                    else if (strBjType == "sf")
                                    {
                                        strKeyName = "下浮系数报价";
                                        strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "XiaFu");
                                        strKeyExt = "%";
                                    }
                                }
                            }
                            #endregion
                            #region 设计服务
                            //设计服务类型
                            else if (strAttribute == "EP_fl☆EP_dj☆EP_zj☆EP_zj☆EP_sf☆EP_xf")
                            {
                                // Each 住建设计报价方式 value maps to one field. "qtbj" sets an empty
                                // unit, so that row gets Type "1" and skips the numeric check in
                                // btnOK_Click.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("住建设计报价方式");
                                if (strBjType == "flbj")
                                {
                                    strKeyName = "投标费率";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Flbj");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "gdzj")
                                {
                                    strKeyName = "投标报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                    strKeyExt = "元";
                                }
                                else if (strBjType == "gddj")
                                {
                                    strKeyName = "投标报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Gddj");
                                    strKeyExt = "元每平方米";
                                }
                                else if (strBjType == "sfxs")
                                {
                                    strKeyName = "上浮系数报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_ShangFu");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "xfxs")
                                {
                                    strKeyName = "下浮系数报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_XiaFu");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "qtbj")
                                {
                                    strKeyName = "其他报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Qtbj");
                                    strKeyExt = "";
                                }
                            }
                            #endregion
                            #region 水运监理
                            else if (strAttribute == "Ept_Tbzj☆Ept_Fl")
                            {
                                // Only "flbj" and "gdbj" are recognised. The rate here comes from
                                // Ept_Fl, not EP_费率.
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("水运监理报价方式");
                                if (strBjType == "flbj")
                                {
                                    strKeyName = "投标费率";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Fl");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "gdbj")
                                {
                                    strKeyName = "投标报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                    strKeyExt = "元";
                                }
                            }
                            #endregion
                            #region 勘察服务
                            //勘察服务类型
                            else if (strAttribute == "EP_dj☆EP_zj☆EP_zj☆EP_sf☆EP_xf")
                            {
                                // Same mapping as the design-service branch without the rate
                                // option. "qtbj" again leaves the unit empty and yields Type "1".
                                string strBjType = base.TBContext.ProjectFileInfo.GetProjectInforEx("住建勘察报价方式");
                                if (strBjType == "gdzj")
                                {
                                    strKeyName = "投标报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                    strKeyExt = "元";
                                }
                                else if (strBjType == "gddj")
                                {
                                    strKeyName = "投标报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Gddj");
                                    strKeyExt = "元每平方米";
                                }
                                else if (strBjType == "xfxs")
                                {
                                    strKeyName = "下浮系数报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_XiaFu");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "sfxs")
                                {
                                    strKeyName = "上浮系数报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_ShangFu");
                                    strKeyExt = "%";
                                }
                                else if (strBjType == "qtbj")
                                {
                                    strKeyName = "其他报价";
                                    strValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Qtbj");
                                    strKeyExt = "";
                                }
                            }
                            #endregion
                            #endregion
                        }
                    }
                }
                #endregion
                #region 工程量清单解析
                else
                {
                    // The bill is unpacked and parsed only once, on the first row that has an
                    // AtrrPath. Every later row runs its XPath against the same doc.
                    if (doc == null)
                    {
                        string strFileName = "";
                        byte[] btXMLData =
                            base.TBContext.ProjectFileInfo.GetFileByFileType("330", out strFileName, 0);
                        // A project without a type "330" bill sets DialogResult to OK and stops
                        // the load before any row is displayed. Rows processed so far remain in
                        // KBYLB.
                        if (btXMLData == null)
                        {
                            base.DialogResult = DialogResult.OK; //无清单不需要校验投标价格
                            return;
                        }
                        // The bill is written to the template tmp folder under its own file name.
                        // This same path is overwritten with the unpacked content when the data is
                        // an archive, so doc always loads from it.
                        string tmppath = base.TBContext.GetTemplatePath() + "\\tmp";
                        if (File.Exists(Path.Combine(tmppath, strFileName)))
                        {
                            File.Delete(Path.Combine(tmppath, strFileName));
                        }
                        File.WriteAllBytes(Path.Combine(tmppath, strFileName), btXMLData);

                        FileStream fs = File.OpenRead(Path.Combine(tmppath, strFileName));
                        byte[] bt = new byte[2];
                        fs.Read(bt, 0, 2);
                        fs.Close();
                        // Only the first two bytes decide the format. If they are 80 then 75, the
                        // data is unzipped with an empty password and the first extracted file is
                        // copied back over the temp path; any other start is loaded as XML
                        // directly. The extraction folder is deleted first, so leftovers from an
                        // earlier run cannot become fileList[0].
                        if (bt[0] == 80 && bt[1] == 75)
                        {
                           string strZipDirectory = base.TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
                            if (Directory.Exists(strZipDirectory))
                            {
                                Directory.Delete(strZipDirectory, true);
                            }
                            base.TBContext.ZipFile.UnZipFile(Path.Combine(tmppath, strFileName), strZipDirectory,
                                "");

                            DirectoryInfo dirinfo = new DirectoryInfo(strZipDirectory);
                            FileInfo[] fileList = dirinfo.GetFiles();
                            File.Copy(strZipDirectory + "\\" + fileList[0].Name,
                                Path.Combine(tmppath, strFileName), true);
                        }
                        doc = new XmlDocument();

                        doc.Load(Path.Combine(tmppath, strFileName));
                    }
                    // A path that matches nothing makes objNode null, and a missing node or
                    // attribute gives an empty value.
                    XmlNode objNode = doc.SelectSingleNode(strAtrrPath);
                    // For example, AtrrPath "/a/b" with Attribute "x" reads the x attribute of
                    // node b. With Attribute empty it reads b's whole InnerText instead.
                    if (string.IsNullOrEmpty(strAttribute))
                        strValue = objNode == null ? "" : objNode.InnerText;
                    else
                    {
                        strValue = objNode == null || objNode.Attributes[strAttribute] == null
                            ? ""
                            : objNode.Attributes[strAttribute].Value;
                    }
                }
                #endregion
                DataRow dRow = KBYLB.NewRow();
                // Rows of type Lhtbj1 to Lhtbj5 take their label from the letter fields Ept_Lht1
                // to Ept_Lht5, but only under JGXTLGCBZSGZBWJBCWJ2021. In that case an empty value
                // becomes one space, and a row whose label field is empty is dropped. Under any
                // other code these rows keep their template label.
                if (strKeyType == "Lhtbj1" || strKeyType == "Lhtbj2" || strKeyType == "Lhtbj3" || strKeyType == "Lhtbj4" || strKeyType == "Lhtbj5")
                {
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXTLGCBZSGZBWJBCWJ2021")
                    {
                        if (strKeyType == "Lhtbj1")
                        {
                            strKeyName = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Lht1");
                        }
                        else if (strKeyType == "Lhtbj2")
                        {
                            strKeyName = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Lht2");
                        }
                        else if (strKeyType == "Lhtbj3")
                        {
                            strKeyName = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Lht3");
                        }
                        else if (strKeyType == "Lhtbj4")
                        {
                            strKeyName = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Lht4");
                        }
                        else if (strKeyType == "Lhtbj5")
                        {
                            strKeyName = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Lht5");
                        }
                        if (strValue == "")
                        {
                            strValue = " ";
                        }
                        if (strKeyName == "")
                        {
                            continue;
                        }
                    }
                }
                // The label written is strKeyName as possibly overridden above. Attribute keeps
                // the template's value, which the grid setup and btnOK_Click use to decide where a
                // missing value must be entered.
                dRow["key"] = strKeyName;
                dRow["Attribute"] = strAttribute;

                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019")
                {
                    //投标函中的服务要求不能赋值，因此在此赋值
                    if (strKeyType == "Fwyq")
                    {
                        strValue = "满足国家及地方现行相关检测技术规范要求的检测服务";
                    }    
                }

                // For these Xmjl rows the value is rebuilt from the project database, with each
                // selected name followed by ";". Two selected names A and B give "A;B;". No
                // selection gives an empty value, which btnOK_Click reports as unfilled.
                if (strKeyType == "Xmjl")
                {
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")//从现场监理业务类型表获取
                    {
                        strValue = "";
                        DataView dvvalue = base.TBContext.ProjectFileInfo.ExecuteDataView("Select Name From QyZJLGCSList Where myType=0 and IsNode=0 and IsChoose=true");
                        for (int i = 0; i < dvvalue.Count; i++)
                        {
                            strValue = strValue + dvvalue[i]["Name"].ToString() + ";";
                        }
                    }
                }
                // A separate Xmjl rule whose code list does not overlap the one above, so at most
                // one of the two rewrites the value. Here the names come from QyPMList.PMName.
                if (strKeyType == "Xmjl")
                {
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020JD")//从项目人员表中获取项目负责人
                    {
                        strValue = "";
                        DataView dvvalue = base.TBContext.ProjectFileInfo.ExecuteDataView("Select PMName From QyPMList Where IsNode=0 and IsChoose=true");
                        for (int i = 0; i < dvvalue.Count; i++)
                        {
                            strValue = strValue + dvvalue[i]["PMName"].ToString() + ";";
                        }
                    }
                }

                dRow["value"] = strValue;
                dRow["keyExt"] = strKeyExt;
                // Type marks which rows get a numeric check. A unit such as 元 or % gives "0", and
                // btnOK_Click runs those rows through NumVer. An empty unit gives "1", and only
                // the blank check applies.
                dRow["Type"] = !string.IsNullOrEmpty(strKeyExt) ? "0" : "1";
                if (dRow.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    // The row's KeyType is stored in AttributeBeiZhu when KBYLB has that column,
                    // which the TBYiLanBiao query above always provides.
                    dRow["AttributeBeiZhu"] = strKeyType;   //目前主要用于解析文件的归类
                }
                KBYLB.Rows.Add(dRow);
            }
            // An empty summary needs no confirmation, so the form returns OK without being made
            // visible.
            if (KBYLB.Rows.Count == 0)
            {
                base.DialogResult = DialogResult.OK;
                return;
            }
            Visible = true;
            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);
            // Places the form at a fixed offset from the centre of the working area. For example,
            // a 1920×1040 area puts its top-left corner at (785, 370). The area's own X and Y
            // origin is not added.
            Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);

            dataGridView1.AutoGenerateColumns = false;
            // Columns are not generated from KBYLB; the grid's predefined columns are used.
            // Throughout this class, grid column 0 holds the label and column 1 the value.
            dataGridView1.DataSource = KBYLB;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView rowview = dataGridView1.Rows[i].DataBoundItem as DataRowView;

                // Rows not tied to the letter, meaning their Attribute starts with neither EP_ nor
                // sys_TBDW, get a fresh, editable, highlighted text cell when their value is
                // empty, so it can be typed here. Every empty saved row qualifies, because its
                // Attribute is blank.
                if (!rowview["Attribute"].ToString().StartsWith("EP_") && !rowview["Attribute"].ToString().StartsWith("sys_TBDW") &&
                    string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                {
                    dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                    dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                    dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166); //浅黄色
                }
            }
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string strErrorText = "";
            // Every grid row is checked, and all problems are collected into one message instead
            // of stopping at the first.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView rowview = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                // The blank check trims the cell text first, so a value consisting only of spaces
                // counts as empty.
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // An empty row whose label contains 备注 is accepted by storing one space in
                    // both the cell and the bound row. For JGXJTTSBCG2017 and JGXJTTCLCG2017 it is
                    // reported like any other empty row.
                    if (dataGridView1[0, i].Value.ToString().Contains("备注")
                        && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode!= "JGXJTTSBCG2017"
                        && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode!= "JGXJTTCLCG2017")
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView) dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    string strAttribute = rowview["Attribute"].ToString();
                    if (!string.IsNullOrEmpty(strAttribute))
                    {
                        // Rows whose Attribute starts with EP_, sys_TBDW or Ept_Lhtbj are filled
                        // from the bid letter, so the message sends the user back there. Every
                        // other row, including one with no Attribute, is to be filled by
                        // double-clicking in this grid.
                        if (strAttribute.StartsWith("EP_")
                            || strAttribute.StartsWith("sys_TBDW")
                            || strAttribute.StartsWith("Ept_Lhtbj") )//与投标函相关联的条款
                        {
                            strErrorText += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                        }
                        else
                        {
                            strErrorText += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请在此窗口双击进行填写！\r\n";
                        }
                    }
                    else
                    {
                        strErrorText += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请在此窗口双击进行填写！\r\n";
                    }
                }
                // The numeric check for Type "0" rows runs even when the row was already reported
                // as empty. NumVer receives the cell text by ref, so any value it rewrites goes
                // back into the cell, and the text it returns is appended to the errors.
                if (rowview["Type"].ToString() == "0")
                {
                    string cellVal = dataGridView1[1, i].Value.ToString();
                    strErrorText += NumVer(ref cellVal, dataGridView1[0, i].Value.ToString());
                    dataGridView1[1, i].Value = cellVal;
                }
            }

            // Any collected error ends the click here, with the form still open for correction.
            if (!string.IsNullOrEmpty(strErrorText))
            {
                MsgBox.ShowInformation(strErrorText);
                return;
            }

            // The price checks run only after the grid passes. CompareTBZJ runs only for
            // JGXJTTSYKCSJ2020, whose summary may hold the added 勘察部分报价 and 设计部分报价 rows.
            if (!CompareTBBJ())
            {
                return;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYKCSJ2020"
                && !CompareTBZJ())
            {
                return;
            }

            //用于开标选择项目经理（梧州）
            if (base.TBContext.Area == "FenreVikWuZhou")
            {
                // In area FenreVikWuZhou every template opens a selection dialog: GXZJTJL2017GG
                // gets frmChooseXMZJ and all other codes get frmChooseXMJL. Cancelling returns
                // without setting DialogResult.
                switch (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                {
                    case "GXZJTJL2017GG":
                        {
                            frmChooseXMZJ objXMZJ = new frmChooseXMZJ();
                            objXMZJ.TopMost = true;
                            objXMZJ.TBContext = TBContext;
                            if (objXMZJ.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            break;
                        }

                    default:
                        {
                            frmChooseXMJL objFRM = new frmChooseXMJL();
                            objFRM.TopMost = true;
                            objFRM.TBContext = TBContext;
                            if (objFRM.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            break;
                        }
                }
            }
            //用于开标选择项目经理（桂林）
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019QZ")
            {
                // The selection checks from here on are independent ifs, so one project can meet
                // several dialogs in a row. For example, a FenreVikWuZhou project on JGXZJTJL2020
                // sees frmChooseXMJL and then frmChooseXMZJ.
                frmChooseXMJL objFRM = new frmChooseXMJL();
                objFRM.TopMost = true;
                objFRM.TBContext = TBContext;
                if (objFRM.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Each dialog receives this form's TBContext and is shown TopMost. Only an OK result
            // lets the click continue.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GG"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH-1"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXHZGC2019"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")//用于开标选择项目经理
            {
                frmChooseXMJL objFRM = new frmChooseXMJL();
                objFRM.TopMost = true;
                objFRM.TBContext = TBContext;
                if (objFRM.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            //用于开标选择项目经理
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTZCB2020")
            {
                frmChooseZCBXMJL objFRM = new frmChooseZCBXMJL();
                objFRM.TopMost = true;
                objFRM.TBContext = TBContext;
                if (objFRM.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTQGCFW2020")
            {
                frmChooseQGCXMJL objFRM = new frmChooseQGCXMJL();
                objFRM.TopMost = true;
                objFRM.TBContext = TBContext;
                if (objFRM.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
            {
                frmChooseXMZJ objXMZJ = new frmChooseXMZJ();
                objXMZJ.TopMost = true;
                objXMZJ.TBContext = TBContext;
                if (objXMZJ.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Reaching this line means every check and dialog passed. The earlier returns in this
            // handler do not set DialogResult themselves.
            DialogResult = DialogResult.OK;
        }

        #region 报价校验
        /// <summary>
        /// 开标一览表中的报价需与清单中的报价一致
        /// </summary>
        /// <returns></returns>
        public override bool CompareTBBJ()
        {
            // Section types "2" and "3" skip the comparison and are treated as matching.
            if (base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2"
                || base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3")
            {
                //非标准地区或设计勘察特殊处理
                return true;
            }

            // The listed price is found by row key, trying 投标总价 first. If it is absent, the
            // fallbacks below run in order and a later match replaces an earlier one. For example,
            // under GXLZSG2020 the key used is 投标报价（签约合同价） even when a 投标报价 row exists.
            DataRow[] dRows = KBYLB.Select("key='投标总价'");
            object objSelJinE = 0;
            string strkeyext = "";
            if (dRows.Length == 0)
            {
                dRows = KBYLB.Select("key='投标报价'");
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017")
                {
                    dRows = KBYLB.Select("key='投标报价（签约合同价）'");
                }
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2014GG"//水利水电
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG2018GG"//交通
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG2018"//交通新版
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019" //非简化属性
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NBSZJGC2019"
                    )
                {
                    dRows = KBYLB.Select("key='投标总报价'");
                }
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSG2020" ) //非简化属性
                {
                    dRows = KBYLB.Select("key='投标报价（签约合同价）'");
                }
            }
            // With no matching row, objSelJinE stays 0 and strkeyext stays empty. Since "0" parses
            // as a number, the check below then compares 0 with the bill total.
            if (dRows.Length != 0)
            {
                objSelJinE = dRows[0]["value"];
                strkeyext = dRows[0]["keyext"].ToString();
            }
            
            object objSumJE = 0;
            string strFileName = "";
            // && binds tighter than ||. So JGXJTTGLSG201801 always takes this branch, while
            // JGXSLSG2019 takes it only when the ismultqd setting reads "true" in any letter case.
            // Every other code reads the type "330" bill.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG201801"
                || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019" 
                && base.TBContext.ProjectFileInfo.GetProjectInforEx("ismultqd").ToLower() == "true")
            {
                byte[] btXMLData = base.TBContext.ProjectFileInfo.GetFileByFileType("2000",out strFileName, 0);
                if (btXMLData == null)
                {
                    // Without the type "2000" summary file, the prices count as matching and the
                    // form's DialogResult is also set to OK.
                    base.DialogResult = DialogResult.OK; //无清单不需要校验投标价格
                    return true;
                }
                // This branch writes to TemplateTmpPath, while the other branch and the load
                // method write to GetTemplatePath() plus \tmp.
                string tmppath = base.TBContext.TemplateTmpPath;
                if (File.Exists(Path.Combine(tmppath, strFileName)))
                {
                    File.Delete(Path.Combine(tmppath, strFileName));
                }
                File.WriteAllBytes(Path.Combine(tmppath, strFileName), btXMLData);
            
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(tmppath, strFileName));
                XmlNodeList xnode = doc.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");
                var  zj = "";
                decimal zongzj = 0;
                foreach (var xnd in xnode)
                {
                    // Each HuiZongBiaoMx row adds its Tbzj attribute after thousands separators
                    // and CR-LF are removed; for example, "1,234.50" and "100" sum to 1334.50. A
                    // row without Tbzj, or with a non-numeric value, throws out of this method.
                    zj = ((XmlNode)xnd).Attributes["Tbzj"].Value.Replace(",", "").Replace("\r\n", "").Trim();
                    zongzj = zongzj + Convert.ToDecimal(zj);
                }
                objSumJE = zongzj;
            }
            else
            {
                byte[] btXMLData = base.TBContext.ProjectFileInfo.GetFileByFileType("330",out strFileName, 0);
                if (btXMLData == null)
                {
                    // No type "330" bill means there is nothing to compare against, so the prices
                    // count as matching.
                    return true;
                }
                string tmppath = base.TBContext.GetTemplatePath() + "\\tmp";
                if (File.Exists(Path.Combine(tmppath, strFileName)))
                {
                    File.Delete(Path.Combine(tmppath, strFileName));
                }
                File.WriteAllBytes(Path.Combine(tmppath, strFileName), btXMLData);

                FileStream fs = File.OpenRead(Path.Combine(tmppath, strFileName));
                byte[] bt = new byte[2];
                fs.Read(bt, 0, 2);
                fs.Close();
                // Same archive detection as in the load method. For the codes listed next, the
                // archive is unpacked with a password.
                if (bt[0] == 80 && bt[1] == 75)
                {
                    string strZipDirectory = base.TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
                    if (Directory.Exists(strZipDirectory))
                    {
                        Directory.Delete(strZipDirectory, true);
                    }
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019_GG"
                        //2020验收汇总表也是加密
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY"
                        || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
                    {
                        // Any exception in this block is caught and dropped, whether from parsing
                        // the comment, unzipping or copying. Execution then continues to GetTBZJ
                        // with whatever is at the temp path.
                        try
                        {
                            xZip m_Zip = new xZip(Path.Combine(tmppath, strFileName));
                            string strXMLText = m_Zip.GetComment();
                            m_Zip.ReleaseZip();
                            // The zip comment is wrapped in an Infos root so it parses even when
                            // it holds several top-level elements. The inner XML of each child is
                            // concatenated in order and appended to the XMLText app setting to
                            // form the unzip password.
                            strXMLText = "<Infos>" +
                                         strXMLText
                                         + "</Infos>";
                            XmlDocument xmlDocXMLText = new XmlDocument();
                            xmlDocXMLText.LoadXml(strXMLText);

                            XmlNode xnodeInfos =
                                xmlDocXMLText.SelectSingleNode("/Infos");
                            string strComment = "";

                            foreach (XmlNode xnode in xnodeInfos.ChildNodes)
                            {
                                strComment += xnode.InnerXml;
                            }

                            string strRapPassword =
                                ConfigurationManager.AppSettings["XMLText"] + strComment;
                            base.TBContext.ZipFile.UnZipFile(Path.Combine(tmppath, strFileName), strZipDirectory,
                                strRapPassword);

                            DirectoryInfo dirinfo = new DirectoryInfo(strZipDirectory);
                            FileInfo[] fileList = dirinfo.GetFiles();
                            File.Copy(strZipDirectory + "\\" + fileList[0].Name,
                                Path.Combine(tmppath, strFileName), true);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        base.TBContext.ZipFile.UnZipFile(Path.Combine(tmppath, strFileName), strZipDirectory,
                            "");

                        DirectoryInfo dirinfo = new DirectoryInfo(strZipDirectory);
                        FileInfo[] fileList = dirinfo.GetFiles();
                        File.Copy(strZipDirectory + "\\" + fileList[0].Name,
                            Path.Combine(tmppath, strFileName), true);
                    }
                }
                // GetTBZJ receives the path of the prepared bill and returns the total that the
                // listed price is compared with.
                objSumJE = base.TBContext.BiaoShuManage.GetTBZJ(Path.Combine(tmppath, strFileName));

            }
           
            double dblselJE = 0;
            // A listed value that does not parse as a number, such as "r", a blank, or text with a
            // unit, skips the comparison and returns true.
            if (!double.TryParse(objSelJinE.ToString(), out dblselJE))
            {
                return true;
            }

            double dblsumJE = 0;
            // If the bill total cannot be parsed, it stays 0.
            double.TryParse(objSumJE.ToString(), out dblsumJE);
            // For JGXSLSG2019 the price on the bid letter is also read from Ept_Tbzj, and all
            // three prices must be exactly equal.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
            {
                double dbltbhje = 0;
                DataView dvTBOnline = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                if (dvTBOnline.Count == 0)
                {
                    dvTBOnline =
                        base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                }
                // A DisplayType of "25" on the first form entry, or no entry at all, sends the
                // lookup to TBFiles, where any name containing 投标函 matches.
                if (dvTBOnline.Count == 0 || dvTBOnline[0][2].ToString() == "25")
                {
                    //投标函是第一个预览的文件
                    dvTBOnline =
                        base.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");
                }
                if (dvTBOnline.Count == 0)
                {
                    return true;
                }
                string strFileURL = base.TBContext.ProjectFileInfo.GetFile(dvTBOnline[0][0].ToString(), dvTBOnline[0][1].ToString(), true);
                if (!string.IsNullOrEmpty(strFileURL)) //按照地区不同，目前默认态对应的投标函样式
                {
                    base.TBContext.CopyTempCtyle();

                    // Loads the letter into webBrowser1 with the same blocking, DoEvents-pumping
                    // wait used by the load method.
                    WebBrowser webBrowser = new WebBrowser();
                    webBrowser1.Url = new Uri(strFileURL);
                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                    {
                        Thread.Sleep(100);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                if (webBrowser1.Document != null)
                {
                    string strKeyValue = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                    try
                    {
                        dbltbhje = Convert.ToDouble(strKeyValue);
                    }
                    catch
                    {
                        MsgBox.ShowWarning("投标函中报价格式有误！");
                        return false;
                    }
                }
                // The comparison uses exact double equality. "1000.5" and "1000.50" pass because
                // both parse to the same value, but any other difference fails. If webBrowser1 has
                // no document, dbltbhje stays 0, so the check passes only when both the listed
                // price and the bill total are also 0.
                if (Math.Abs(dblselJE - dblsumJE) == 0 && Math.Abs(dbltbhje - dblsumJE) == 0)
                {
                    return true;
                }
                string tsStr = "";
                // Inside this branch the code is always JGXSLSG2019, so the summary-table line is
                // not added and the bid-letter line is.
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXSLSG2019")
                {
                    tsStr += "投标一览表中报价为：" + dblselJE.ToString() + " " + strkeyext + "\r\n";
                }

                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "LZYLFB2019")
                {
                    tsStr += "投标函报价为：" + dbltbhje.ToString() + " " + strkeyext + "\r\n";
                }
                else
                {
                    tsStr += "标书信息确认框中报价为：" + dbltbhje.ToString() + " " + strkeyext + "\r\n";
                }
                tsStr += "清单中报价为：" + dblsumJE.ToString() + " " + strkeyext;
                // Pads the heading so it sits roughly centred over the body. A 60-character body
                // gives tsStrlen 30, so (30 - 9) / 2 = 10 spaces precede the heading and (30 - 1 -
                // 8) / 2 = 10 precede the footer. Integer division truncates.
                int tsStrlen = tsStr.Length / 2;
                tsStr = fillempty((tsStrlen - 9) / 2) + "报价不一致！！！\r\n\r\n" + tsStr;
                tsStr += "\r\n\r\n" + fillempty((tsStrlen -1- 8) / 2) + "请修改后重新生成！";
                MsgBox.ShowWarning(tsStr);
                return false;
            }
            else
            {
                // Other codes compare only the listed price with the bill total. The first message
                // line names where the listed price was entered, which depends on the template
                // code.
                if (Math.Abs(dblselJE - dblsumJE) == 0)
                {
                    return true;
                }
                string str = "";
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG2018GG"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG2018"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2014GG")
                {
                    str += "投标一览表中报价为：" + dblselJE.ToString() + " " + strkeyext + "\r\n";
                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019")
                {
                    str += "标书信息确认框中报价为：" + dblselJE.ToString() + " " + strkeyext + "\r\n";
                }
                else
                {
                    str += "投标函报价为：" + dblselJE.ToString() + " " + strkeyext + "\r\n";
                }
                str += "清单中报价为：" + dblsumJE.ToString() + " " + strkeyext;
                // Same centring rule as above. A short body makes the count negative, which
                // fillempty turns into no padding.
                int strlen = str.Length / 2;
                str = fillempty((strlen-9)/2) + "报价不一致！！！\r\n\r\n" + str;
                str += "\r\n\r\n" + fillempty((strlen - 1 - 8) / 2) + "请修改后重新生成！";
                
                MsgBox.ShowWarning(str);
                return false;
            }
            
        }
        /// <summary>
        /// Returns len spaces built by repeated concatenation; for example, fillempty(3) is three
        /// spaces. A zero or negative len never enters the loop and gives an empty string.
        /// </summary>
        protected string fillempty(int len)
        {
            string s = "";
            for (int i = 0; i < len; i++)
            {
                s =s+" " ;
            }
            return s;
        }
        /// <summary>
        /// 勘察部分报价与设计部分报价之和需与投标报价一致
        /// </summary>
        /// <returns></returns>
        public bool CompareTBZJ()
        {
            // A missing row (index 0 of an empty Select result) or a non-decimal value throws, is
            // caught, and leads to the final return true. The sum check therefore applies only
            // when all three values are present and numeric.
            try
            {
                decimal zj = Convert.ToDecimal(base.KBYLB.Select("key='投标报价'")[0]["value"].ToString());
                decimal kcbj = Convert.ToDecimal(base.KBYLB.Select("key='勘察部分报价'")[0]["value"].ToString());
                decimal sjbj = Convert.ToDecimal(base.KBYLB.Select("key='设计部分报价'")[0]["value"].ToString());
                // A mismatch is not rejected outright: the user's Yes lets generation continue.
                // For example, 投标报价 100000 against 60000 plus 30000 (90000) asks the question.
                if (zj != kcbj + sjbj)
                {
                    return
                        MsgBox.ShowQuestionYesNo(
                            "勘察部分报价和设计部分报价的总和不等于投标报价，请确认是否生成投标文件！");
                }
            }
            catch
            {

            }
            return true;
           
        }


        #endregion


    }
}
