/*
 * The form reacts to its embedded browser finishing a page load. It records every element's value
 * in the `values` dictionary, writes project data into elements whose ids start with `sys_`, and
 * then calls the page's `InitPage` script. The project's `UseZBTempCode` picks one of three
 * branches. The first two also rebuild a table in the page from `PBZB.xml` through the `DelRow`
 * and `InsertRow` page scripts, with `OpenNodeName` choosing the XML section. The third branch
 * covers the panel with an opaque layer while it works and calls `clearOperBtn`. `OnPrepareClose`
 * compares the page with the `values` snapshot and writes the body out as an HTML file only when
 * something changed, so it does nothing until a load has set `isLoadComplete`.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using AlvorioWinLib.Common;
using System.Collections.Generic;
using System.Collections;
using TorveRex.Bizlogic.Common;
using System.Data;
using TorveRex.Bizlogic;
using System.Text.RegularExpressions;
using CefSharp.WinForms;
using TorveRex.Bizlogic.Scale;
using TorveRex.Bizlogic.JJ;
using TorveRex.Bizlogic.Scale.Interface;
using Alvorio.Data;
using CefSharp;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TorveRex.Bizlogic.JWFB;

namespace TorveRex.UI.DORRIRIA
{
    /// <summary>
    /// 济宁专用混合Form
    /// </summary>
    [TBUI("22", true)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJWFBSYB")
            {
                #region 站台加外服务标
                //判断是否加载完成
                if (e.Url.ToString() != this.webBrowser1.Url.ToString())
                {
                    // Completion events whose URL differs from the browser's current URL, such as
                    // those raised for frames inside the page, are ignored, so the work below runs
                    // once for the top document.
                    return;
                }
                if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                    // The handler also waits until the whole document is Complete, because the DOM
                    // calls below need every element to exist.
                    return;
                }
                // `isLoaded` reflects the body attribute that this handler sets after inserting
                // rows. While the attribute is "true", the table is not cleared and rebuilt, so
                // rows already in the page are kept.
                bool isLoaded = false;
                if (webBrowser1.Document.Body.GetAttribute("isLoaded") == "true")
                {
                    isLoaded = true;
                }
                else
                {
                    isLoaded = false;
                }
                // The snapshot is taken before any `sys_` field or table row is written. A value
                // that the code below changes will differ from the snapshot when `OnPrepareClose`
                // compares them. If an element id appears twice, only its first value is kept.
                values = new Dictionary<string, string>();
                ArrayList items = ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document);
                foreach (string item in items)
                {
                    string value = ComFunction.GetHtmlValue(this.webBrowser1.Document, item);
                    if (!values.ContainsKey(item))
                    {
                        values.Add(item, value);
                    }
                }
                // This in-memory table holds the rows read from the XML. Only `MC`, `BeiZhu` and
                // `DW` are later passed to `InsertRow`, in that order.
                System.Data.DataTable dt = new DataTable("List");
                dt.Columns.Add(new DataColumn("ID"));
                dt.Columns.Add(new DataColumn("MC"));
                dt.Columns.Add(new DataColumn("Type"));
                dt.Columns.Add(new DataColumn("DW"));
                dt.Columns.Add(new DataColumn("BeiZhu"));
                // `PBZB.xml` is read from the template path's `tmp` folder in full and parsed from
                // memory.
                string pbzbFp = this.TBContext.GetTemplatePath() + "\\tmp\\" + "PBZB.xml";
                byte[] content = File.ReadAllBytes(pbzbFp);
                MemoryStream ms = new MemoryStream(content);
                XmlDocument doc = new XmlDocument();
                doc.Load(ms);
                XmlNode node = null;
                // Only the two names tested here fill the table. Any other `OpenNodeName` leaves
                // `node` null and goes straight to the field assignments.
                if (this.OpenNodeName == "初步评审评标索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/JingJiBiao/QdCS/CBPS");
                    if (node != null)
                    {
                        // The counter is 1-based, so the first child gets ID "1". Every child node
                        // must carry `MC`, `Type`, `DW` and `BeiZhu`, because a missing attribute
                        // makes the indexer return null and `.Value` then throws.
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = ID.ToString();
                            dr["MC"] = childNode.Attributes["MC"].Value;
                            dr["Type"] = childNode.Attributes["Type"].Value;
                            dr["DW"] = childNode.Attributes["DW"].Value;
                            dr["BeiZhu"] = childNode.Attributes["BeiZhu"].Value;
                            dt.Rows.Add(dr);
                        }
                        if (!isLoaded)
                        {
                            // `DelRow` empties the page's table before the rows are re-added.
                            // `DefaultView` has no sort, so rows arrive in the same order as the
                            // XML children.
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[3] { Convertstr(drView["MC"]), Convertstr(drView["BeiZhu"]), Convertstr(drView["DW"]) });
                            }
                            // Marking the body here stops a later completion of the same document
                            // from clearing the rows again.
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                else if (this.OpenNodeName == "详细评审评标索引表")
                {
                    // Same steps as the branch above, but the rows come from the `XXPS` section.
                    node = doc.SelectSingleNode("/XiangMuInfo/JingJiBiao/QdCS/XXPS");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = ID.ToString();
                            dr["MC"] = childNode.Attributes["MC"].Value;
                            dr["Type"] = childNode.Attributes["Type"].Value;
                            dr["DW"] = childNode.Attributes["DW"].Value;
                            dr["BeiZhu"] = childNode.Attributes["BeiZhu"].Value;
                            dt.Rows.Add(dr);
                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[3] { Convertstr(drView["MC"]), Convertstr(drView["BeiZhu"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }

                // The fixed project fields are written first. The last argument differs per field
                // and is passed through to `SetHtmlValueMult` unchanged.
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", this.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", this.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", this.TBContext.ProjectFileInfo.CurrentProject.GCMC, true);
                // `TBDW` is looked up from the certificate proxy only when it is empty or "none".
                // An empty result is stored as "none", so the lookup is retried on the next load.
                // Any exception is swallowed, which leaves `TBDW` unchanged and lets the page
                // still initialise.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
                {
                    try
                    {
                        CaCerInfo caInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                        TBContext.TBDW = caInfo.CertUnitName;
                        if (string.IsNullOrEmpty(TBContext.TBDW))
                        {
                            TBContext.TBDW = "none";
                        }
                    }
                    catch
                    {

                    }
                }
                // "none" means no unit name was found. In that case `sys_TBDW` is left as the page
                // has it.
                if (TBContext.TBDW != "none")
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
                }
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

                // The extended project entries are written after the fixed fields, so they win on
                // a name clash. For example, a `KeyName` of "ProjectName" overwrites the
                // `sys_ProjectName` value set above.
                System.Data.DataView otherDataForm = this.TBContext.ProjectFileInfo.GetProjectInforEx();
                foreach (DataRowView drView in otherDataForm)
                {
                    ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_" + drView["KeyName"].ToString(), drView["KeyValue"].ToString(), false);
                }
                // `InitPage` runs only after every value is in place. Setting `isLoadComplete`
                // afterwards is what allows `OnPrepareClose` to save.
                this.webBrowser1.Document.InvokeScript("InitPage");
                isLoadComplete = true;

                // Returning here keeps the general branch at the end of the method from running as
                // well.
                return;
                #endregion
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDBXWJFB" || 
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="ZGTJBDCGWJFB"   ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="ZGTJBDZGYSWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZGYSWJFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB" ||
                 TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB-JSBAB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB-JSBAB")
            {

                #region 济宁文件发布资格后评定表
                //判断是否加载完成
                if (e.Url.ToString() != this.webBrowser1.Url.ToString())
                {
                    // Same load gate as the first branch: foreign URLs and incomplete documents
                    // are skipped.
                    return;
                }
                if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                    return;
                }
                bool isLoaded = false;
                // Same body flag as above: rows are rebuilt only while the body is not yet marked.
                if (webBrowser1.Document.Body.GetAttribute("isLoaded") == "true")
                {
                    isLoaded = true;
                }
                else
                {
                    isLoaded = false;
                }
                // This snapshot is also taken before anything is written, so later writes show up
                // as differences at close.
                values = new Dictionary<string, string>();
                ArrayList items = ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document);
                foreach (string item in items)
                {
                    string value = ComFunction.GetHtmlValue(this.webBrowser1.Document, item);
                    if (!values.ContainsKey(item))
                    {
                        values.Add(item, value);
                    }
                }
                // This branch's table has a different shape: `ID`, content, factor and a `DW`
                // column that is always left empty.
                System.Data.DataTable dt = new DataTable("List");
                dt.Columns.Add(new DataColumn("ID"));
                dt.Columns.Add(new DataColumn("PSContent"));
                dt.Columns.Add(new DataColumn("PSYinSu"));
                dt.Columns.Add(new DataColumn("DW"));

                string pbzbFp = this.TBContext.GetTemplatePath() + "\\tmp\\" + "PBZB.xml";
                byte[] content = File.ReadAllBytes(pbzbFp);
                MemoryStream ms = new MemoryStream(content);
                XmlDocument doc = new XmlDocument();
                doc.Load(ms);
                XmlNode node = null;
                // Five `OpenNodeName` values each map to one child of `/XiangMuInfo/PBIndex`. Any
                // other name fills no rows.
                if (this.OpenNodeName == "商务评审索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/PBIndex/SWIndex");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();


                            // Here the row `ID` comes from the node's own `ID` attribute. The
                            // local counter is incremented but never written into the table.
                            dr["ID"] = childNode.Attributes["ID"].Value;
                            dr["PSContent"] = childNode.Attributes["PSContent"].Value;
                            dr["PSYinSu"] = childNode.Attributes["PSYinSu"].Value;
                            dr["DW"] = "";

                            dt.Rows.Add(dr);


                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                // `InsertRow` receives four arguments with `PSYinSu` before
                                // `PSContent`, which is not the column order of the table.
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[4] { Convertstr(drView["ID"]), Convertstr(drView["PSYinSu"]), Convertstr(drView["PSContent"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                else if (this.OpenNodeName == "技术评审索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/PBIndex/JSIndex");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = childNode.Attributes["ID"].Value;
                            dr["PSContent"] = childNode.Attributes["PSContent"].Value;
                            dr["PSYinSu"] = childNode.Attributes["PSYinSu"].Value;
                            dr["DW"] = "";

                            dt.Rows.Add(dr);


                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                // Same call and argument order as in the commercial index branch.
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[4] { Convertstr(drView["ID"]), Convertstr(drView["PSYinSu"]), Convertstr(drView["PSContent"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                else if (this.OpenNodeName == "服务评审索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/PBIndex/FWIndex");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = childNode.Attributes["ID"].Value;
                            dr["PSContent"] = childNode.Attributes["PSContent"].Value;
                            dr["PSYinSu"] = childNode.Attributes["PSYinSu"].Value;
                            dr["DW"] = "";

                            dt.Rows.Add(dr);


                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                // Same call and argument order as in the commercial index branch.
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[4] { Convertstr(drView["ID"]), Convertstr(drView["PSYinSu"]), Convertstr(drView["PSContent"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                else if (this.OpenNodeName == "初步评审索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/PBIndex/CBIndex");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = childNode.Attributes["ID"].Value;
                            dr["PSContent"] = childNode.Attributes["PSContent"].Value;
                            dr["PSYinSu"] = childNode.Attributes["PSYinSu"].Value;
                            dr["DW"] = "";

                            dt.Rows.Add(dr);


                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                // Same call and argument order as in the commercial index branch.
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[4] { Convertstr(drView["ID"]), Convertstr(drView["PSYinSu"]), Convertstr(drView["PSContent"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                else if (this.OpenNodeName == "资格审查索引表")
                {
                    node = doc.SelectSingleNode("/XiangMuInfo/PBIndex/ZSIndex");
                    if (node != null)
                    {
                        int ID = 0;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            ID++;
                            DataRow dr = dt.NewRow();

                            dr["ID"] = childNode.Attributes["ID"].Value;
                            dr["PSContent"] = childNode.Attributes["PSContent"].Value;
                            dr["PSYinSu"] = childNode.Attributes["PSYinSu"].Value;
                            dr["DW"] = "";

                            dt.Rows.Add(dr);


                        }
                        if (!isLoaded)
                        {
                            this.webBrowser1.Document.InvokeScript("DelRow");
                            foreach (DataRowView drView in dt.DefaultView)
                            {
                                // Same call and argument order as in the commercial index branch.
                                this.webBrowser1.Document.InvokeScript("InsertRow", new object[4] { Convertstr(drView["ID"]), Convertstr(drView["PSYinSu"]), Convertstr(drView["PSContent"]), Convertstr(drView["DW"]) });
                            }
                            webBrowser1.Document.Body.SetAttribute("isLoaded", "true");
                        }
                    }
                }
                // The field assignments match the first branch exactly: fixed fields first, then
                // `TBDW`, then the extended entries, which can overwrite them.
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", this.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", this.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", this.TBContext.ProjectFileInfo.CurrentProject.GCMC, true);
                // The `TBDW` lookup works as in the first branch: it is retried while the value is
                // empty or "none", and failures are ignored.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
                {
                    try
                    {
                        CaCerInfo caInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                        TBContext.TBDW = caInfo.CertUnitName;
                        if (string.IsNullOrEmpty(TBContext.TBDW))
                        {
                            TBContext.TBDW = "none";
                        }
                    }
                    catch
                    {

                    }
                }
                if (TBContext.TBDW != "none")
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
                }
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

                // These extended entries are written last and so take precedence over the fixed
                // `sys_` values.
                System.Data.DataView otherDataForm = this.TBContext.ProjectFileInfo.GetProjectInforEx();
                foreach (DataRowView drView in otherDataForm)
                {
                    ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_" + drView["KeyName"].ToString(), drView["KeyValue"].ToString(), false);
                }
                // `isLoadComplete` is set only after `InitPage`, so closing during a partial load
                // does not save.
                this.webBrowser1.Document.InvokeScript("InitPage");
                isLoadComplete = true;

                return;
                #endregion
            }

            #region 济宁专用
            //判断是否加载完成
            if (e.Url.ToString() != this.webBrowser1.Url.ToString())
            {
                // The default branch uses the same load gate but fills no table from XML.
                return;
            }
            if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }
            // The opaque layer covers `mainPanel` while the fields are written. `HideOpaqueLayer`
            // at the end of this branch removes it.
            this.ShowOpaqueLayer(this.mainPanel, 125, true);//添加遮罩效果
            values = new Dictionary<string, string>();
            // The snapshot again precedes all writes, and the first value wins for duplicate ids.
            ArrayList allItems = ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document);
            foreach (string item in allItems)
            {
                string value = ComFunction.GetHtmlValue(this.webBrowser1.Document, item);
                if (!values.ContainsKey(item))
                {
                    values.Add(item, value);
                }
            }


            #region 公用字段赋值
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", this.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", this.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", this.TBContext.ProjectFileInfo.CurrentProject.GCMC, true);
            // The certificate lookup is the same as in the other branches: empty becomes "none",
            // and exceptions are ignored.
            if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
            {
                try
                {
                    CaCerInfo caInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                    TBContext.TBDW = caInfo.CertUnitName;
                    if (string.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }
                catch
                {

                }
            }
            if (TBContext.TBDW != "none")
            {
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
            }
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

            // The extended entries come after the fixed fields here too, so a matching `KeyName`
            // replaces a fixed value.
            System.Data.DataView otherDataView = this.TBContext.ProjectFileInfo.GetProjectInforEx();
            foreach (DataRowView drView in otherDataView)
            {
                ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_" + drView["KeyName"].ToString(), drView["KeyValue"].ToString(), false);
            }

            this.webBrowser1.Document.InvokeScript("InitPage");
            // Only this branch calls `clearOperBtn`, and it does so after `InitPage`.
            this.webBrowser1.Document.InvokeScript("clearOperBtn");
            isLoadComplete = true;
            this.HideOpaqueLayer();
            #endregion


            #endregion
        }


        /// <summary>
        /// Turns a cell value into a script argument. Null becomes "", and a `DBNull` cell also
        /// gives "" through `ToString`.
        /// </summary>
        public string Convertstr(object val)
        {
            if (val == null)
            {
                return "";
            }
            return val.ToString();
        }

        /// <summary>
        /// Decides whether the page must be written back before the form closes, and does the
        /// writing. It returns true on every path, including after an error, so closing is never
        /// blocked.
        /// </summary>
        public override bool OnPrepareClose()
        {
            try
            {
                // With no document, no body, or a load that never reached `isLoadComplete`, there
                // is nothing reliable to save.
                if (webBrowser1.Document == null || webBrowser1.Document.Body == null || isLoadComplete==false)
                {
                    return true;
                }
                bool isdoc = false;
                // A body marked `changed="true"` forces a save. The mark is cleared so the next
                // check starts fresh.
                if (webBrowser1.Document.Body.GetAttribute("changed") == "true")
                {
                    isdoc = true;
                    webBrowser1.Document.Body.SetAttribute("changed", "");
                }
                if (isdoc == false)
                {
                    // When the project has no stored file for this node and catalog yet, the page
                    // is saved even if nothing was edited.
                    bool exist = this.TBContext.ProjectFileInfo.ContainsFile(this.OpenNodeName, this.FileCatalog, "");
                    if (!exist)
                    {
                        isdoc = true;
                    }
                }
                if (!isdoc)
                {
                    // Current values are re-read the same way as at load time, with the first
                    // value kept for duplicate ids.
                    Dictionary<string, string> values2 = new Dictionary<string, string>();
                    ArrayList items2 = ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document);
                    foreach (string item in items2)
                    {
                        string value = ComFunction.GetHtmlValue(this.webBrowser1.Document, item);
                        if (!values2.ContainsKey(item))
                        {
                            values2.Add(item, value);
                        }
                    }
                    if (values != null)
                    {
                        if (values.Keys.Count > 0)
                        {
                            foreach (string key in values.Keys)
                            {
                                // A snapshot key that is now missing, or whose value differs,
                                // triggers a save. Elements present now but absent from the
                                // snapshot do not.
                                if (!values2.ContainsKey(key) || !values[key].Equals(values2[key]))
                                {
                                    isdoc = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // An empty snapshot also counts as a change. A null snapshot skips
                            // this test, and the page is then not saved by this path.
                            isdoc = true;
                        }
                    }

                }
                if (isdoc == false)
                {
                    return true;
                }
                // The saved file gets a fixed head with a utf-8 meta tag and relative links to
                // `form.css`, the date picker script and `form.js`. These links resolve next to
                // the saved file.
                string TempPath = this.TBContext.GetTemplatePath() + "\\tmp";
                webBrowser1.Document.Encoding = "utf-8";
                StringBuilder sb = new StringBuilder();

                sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
                sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                sb.Append("<head id=\"ctl00_Head1\">\r\n");
                sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                sb.Append("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\" media=\"screen\" />\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                sb.Append("</head>\r\n");
                // Every ideographic space (U+3000) is removed from the body's outer HTML before it
                // is stored.
                string fileBody = this.webBrowser1.Document.Body.OuterHtml.Replace("　", "");
                // The non-greedy pattern removes the first `NumCtrlBar` span up to its first
                // closing `</SPAN>`, matched case-sensitively in upper case. When nothing matches,
                // `Value` is empty, `IndexOf` returns 0, and the two parts rejoin into the
                // unchanged body.
                Match partToRemove = Regex.Match(fileBody, "<SPAN id=NumCtrlBar>[\\s\\S]*?</SPAN>");

                if (partToRemove != null)
                {
                    int ix = fileBody.IndexOf(partToRemove.Value);
                    string part1 = fileBody.Substring(0, ix);
                    string part2 = fileBody.Substring(ix + partToRemove.Value.Length);
                    fileBody = part1 + part2;
                }

                // The DIV around a `DatePicker.htm` reference is cut out, from the last "<DIV"
                // before it to the first "</DIV>" after it. The +6 covers the length of "</DIV>":
                // with `sindex` 100 and `eindex` 180, the 86 characters from 100 through 185 are
                // removed. A reference at index 0 is not handled.
                int DPIndex = fileBody.IndexOf("DatePicker.htm");
                if (DPIndex > 0)
                {
                    int sindex = fileBody.LastIndexOf("<DIV", DPIndex);
                    int eindex = fileBody.IndexOf("</DIV>", DPIndex);
                    string removeStr = fileBody.Substring(sindex, eindex - sindex + 6);
                    // `Replace` removes every identical copy of that DIV text, not just the one
                    // found.
                    fileBody = fileBody.Replace(removeStr, "");
                }

                sb.Append(fileBody);

                string startPath = Application.StartupPath;
                // Any old file is deleted first, because `FileMode.CreateNew` throws when the file
                // already exists.
                if (File.Exists(TempPath + "\\" + this.FileCatalog + ".html"))
                {
                    File.Delete(TempPath + "\\" + this.FileCatalog + ".html");
                }
                FileStream fs = new FileStream(TempPath + "\\" + this.FileCatalog + ".html", FileMode.CreateNew, FileAccess.Write);
                // `Encoding.UTF8.GetBytes` writes no byte-order mark, so the meta tag is what
                // declares the encoding.
                byte[] html = Encoding.UTF8.GetBytes(sb.ToString());

                fs.Write(html, 0, html.Length);
                fs.Close();
                // The written file is handed to the project store under this node name and
                // catalog.
                this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, TempPath + "\\" + this.FileCatalog + ".html", "0", "");
                foreach (HtmlElement em in this.webBrowser1.Document.All)
                {
                    // Any id containing "sys_" qualifies, not only ids that start with it. The
                    // stored name is the text between the first and second underscore:
                    // "sys_ProjectName" gives "ProjectName", and "sys_a_b" gives "a".
                    if (!string.IsNullOrEmpty(em.Id) && em.Id.Contains("sys_"))
                    {
                        string tempName = em.Id.Split('_')[1];
                        string tempValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, em.Id);
                        this.TBContext.ProjectFileInfo.SaveProjectExInfor(tempName, tempValue);
                    }
                }


            }
            catch (Exception ex)
            {
                // Errors from the comparison, file writing or store calls are logged and shown to
                // the user. The form still closes.
                Golobal.Log.Error("保存出错", ex);
                MsgBox.ShowError("保存出错：" + ex.Message);
            }
            return true;
        }
    }
}
