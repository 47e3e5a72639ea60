/*
 * Fills HTML form templates with project fields and rows from a project table, lets the user pick
 * materials into the selected tree node, and merges every child node of the tree into one PDF.
 * Selecting a tree node (treeView_AfterSelect) chooses between an HTML template and a stored
 * document and points the browser or the document panel at it. RefreshHtmlData then binds the
 * loaded page, using the body's TableName and where attributes, and clones repeated blocks once
 * per data row. ConvertToPDF selects each child node in turn, waits on isLoadComplete, turns the
 * filled page into a temporary HTML file and then a PDF, and rejects the run if two nodes yield
 * identical HTML or PDF hashes. The fields TableName, tblwhere, rootdv, zhengItemdv, NodeType,
 * SubNodeName, NodeFileCatalog, allFields and FillCtrlValues carry state between these steps.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using mshtml;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.Common;
using AlvorioWinLib.Common;
using AlvorioWinLib.Text;
using System.Linq;

namespace TorveRex.UI.FenreVik
{
    [TBUI("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {

        public ZDYZiLiaoInfo()
        {
        }

        /// <summary>
        /// Binds the loaded page in a fixed order. It first fills the sys_ project fields, then
        /// reads the body's TableName and where attributes and loads three data views. Next it
        /// removes clones left from an earlier fill and clones each bound template once per root
        /// row. Last, it resolves every element's "@" placeholders and nested repeats. A body
        /// without TableName stops after the project fields.
        /// </summary>
        protected override void RefreshHtmlData(HtmlDocument htmldoc)
        {
            // The progress bar is shown only outside IsOnGen. Each exit below ends it under the
            // same condition, both the early return and the final step.
            if (!this.IsOnGen)
            {
                this.TBContext.FireInitProcessBar("正在加载页面", 0, 100, ProcessEventArgs.SowType.NoSowingWait, false);
                this.TBContext.FireDoProcess("正在加载页面...", 40M);
            }
            // allFields is rebuilt on each refresh. FillCtrlValues is not, so its entries grow
            // until treeView_AfterSelect replaces it on the next node selection.
            allFields.Clear();
            mshtml.HTMLDocument domDoc = htmldoc.DomDocument as mshtml.HTMLDocument;
            // Each call writes one property of the current project into the page elements named by
            // the sys_ key.
            ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
            ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
            ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
            // The unit name is looked up from the CA certificate whenever the cached value is
            // empty or "none". An empty result is stored as "none", and any exception from the
            // lookup leaves the cached value unchanged.
            if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
            {
                try
                {
                    CaCerInfo cerInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                    TBContext.TBDW = cerInfo.CertUnitName;
                    if (string.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }
                catch
                { }
            }
            // A TBDW stored on the project takes priority over the value cached on the context.
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.TBDW))
            {
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_TBDW", TBContext.TBDW, false);
            }
            else
            {
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_TBDW", TBContext.ProjectFileInfo.CurrentProject.TBDW, false);
            }
            // Only for this template code, each KeyName/KeyValue row of the extra project info
            // fills the element "sys_" + KeyName. For example, KeyName "Abc" fills sys_Abc.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLKCSJ2018")
            {
                DataView keyValuedv = TBContext.ProjectFileInfo.GetProjectInforEx();

                foreach (DataRowView item in keyValuedv)
                {
                    ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_" + item["KeyName"].ToString(), item["KeyValue"].ToString(), false);
                }
            }
         

            // The body's TableName attribute names the table the page binds to. Without it there
            // is nothing to query, so the method ends the progress bar and returns.
            TableName = htmldoc.Body.GetAttribute("TableName");
            if (string.IsNullOrEmpty(TableName))
            {
                if (!this.IsOnGen)
                {
                    this.TBContext.FireProcessEnd();
                }
                return;
            }
            // Both where fragments get a leading " and " so they can follow the fixed conditions
            // in the queries. For example, where="Type='B'" becomes " and Type='B'". An empty
            // Itemwhere falls back to tblwhere.
            tblwhere = htmldoc.Body.GetAttribute("where");
            if (!string.IsNullOrEmpty(tblwhere))
            {
                tblwhere = " and " + tblwhere;
            }
            string Itemwhere = htmldoc.Body.GetAttribute("Itemwhere");
            if (!string.IsNullOrEmpty(Itemwhere))
            {
                Itemwhere = " and " + Itemwhere;
            }
            else
            {
                Itemwhere = tblwhere;
            }      

            // Itemwhere can only be empty when tblwhere is empty too. In that case qyxmmanagelist
            // rows are limited to mytype is null. Both qyxmmanagelist branches also sort by ZhiWu
            // after OrderNum.
            if (TableName.ToLower() == "qyxmmanagelist")
            {
                if (string.IsNullOrEmpty(Itemwhere))
                    rootdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TableName + " where IsChoose=true and IsNode=0 and mytype is null order by OrderNum , ZhiWu");
                else
                    rootdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TableName + " where IsChoose=true and IsNode=0 " + tblwhere + " order by OrderNum , ZhiWu");

            }
            else
                rootdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TableName + " where IsChoose=true and IsNode=0" + tblwhere + " order by OrderNum");

            // Rows with IsNode=0 are the root data that fill the page. Rows with IsNode=1 are
            // chosen items passed to GetCellValue. Rows with IsNode=2 are picture rows whose Type
            // matches some chosen IsNode=1 row.
            zhengItemdv = TBContext.ProjectFileInfo.ExecuteDataView("select id, Guid,Type,mc from " + TableName + " where IsChoose=true and IsNode=1" + Itemwhere);
            PicItemdv = TBContext.ProjectFileInfo.ExecuteDataView("select  id,Type,FileID,Guid from " + TableName + " where IsNode=2 and Type in (select Type from " + TableName + " where IsChoose=true and IsNode=1)" + Itemwhere);

            // Collects template elements, meaning those whose dataindex is empty or "0". Elements
            // with any other dataindex are clones from an earlier fill and are removed, so every
            // refresh starts again from the bare templates.
            ArrayList nodes = new ArrayList();
            // Repeated divs are taken regardless of any where attribute.
            foreach (IHTMLElement e in (domDoc as DispHTMLDocument).getElementsByTagName("div"))
            {
                object oRepeat = e.getAttribute("myType", 0);
                object oDataIndex = e.getAttribute("dataindex", 0);
                if (oRepeat != null && oRepeat.ToString() == "Repeat")
                {
                    if (oDataIndex != null && oDataIndex.ToString() != "" && oDataIndex.ToString() != "0")
                    {
                        IHTMLDOMNode node = e as IHTMLDOMNode;
                        node.parentNode.removeChild(node);
                    }
                    else
                    {
                        nodes.Add(e);
                    }
                }

            }
            // Repeated rows that carry a where attribute are skipped here. The fill loop below
            // treats them as child repeats bound to another table.
            foreach (IHTMLElement e in (domDoc as DispHTMLDocument).getElementsByTagName("tr"))
            {
                object oRepeat = e.getAttribute("myType", 0);
                object oDataIndex = e.getAttribute("dataindex", 0);
                object sWhere = e.getAttribute("where", 0);
                if (oRepeat != null && oRepeat.ToString() == "Repeat")//循环节点
                {
                    if (sWhere == null || sWhere.ToString() == "")
                    {
                        if (oDataIndex != null && oDataIndex.ToString() != "" && oDataIndex.ToString() != "0")
                        {
                            
                            IHTMLDOMNode node = e as IHTMLDOMNode;
                            node.parentNode.removeChild(node);
                        }
                        else
                        {
                            nodes.Add(e);
                        }
                    }
                }
            }


            // Repeated tables take part only under the FenreVikZJT2 setting, and never for
            // qyxinyonglist. The same condition decides whether table ids are renamed below.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1" && TableName.ToLower() != "qyxinyonglist")
            {
                // Tables follow the same rule as rows: drop stale clones, and keep templates that
                // have no where attribute.
                foreach (IHTMLElement e in (domDoc as DispHTMLDocument).getElementsByTagName("table"))
                {
                    object oRepeat = e.getAttribute("myType", 0);
                    object oDataIndex = e.getAttribute("dataindex", 0);
                    object sWhere = e.getAttribute("where", 0);
                    if (oRepeat != null && oRepeat.ToString() == "Repeat")//循环节点
                    {
                        if (sWhere == null || sWhere.ToString() == "")
                        {
                            if (oDataIndex != null && oDataIndex.ToString() != "" && oDataIndex.ToString() != "0")
                            {
                                IHTMLDOMNode node = e as IHTMLDOMNode;
                                node.parentNode.removeChild(node);
                            }
                            else
                            {
                                nodes.Add(e);
                            }
                        }
                    }
                }
            }
            // Only templates with bind="root" are cloned, and each gets copies for root rows 1 to
            // Count-1 while the template itself stays as row 0. For example, three root rows add
            // clones with dataIndex 1 and 2, while zero or one row adds none.
            foreach (IHTMLElement e in nodes)
            {
                object oBind = e.getAttribute("bind", 0);
                if (oBind != null && oBind.ToString() == "root")
                {
                    for (int i = 1; i < rootdv.Count; i++)
                    {
                        IHTMLDOMNode node = e as IHTMLDOMNode;
                        // Deep-clones the template, children included, so each copy has a full set
                        // of controls to rename and fill.
                        IHTMLDOMNode cloneNode = node.cloneNode(true);

                        IHTMLElement ele = cloneNode as IHTMLElement;
                        string id = (ele.getAttribute("ID", 0)).ToString();
                        ele.setAttribute("dataIndex", i.ToString());
                        foreach (IHTMLElement ele2 in ele.all as IHTMLElementCollection)
                        {
                            string tag = ele2.tagName.ToLower();
                            // Renames the ids of form controls, links, rows and, only under the
                            // FenreVikZJT2 setting, tables inside the clone to "id[i]". The fill
                            // loop below reads i back from the brackets to pick the data row, and
                            // unique ids stop getElementById from returning the template.
                            if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a" || tag == "tr" || (tag == "table" && TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1" && TableName.ToLower() != "qyxinyonglist"))
                            {
                                // Elements without an id are left alone and later get no bracketed
                                // row index.
                                if (ele2.getAttribute("ID", 0) != null)
                                {
                                    string ctrlid = ele2.getAttribute("ID", 0).ToString();
                                    ele2.removeAttribute("id", 1);
                                    ele2.setAttribute("id", ctrlid + "[" + i.ToString() + "]");
                                }
                            }
                        }
                        // When the template has autoseparatepage="true", a p element of class
                        // newPage is appended to the parent ahead of each clone.
                        object oSepratePage = ((IHTMLElement)node).getAttribute("autoseparatepage", 0);
                        if (oSepratePage != null && oSepratePage.ToString().Equals("true"))
                        {
                            IHTMLElement eSp = domDoc.createElement("p");
                            eSp.setAttribute("class", "newPage");
                            eSp.innerHTML = "&nbsp;";
                            node.parentNode.appendChild(eSp as IHTMLDOMNode);
                        }
                        // Clones go to the end of the parent, after any siblings that follow the
                        // template.
                        node.parentNode.appendChild(cloneNode);

                    }
                }
            }
            ArrayList filledIDs = new ArrayList();
            // This walk also sees the clones appended above, each identified by its bracketed id.
            foreach (HtmlElement ele in htmldoc.All)
            {
                string ctlID = ele.Id;
                if (string.IsNullOrEmpty(ctlID))
                {
                    continue;
                }
                if (filledIDs.Contains(ctlID))
                {
                    continue;
                }
                int rowIndex = 0;
                // Row index comes from the first bracketed number in the id. For example,
                // "name[2]" gives 2 and "name[2][1]" also gives 2. "name" has no match, so the
                // empty string fails TryParse and the index is 0.
                if (!int.TryParse(new Regex(@"\[\d*\]").Match(ctlID).Value.TrimEnd(']').TrimStart('['), out rowIndex))
                {
                    rowIndex = 0;
                }
                // Repeated elements whose id does not start with "root" are child repeats, filled
                // from their own table. Every other element goes to placeholder filling in the
                // else branch.
                if (ele.GetAttribute("mytype") == "Repeat" && !ctlID.StartsWith("root"))
                {

                    string dataIndex = ele.GetAttribute("dataindex");
                    // Only the template of a child repeat is processed, never one of its clones.
                    if (dataIndex == null || dataIndex == "" || dataIndex == "0")
                    {
                        // The bind attribute names the child table, and where holds a condition
                        // whose @Column tokens take the current root row's values, with quotes
                        // doubled. For example, "PGuid='@Guid'" with Guid x1 becomes "PGuid='x1'".
                        // The url column is never substituted.
                        string tabname = ele.GetAttribute("bind");
                        string queryStr = ele.GetAttribute("where");
                        foreach (DataColumn col in rootdv.Table.Columns)
                        {
                            if (col.ColumnName.ToLower() == "url")
                            {
                                continue;
                            }
                            queryStr = queryStr.Replace("@" + col.ColumnName, GetCellValue(rootdv, zhengItemdv, rowIndex, "@root." + col.ColumnName).Replace("'", "''"));
                        }
                        // An empty condition becomes " 1=1 " so the DanWeiGuid clause below still
                        // gives a valid where clause.
                        if (string.IsNullOrEmpty(queryStr))
                        {
                            queryStr = " 1=1 ";
                        }
                        // Outside QyXinYongList, child rows are limited to the DanWeiGuid of the
                        // current root row.
                        if (!this.TableName.Equals("QyXinYongList", StringComparison.CurrentCultureIgnoreCase))
                        {
                            queryStr = queryStr + " and DanWeiGuid='" + GetCellValue(rootdv, zhengItemdv, rowIndex, "@root.DanWeiGuid").Replace("'", "''") + "'";
                        }

                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + tabname + " where " + queryStr);
                        // Fetches the template through MSHTML so it can be cloned and its parent
                        // edited.
                        IHTMLElement node = (domDoc as DispHTMLDocument).getElementById(ctlID);
                        IHTMLElementCollection siblingsCollection = node.parentElement.children as IHTMLElementCollection;
                        // Removes child clones from an earlier fill, found by a nonzero dataindex.
                        // The children collection shrinks on each removal, so stepping i back
                        // keeps the next sibling from being skipped.
                        for (int i = 0; i < siblingsCollection.length; i++)
                        {
                            IHTMLElement sibling = siblingsCollection.item(i, System.Type.Missing) as IHTMLElement;

                            object dataindex = sibling.getAttribute("dataindex");
                            if (dataindex != null && dataindex.ToString() != "" && dataindex.ToString() != "0")
                            {
                                IHTMLDOMNode nd = sibling as IHTMLDOMNode;
                                nd.parentNode.removeChild(nd);
                                i -= 1;
                            }
                        }
                        {
                            // A copy of the template is taken before row 0 renames its controls,
                            // so every later row is cloned from the unrenamed version. It is
                            // needed only when there is more than one row.
                            IHTMLDOMNode child = null;
                            if (dv.Count > 1)
                            {
                                child = (node as IHTMLDOMNode).cloneNode(true);
                            }
                            // Row 0 fills the template in place. Each later row fills a fresh
                            // clone of child, which is appended to the end of the parent once
                            // filled.
                            for (int i = 0; i < dv.Count; i++)
                            {
                                IHTMLDOMNode node2 = node as IHTMLDOMNode;
                                IHTMLElement ele2 = node2 as IHTMLElement;
                                IHTMLDOMNode cloneNode = null;
                                if (i > 0)
                                {
                                    cloneNode = child.cloneNode(true);
                                    ele2 = cloneNode as IHTMLElement;
                                }
                                string id = (ele2.getAttribute("ID", 0)).ToString();
                                ele2.setAttribute("dataIndex", i.ToString());
                                foreach (IHTMLElement ctl in ele2.all as IHTMLElementCollection)
                                {
                                    string tag = ctl.tagName.ToLower();
                                    if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a" || tag == "tr" || (tag == "table" && TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1" && TableName.ToLower() != "qyxinyonglist"))
                                    {
                                        if (ctl.getAttribute("ID", 0) != null)
                                        {
                                            string ctrlid = ctl.getAttribute("ID", 0).ToString();
                                            // Strips any bracket suffix left by root cloning
                                            // before adding "[rowIndex][i]". For example, "amt[2]"
                                            // in root copy 2, child row 1, becomes "amt[2][1]",
                                            // and FillIHtmlElement then fills it from row i of dv.
                                            if (ctrlid.Contains("["))
                                            {
                                                ctrlid = ctrlid.Substring(0, ctrlid.IndexOf("["));
                                            }
                                            ctl.removeAttribute("id", 1);

                                            string newid = ctrlid + "[" + rowIndex.ToString() + "][" + i.ToString() + "]";
                                            ctl.setAttribute("id", newid);
                                            FillIHtmlElement(newid, dv, i, ctl);
                                        }
                                    }
                                }
                                if (i > 0)
                                {
                                    node2.parentNode.appendChild(cloneNode);
                                }
                            }
                            // With no child rows, the template's controls still get a "[0]"
                            // suffix. Each one is filled with a null view, and the call passes the
                            // repeat element's id rather than the control's.
                            if (dv.Count == 0)
                            {
                                foreach (IHTMLElement ctl in (((node as IHTMLDOMNode) as IHTMLElement).all as IHTMLElementCollection))
                                {
                                    string tag = ctl.tagName.ToLower();
                                    if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a" || tag == "tr" || (tag == "table" && TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1" && TableName.ToLower() != "qyxinyonglist"))
                                    {
                                        if (ctl.getAttribute("ID", 0) != null)
                                        {
                                            string ctrlid = ctl.getAttribute("ID", 0).ToString();
                                            ctl.removeAttribute("id", 1);
                                            ctl.setAttribute("id", ctrlid + "[0]");
                                            FillIHtmlElement(ctlID, null, 0, ctl);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A value attribute starting with "@" is a placeholder resolved for this
                    // element's row. allFields keeps the first placeholder per id, while
                    // FillCtrlValues appends "value:" + placeholder + ";" on every refresh.
                    string sInfo = ele.GetAttribute("value");
                    if (!(string.IsNullOrEmpty(sInfo)))
                    {
                        if (sInfo.StartsWith("@"))
                        {

                            string txt = GetCellValue(rootdv, zhengItemdv, rowIndex, sInfo);
                            ele.SetAttribute("value", txt);
                            if (!allFields.ContainsKey(ctlID))
                            {
                                allFields.Add(ctlID, sInfo);
                            }

                            if (!FillCtrlValues.ContainsKey(ctlID))
                            {
                                FillCtrlValues.Add(ctlID, "");
                            }
                            string fCtlValue = FillCtrlValues[ctlID].ToString();
                            fCtlValue = fCtlValue + "value:" + sInfo + ";";
                            FillCtrlValues[ctlID] = fCtlValue;

                        }
                    }
                    // For href, everything from the first "@" onward is the placeholder and any
                    // text before it is dropped. The resolved text may hold several URLs, split by
                    // SeparateUrl.
                    sInfo = ele.GetAttribute("href");
                    if (!(string.IsNullOrEmpty(sInfo)))
                    {
                        if (sInfo.Contains("@"))
                        {
                            #region 兼容多超链接
                            sInfo = sInfo.Substring(sInfo.IndexOf("@"));
                            string txt = GetCellValue(rootdv, zhengItemdv, rowIndex, sInfo);
                            Collection<string> urls = ComFunction.SeparateUrl(txt);
                            // For each URL after the first, the anchor is cloned with a numbered
                            // label and that URL, then appended to the parent with a spacer span.
                            // For example, three URLs add two clones numbered 1 and 2. The clones
                            // keep the original id.
                            for (int i = 1; i < urls.Count; i++)
                            {
                                IHTMLDOMNode node = (domDoc as DispHTMLDocument).getElementById(ele.Id) as IHTMLDOMNode;
                                IHTMLDOMNode cloneNode = node.cloneNode(true);
                                (cloneNode as HTMLAnchorElement).innerText = "链接" + i.ToString();
                                (cloneNode as HTMLAnchorElement).href = urls[i];
                                node.parentNode.appendChild(cloneNode);
                                IHTMLElement span = (domDoc as DispHTMLDocument).createElement("span") as IHTMLElement;
                                span.innerText = " ";
                                node.parentNode.appendChild(span as IHTMLDOMNode);
                            }
                            // The original anchor keeps the first URL. If nothing could be split,
                            // it keeps the raw resolved text.
                            if (urls.Count > 0)
                            {
                                txt = urls[0];
                            }
                            #endregion
                            ele.SetAttribute("href", txt);
                            // A javascript link gets target _self so it runs in the page that
                            // holds it.
                            if (txt.Contains("javascript"))
                            {
                                ele.SetAttribute("target", "_self");
                            }
                            if (!allFields.ContainsKey(ctlID))
                            {
                                allFields.Add(ctlID, sInfo);
                            }
                            if (!FillCtrlValues.ContainsKey(ctlID))
                            {
                                FillCtrlValues.Add(ctlID, "");
                            }
                            string fCtlValue = FillCtrlValues[ctlID].ToString();
                            fCtlValue = fCtlValue + "href:" + sInfo + ";";
                            FillCtrlValues[ctlID] = fCtlValue;
                        }
                    }
                    // The value, href and inner HTML checks are independent, so one element can
                    // record up to three placeholders in FillCtrlValues.
                    sInfo = ele.InnerHtml;
                    if (!string.IsNullOrEmpty(sInfo))
                    {
                        if (sInfo.StartsWith("@"))
                        {

                            string txt = GetCellValue(rootdv, zhengItemdv, rowIndex, sInfo);
                            ele.InnerHtml = txt;
                            if (!allFields.ContainsKey(ctlID))
                            {
                                allFields.Add(ctlID, sInfo);
                            }

                            if (!FillCtrlValues.ContainsKey(ctlID))
                            {
                                FillCtrlValues.Add(ctlID, "");
                            }
                            string fCtlValue = FillCtrlValues[ctlID].ToString();
                            fCtlValue = fCtlValue + "InnerHtml:" + sInfo + ";";
                            FillCtrlValues[ctlID] = fCtlValue;

                        }
                    }

                }
            }

            // Ends the progress bar begun at the top of the method, under the same IsOnGen
            // condition.
            if (!this.IsOnGen)
            {
                this.TBContext.FireProcessEnd();
            }
        }
        /// <summary>
        /// Runs checks in order and opens a material selector only when every one passes. After the
        /// dialog returns OK, it saves the node, reloads its HTML template (which binds again) and
        /// may clear PDF marks on certain files.
        /// </summary>
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return;
            }

            // A node Tag has the form "code★catalog". The code is the part before ★.
            string code = treeView.SelectedNode.Tag.ToString().Split('★')[0];

            string filepath = TBContext.TemplateTmpPath;

            // A node that resolves to a document path does not use picking, so the method warns
            // and stops.
            if (!string.IsNullOrEmpty(GetDocPath(filepath, SubNodeName, code, NodeFileCatalog)))
            {
                MsgBox.ShowWarning("此节点无需挑选材料，请直接通过【导入文档】按钮将编制好的文档进行导入！");
                return;
            }
            // An empty QyXinYongList means there is nothing to pick from.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }
            // Codes starting with "A" may be picked without a TableName. Any other code needs the
            // page to declare one.
            if (string.IsNullOrEmpty(code) || !code.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }
            // For these four template codes a readable CA certificate serial is required first. An
            // error text, an empty serial or any exception each shows a message and stops before
            // the selector opens.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" ||TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019")
            {
                try
                {
                    var caService = new ZtbCaExternalProxy();
                    CaCerInfo cerInfo = caService.GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN", null);

                    if (!string.IsNullOrEmpty(cerInfo.ErrorInfo))
                    {
                        MsgBox.ShowError(cerInfo.ErrorInfo);
                        return;
                    }

                    if (string.IsNullOrEmpty(cerInfo.CertSN))
                    {
                        MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                        return;
                    }
                }
                catch
                {
                    MsgBox.ShowWarning("获取证书信息失败！");
                    return;
                }
            }

            BaseForm frmSelect = null;
            // A ShowZhiLiaoIP containing "mirror" selects ZhiLiaoSelector2, which is not given
            // TagName. Both selectors receive the code, TableName and tblwhere.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                frmSelect = new ZhiLiaoSelector2();
                frmSelect.TBContext = this.TBContext;
                ((ZhiLiaoSelector2)frmSelect).CLBM = code;
                ((ZhiLiaoSelector2)frmSelect).TableName = TableName;
                ((ZhiLiaoSelector2)frmSelect).tbwhere = tblwhere;
            }
            else
            {
                frmSelect = new ZhiLiaoSelector();
                frmSelect.TBContext = this.TBContext;
                ((ZhiLiaoSelector)frmSelect).CLBM = code;
                ((ZhiLiaoSelector)frmSelect).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)frmSelect).TableName = TableName;
                ((ZhiLiaoSelector)frmSelect).tbwhere = tblwhere;
            }
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                // The node's file is saved before and again after the browser is pointed at the
                // template.
                TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, "", "0", "");
                string CLMC = "";
                // CLMC is resolved in this order: the Tag's catalog part, then NetZiLiao by CLBM,
                // then TBFileForm fileCatalog, then the code itself. This matches how
                // treeView_AfterSelect sets NodeFileCatalog.
                if (treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                {
                    CLMC = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                {
                    CLMC = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + code.Replace("'", "''") + "'");
                    if (CLMC == "")
                    {
                        CLMC = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + code.Replace("'", "''") + "'");
                    }
                    if (string.IsNullOrEmpty(CLMC))
                    {
                        CLMC = code;
                    }
                }
                string appath = TBContext.TemplateTmpPath;

                if (!Directory.Exists(appath))
                {
                    Directory.CreateDirectory(appath);
                }
                
                // Setting Url reloads the page, so the newly picked rows are bound again.
                string temppath = GetHTMLPath(appath, treeView.SelectedNode.Text.ToString(), code, CLMC);
                TBContext.CopyTempCtyle();
                webBrowser.Url = new Uri(temppath);

                TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, "", "0", "");
                //如果不是单位证件，则清空PDF
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
                {
                    string strSql = "Select FileName from TBFileForm where displaytype = 23";
                    DataView fileNames = TBContext.ProjectFileInfo.ExecuteDataView(strSql);
                    if (fileNames.Count > 0)
                    {
                        for (int i = 0; i < fileNames.Count; i++)
                        {
                            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set isPDFMarked = false where RealName = '" + fileNames[i]["FileName"].ToString().Replace("'", "''") + "'");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the current view before loading the new node: it closes the file control, hides
        /// both viewers, shows an opaque layer and pumps messages so it paints. The document branch
        /// and a null Tag hide the layer again; the HTML branch leaves it shown.
        /// </summary>
        protected override void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (fileShowCtl1 != null)
            {
                fileShowCtl1.CloseFile();
            }
            webBrowser.Visible = false;
            panelDoc.Visible = false;
            ShowOpaqueLayer(mainPanel, 125, true, false);
            System.Windows.Forms.Application.DoEvents();
            webBrowser.Url = null;
            if (e.Node.Tag == null)
            {
                HideOpaqueLayer();
                return;
            }
            // NodeType is the code before ★. When the Tag has a catalog part, NodeFileCatalog is
            // taken from it.
            NodeType = e.Node.Tag.ToString().Split('★')[0];
            SubNodeName = treeView.SelectedNode.Text;
            if (treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
            {
                NodeFileCatalog = treeView.SelectedNode.Tag.ToString().Split('★')[1];
            }

            string temppath = TBContext.TemplateTmpPath;

            // FillCtrlValues starts empty for each selected node, so its entries cover only that
            // node's refreshes.
            FillCtrlValues = new Hashtable();

            if (e.Node.Tag.ToString().Split('★').Length > 1)
            {
                NodeFileCatalog = e.Node.Tag.ToString().Split('★')[1];
            }
            else
            {
                // Without a catalog in the Tag, the lookup falls back from NetZiLiao to TBFileForm
                // and then to the code itself.
                NodeFileCatalog = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + NodeType.Replace("'", "''") + "'");
                if (NodeFileCatalog == "")
                {
                    NodeFileCatalog = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + NodeType.Replace("'", "''") + "'");
                }
                if (string.IsNullOrEmpty(NodeFileCatalog))
                {
                    NodeFileCatalog = NodeType;
                }
            }

            string sPath;

            // With no stored content, the HTML template is used. Otherwise the stored file is read
            // as text. It counts as HTML only if it contains both "<html" and "</html>", ignoring
            // case, and any other content goes to the document path. A read failure falls back to
            // HTML.
            byte[] RtfByte = TBContext.ProjectFileInfo.GetFileBinary(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, 0, "0");
            if (RtfByte == null || RtfByte.Length == 0)
            {
                sPath = GetHTMLPath(temppath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
            }
            else
            {
                try
                {
                    string dspText = "";
                    using (StreamReader reader = new StreamReader(TBContext.ProjectFileInfo.GetFile(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, "0", true, 0)))
                    {
                        dspText = reader.ReadToEnd();
                    }
                    if (dspText.ToLower().Contains("<html") && dspText.ToLower().Contains("</html>"))
                    {
                        //HTML
                        sPath = GetHTMLPath(temppath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                    }
                    else
                    {
                        sPath = GetDocPath(temppath, SubNodeName, NodeType, NodeFileCatalog);
                    }
                }
                catch (Exception)
                {
                    sPath = GetHTMLPath(temppath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                }
            }
            // An empty path from either lookup falls back to the document path.
            if (string.IsNullOrEmpty(sPath))
            {
                sPath = GetDocPath(temppath, SubNodeName, NodeType, NodeFileCatalog);
            }
            // The suffix check is case-sensitive, so any path not ending in lowercase "htm" or
            // "html" is shown by ShowPDF in the document panel.
            if (!sPath.EndsWith("htm") && !sPath.EndsWith("html"))
            {

                panelDoc.Visible = true;
                webBrowser.Visible = false;
                ShowPDF(sPath);
                HideOpaqueLayer();
                return;

            }
            if (sPath.EndsWith("htm") || sPath.EndsWith("html"))
            {
                webBrowser.Visible = true;
                panelDoc.Visible = false;
                webBrowser.Url = new Uri(sPath);
            }

        }
        /// <summary>
        /// Builds a PDF for each child of the first root node, then merges them in tree order into
        /// one file saved under OpenNodeName. Progress uses 80 split evenly across the children by
        /// integer division. For example, 3 children give steps of 26, and the merge and save steps
        /// then report 85, 90 and 100.
        /// </summary>
        public override void ConvertToPDF()
        {
            isOnPrint = true;
            string FilePath = TBContext.TemplateTmpPath;
            string filename = "";
            string sFiles = "<files>";
            int fileid = 0;
            int spantime = 80;
            if (treeView.Nodes[0].Nodes.Count > 0)
            {
                spantime = 80 / treeView.Nodes[0].Nodes.Count;
            }
            // Selects the root before the loop. When IsOnGen, the selection handler is also called
            // directly.
            treeView.SelectedNode = treeView.Nodes[0];
            if (IsOnGen)
            {
                treeView_AfterSelect(this, new TreeViewEventArgs(treeView.SelectedNode));
            }
            // Collects one row per node with its HTML and PDF hashes and catalog. ChecKHashTable
            // uses it after the loop.
            DataTable dtHashTable = new DataTable();
            dtHashTable.Columns.Add("NodeName");
            dtHashTable.Columns.Add("htmlHash");
            dtHashTable.Columns.Add("pdfHash");
            dtHashTable.Columns.Add("FileCatalog");
            foreach (TreeNode current in treeView.Nodes[0].Nodes)
            {
                string NodeName = current.Text;
                TBContext.FireDoProcess("合并" + NodeName, ((fileid + 1) * spantime)); 

                // NodeFileCatalog changes here only when the Tag has a catalog part. Otherwise it
                // keeps the last value set by a selection.
                if (current.Tag.ToString().Split('★').Length > 1)
                {
                    NodeFileCatalog = current.Tag.ToString().Split('★')[1];
                }

                // Resetting the flag before selecting makes the wait below last until this node's
                // page has loaded, not a previous one.
                isLoadComplete = false;
                this.treeView.SelectedNode = current;
                if (IsOnGen)
                {
                    treeView_AfterSelect(this, new TreeViewEventArgs(treeView.SelectedNode));
                }
                // The stored file type decides how the node is handled. An empty fileTag means the
                // filled HTML page is converted. Type "9" with no document path is forced down the
                // HTML path.
                string FileType = TBContext.ProjectFileInfo.GetFileLX(NodeName, NodeFileCatalog, 0);
                string fileTag = TBContext.ProjectFileInfo.GetFileTagByFileLx(FileType);

                string code = treeView.SelectedNode.Tag.ToString().Split('★')[0];

                string filepath = TBContext.TemplateTmpPath;
                string docpath = GetDocPath(filepath, SubNodeName, code, NodeFileCatalog);
                if (FileType == "9" && docpath == "")
                {
                    fileTag = "";
                }
                
                // Waits with no timeout, pumping messages every 100 ms until isLoadComplete turns
                // true.
                while (!isLoadComplete)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                
                // Type "6", or a non-empty fileTag, skips conversion and uses the PDF already kept
                // for the node.
                if (string.IsNullOrEmpty(fileTag) && FileType != "6")
                {
                    if (isWebLoadError)
                    {
                        throw new Exception("【" + NodeName + "】加载失败，请返回确认修改！如有疑问，请联系系统管理员！");
                    }
                    // The wrapper refers to the stylesheet and scripts by relative names. They
                    // resolve against TemplateTmpPath, where the temporary file is written.
                    StringBuilder documentContent = new StringBuilder();
                    documentContent.Append("<html>\r\n");
                    documentContent.Append("<head id=\"ctl00_Head1\">\r\n");
                    documentContent.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                    documentContent.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
                    documentContent.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                    documentContent.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                    documentContent.Append("</head>\r\n");
                    documentContent.Append("<body>\r\n");

                    webBrowser.Document.Encoding = "utf-8";
                    string inner = webBrowser.Document.Body.InnerHtml;

                    //替换误打印的日期控件
                    int dateStart = inner.IndexOf("DatePicker.htm");
                    // Cuts out the first date-picker block, from the nearest "<DIV" before the
                    // match through the closing "</DIV>", whose 6 characters the +6 covers. A
                    // match at index 0 is not handled.
                    if (dateStart > 0)
                    {
                        int outsideDiv = inner.ToUpper().LastIndexOf("<DIV", dateStart);
                        int end = inner.ToUpper().IndexOf("</DIV>", dateStart);
                        string removestr = inner.Substring(outsideDiv, end - outsideDiv + 6);
                        inner = inner.Replace(removestr, "");
                    }

                    // Textareas become spans with wrapping styles, so their text shows in full
                    // rather than in a fixed box.
                    inner =  new Regex("</textarea>", RegexOptions.IgnoreCase).Replace(inner, "</span>");
                    inner = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase).Replace(inner, "<span style='word-warp:break-word;word-break:break-all'>");
                    inner = new Regex("BORDER-COLLAPSE: collapse", RegexOptions.IgnoreCase).Replace(inner, "");
                    Regex rx = new Regex("<input[\\s\\S]*?>", RegexOptions.IgnoreCase);

                    // Every input with a value, other than hidden, checkbox and radio ones, becomes
                    // a plain span holding that value. Inputs with an empty value stay as they are.
                    foreach (Match a in rx.Matches(inner))
                    {
                        string ctl = a.Value;
                        // The quoted form of an attribute is tried first, then an unquoted one
                        // that ends at whitespace or ">". For example, value="12.5" gives 12.5 and
                        // value=ab> gives ab. Type is matched the same way and lowercased.
                        Match mch = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ctl);
                        if (mch == null || string.IsNullOrEmpty(mch.Value))
                        {
                            mch = new Regex("value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ctl);
                        }
                        string value = "";
                        if (mch != null && !string.IsNullOrEmpty(mch.Value))
                        {
                            value = mch.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        mch = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ctl);
                        if (mch == null || string.IsNullOrEmpty(mch.Value))
                        {
                            mch = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ctl);
                        }
                        string type = "";
                        if (mch != null && !string.IsNullOrEmpty(mch.Value))
                        {
                            type = mch.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        type = type.ToLower();
                        mch = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ctl);
                        if (mch == null || string.IsNullOrEmpty(mch.Value))
                        {
                            mch = new Regex("class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ctl);
                        }
                        string classs = "";
                        if (mch != null && !string.IsNullOrEmpty(mch.Value))
                        {
                            classs = mch.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        classs = classs.ToLower();
                        if (!string.IsNullOrEmpty(ctl) && !string.IsNullOrEmpty(value) && !type.Contains("hidden") && !type.Contains("checkbox") && !type.Contains("radio"))
                        {
                            // Replace swaps every identical copy of this input tag in the page,
                            // not only the one matched.
                            inner = inner.Replace(ctl, "<span class=\"showtxtinfo\" >" + value + "</span>");
                        }
                    }
                    // Any "@.root" text still in the page stops the whole run with an error naming
                    // the node.
                    if (inner.Contains("@.root"))
                    {
                        throw new Exception("【" + NodeName + "】存在问题，请返回确认修改！如有疑问，请联系系统管理员！");
                    }
                    documentContent.Append(inner);
                    bool isLandscape = false;//横版
                    // A body attribute Landscape="true" makes the PDF landscape.
                    if (webBrowser.Document.Body.GetAttribute("Landscape") == "true")
                    {
                        isLandscape = true;
                    }
                    // Each node gets a new temporary file named by a Guid, created with CreateNew,
                    // and its PDF is written beside it with ".pdf" appended. For example, a.html
                    // gives a.html.pdf.
                    string tempPath = FilePath + Guid.NewGuid().ToString() + ".html";
                    FileStream fsPageHtml = new FileStream(tempPath, FileMode.CreateNew, FileAccess.Write);
                    byte[] fileData = Encoding.GetEncoding("UTF-8").GetBytes(documentContent.ToString());
                    fsPageHtml.Write(fileData, 0, fileData.Length);
                    fsPageHtml.Close();
                    filename = tempPath + ".pdf";
                    // A non-empty returned string is an error, and it aborts the whole run.
                    string strErr = new ZtbFileExternalProxy().ConvertFile2PDF(tempPath, filename, isLandscape, !IsOnGen);
                    if (!string.IsNullOrEmpty(strErr))
                    {
                        throw new Exception(strErr);
                    }
                    // Both files are hashed before the HTML is deleted. The PDF stays because the
                    // merge list refers to it.
                    string htmlHash = AlvoRioCA.HashFile(tempPath);
                    string pdfHash = AlvoRioCA.HashFile(filename);
                    AddValueToDT(dtHashTable, NodeName, htmlHash, pdfHash, NodeFileCatalog);
                    System.IO.File.Delete(tempPath);
                }
                else
                {
                    //如果不转换,直接用已填写的文档相应的PDF文档
                    filename = TBContext.ProjectFileInfo.GetPDFFileReName(SubNodeName, NodeFileCatalog);
                }
                // Appends the node's entry to the merge list. The id is its position in the loop
                // and bname is the node text.
                sFiles = sFiles + "<file id='" + fileid + "' bname='" + NodeName + "'>" + filename + "</file>";
                fileid += 1;
            }
            sFiles = sFiles + "</files>";
            // Identical output from two nodes stops the run before any merge.
            if (!ChecKHashTable(dtHashTable))
            {
                throw new Exception("该菜单存在问题，请检查后生成！");
            }
            // Any old result file is deleted before merging. A non-empty return from MergePDF is
            // raised as an exception after progress reaches 100. Only an empty return leads to
            // saving the merged PDF.
            string resultPath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            FileOpi.Delete(resultPath);
            TBContext.FireDoProcess("转PDF", 85);
            string destFile = MergePdfFiles.MergePDF(resultPath, sFiles, true, false, "", "");
            if (!string.IsNullOrEmpty(destFile))
            {
                TBContext.FireDoProcess("", 100);
                throw new AlvorioMergePDFException(destFile);
            }
            TBContext.FireDoProcess("保存", 90);
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, resultPath);
            TBContext.FireDoProcess("", 100);
        }

        /// <summary>
        /// 检查hash中是否有重复值
        /// </summary>
        /// <param name="dtHashTable">hash表</param>
        /// <returns></returns>
        private bool ChecKHashTable(DataTable dtHashTable)
        {
            //检查html
            if (dtHashTable.DefaultView.ToTable(true, "htmlHash").Rows.Count < dtHashTable.Rows.Count)
            {
                // Duplicates are found by comparing distinct hashes with rows. For example, HTML
                // hashes a, b, a give 2 distinct values against 3 rows, so the check fails. The
                // PDF hashes get the same test, and an empty table passes both.
                return false;
            }
            //检查pdf
            if (dtHashTable.DefaultView.ToTable(true, "pdfHash").Rows.Count < dtHashTable.Rows.Count)
            {
                return false;
            }
            return true;
        }
    }
}
