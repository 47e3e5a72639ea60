/*
 * Fills and manages an HTML form editor for project data: a tree of nodes on one side, an embedded
 * web browser showing each node's page on the other. For DQInfo "00", RefreshHtmlData writes
 * project fields into the page and reads the source table name and filter clauses from the page
 * body. It expands "Repeat" templates by cloning DOM nodes with bracketed control IDs, then
 * resolves "@" placeholders from three DataViews. TableName and tblwhere, set during that refresh,
 * are later passed by epbtnSel_Click to a selector dialog; the dialog's result reloads the page.
 * ConvertToPDF walks every child node, turns each loaded form into a print HTML file and then a
 * PDF, rejects duplicate hashes, merges all parts and saves the result into the project.
 * OnPrepareClose, GetDocPath and btnHuiYuan_Click add region-specific close checks, Word document
 * lookup and a sync-module launch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using mshtml;

using TorveRex;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.BusinessObject;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.HyZhiLiao;
using System.Collections.ObjectModel;
using System.IO;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace TorveRex.UI.MiriRix
{
    /// <summary>
    /// Derives from the same-named class in TorveRex.UI.HyZhiLiao and overrides its load, refresh,
    /// close, material selection, document path, sync and PDF steps; the TBUI attribute carries the
    /// arguments "23" and true.
    /// </summary>
    [TBUI("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        /// <summary>
        /// Three template codes and two regions hide the material-selection panel and the message
        /// panel and let the tree take their place; every project then continues into
        /// base.ShowLoad.
        /// </summary>
        public override void ShowLoad()
        {
            //去除“挑选材料”框
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSSLDXF") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSLSG")||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJCXJLFB")||TBContext.DQInfo.Equals("DQCangNan") || TBContext.DQInfo.Equals("DQTaiShun"))
            {
                panel3.Visible = false;
                panMsg.Visible = false;

                // Docking the tree to Fill makes it use the space left by the two hidden panels.
                treeView.Dock = DockStyle.Fill;
            }
            base.ShowLoad();
        }

        /// <summary>
        /// The custom fill runs only when DQInfo is "00". Steps, in order: clear allFields, write
        /// the project's fields into the sys_ controls, resolve the bidder unit name, read the
        /// table name and filter clauses from the body, query the data views, expand root-bound
        /// Repeat templates, then resolve every element that has an id.
        /// </summary>
        protected override void RefreshHtmlData(HtmlDocument htmldoc)
        {
            if (TBContext.DQInfo == "00")
            {
                // allFields is emptied so that the ContainsKey checks further down record this
                // page's bindings, not those of a previously loaded page.
                allFields.Clear();

                // The COM HTMLDocument exposes mshtml DOM calls (cloneNode, removeChild,
                // createElement, getElementById) that the template expansion below relies on and
                // the managed HtmlDocument lacks.
                HTMLDocument myHtmlDoc = (HTMLDocument)htmldoc.DomDocument;

                //替换工程项目数据
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                // Only the ZBRName control passes true as the last argument; the other project
                // fields pass false.
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);//取代理
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
                ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
                // "none" counts as unresolved, so an earlier failed lookup is retried on every
                // refresh. Example: TBDW is null, the CA is initialised, EpCertInit returns
                // nonzero, and GetCertUnitName supplies the name; if that still leaves it empty,
                // "none" is stored.
                if (String.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
                {
                    //20130123投标单位的问题
                    AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                    // The unit name is read only when EpCertInit returns a nonzero value. Any
                    // exception from GetCertUnitName is swallowed, so the page fill goes on with
                    // TBDW still empty.
                    if (AlvoRioCA.EpCertInit(0, "", "") != 0)
                    {
                        try
                        {
                            TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Storing "none" keeps TBDW non-empty. It is also the text shown in sys_TBDW
                    // when the project has no TBDW of its own.
                    if (String.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }

                // The project's own TBDW takes precedence; the context value, which may be "none",
                // is used only when the project field is empty.
                if (String.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.TBDW))
                {
                    ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_TBDW", TBContext.TBDW, false);
                }
                else
                {
                    ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_TBDW", TBContext.ProjectFileInfo.CurrentProject.TBDW, false);
                }

                //取得自动填充的相应源数据表
                TableName = htmldoc.Body.GetAttribute("TableName");
                // Without a TableName on the body, only the project fields are filled. No views
                // are queried, no template is expanded and no placeholder is resolved, and rootdv
                // and zhengItemdv keep the values they already had.
                if (String.IsNullOrEmpty(TableName))
                {
                    return;
                }
                // The "where" attribute is a raw SQL fragment. It gets a leading " and " so it can
                // follow the fixed conditions, e.g. where="Type='1'" becomes " and Type='1'".
                tblwhere = htmldoc.Body.GetAttribute("where");
                if (!String.IsNullOrEmpty(tblwhere))
                {
                    tblwhere = " and " + tblwhere;
                }
                // Itemwhere, when present, filters only the item queries; otherwise they reuse
                // tblwhere, which is already prefixed. Example: no Itemwhere and where="a=1" gives
                // " and a=1" for all three queries.
                string itemwhere = htmldoc.Body.GetAttribute("Itemwhere");
                if (!string.IsNullOrEmpty(itemwhere))
                {
                    itemwhere = " and " + itemwhere;
                }
                else
                {
                    itemwhere = tblwhere;
                }

                // The three views split one table by IsNode: chosen level-0 rows are the roots,
                // chosen level-1 rows are items, and level-2 rows are those whose Type matches a
                // chosen level-1 row.
                rootdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TableName + " where IsChoose=true and IsNode=0" + tblwhere);//数据源，根节点数据
                zhengItemdv = TBContext.ProjectFileInfo.ExecuteDataView("select id, Guid,Type,mc from " + TableName + " where IsChoose=true and IsNode=1" + itemwhere);//控件值。一个证书对应源表的一行数据。
                PicItemdv = TBContext.ProjectFileInfo.ExecuteDataView("select  id,Type,FileID,Guid from " + TableName + " where IsNode=2 and Type in (select Type from " + TableName + " where IsChoose=true and IsNode=1)" + itemwhere);// 扫描件控件用GUID表示链接的数据。对于图片类型的数据。

                #region 处理重复模版的数据［对于单个Div模版数据处理，包括下级的所有模版数据］
                // arr collects the first instance of each Repeat template (dataindex missing,
                // empty or "0"). Copies marked with another dataindex are removed, so a refresh
                // starts again from single templates instead of multiplying earlier clones.
                ArrayList arr = new ArrayList();
                foreach (IHTMLElement temp in myHtmlDoc.getElementsByTagName("div"))
                {
                    //查询具有重复性质的模版
                    object Obj = temp.getAttribute("myType", 0);
                    object Indexobj = temp.getAttribute("dataindex", 0);
                    if (Obj != null && Obj.ToString() == "Repeat")
                    {
                        //对于非第一个值给予删除，只处理第一个的Div数据
                        if (Indexobj != null && Indexobj.ToString() != "" && Indexobj.ToString() != "0")
                        {
                            IHTMLDOMNode dom = temp as IHTMLDOMNode;
                            dom.parentNode.removeChild(dom);
                        }
                        else
                        {
                            //重复的模版加到列表中
                            arr.Add(temp);
                        }
                    }
                }
                // Rows follow the same rule as divs, but only rows without a "where" attribute.
                // Rows that carry one stay untouched here and are expanded by the per-element loop
                // below.
                foreach (IHTMLElement temp in myHtmlDoc.getElementsByTagName("tr"))
                {
                    //查询具有重复性质的模版
                    object Obj = temp.getAttribute("myType", 0);
                    object Indexobj = temp.getAttribute("dataindex", 0);
                    object whereObj = temp.getAttribute("where", 0);
                    if (Obj != null && Obj.ToString() == "Repeat")
                    {
                        if (whereObj == null || whereObj.ToString() == "")
                        {
                            //对于非第一个值给予删除，只处理第一个的Div数据
                            if (Indexobj != null && Indexobj.ToString() != "" && Indexobj.ToString() != "0")
                            {

                                IHTMLDOMNode dom = temp as IHTMLDOMNode;
                                dom.parentNode.removeChild(dom);
                            }
                            else
                            {
                                //重复的模版加到列表中
                                arr.Add(temp);
                            }
                        }
                    }
                }
                //重复的模版数据处理
                foreach (IHTMLElement ihtmlele in arr)
                {
                    // Only templates bound to "root" are expanded here, one copy for each root row
                    // after the first. Example: rootdv.Count is 3, so clones with dataIndex 1 and
                    // 2 are added and the original remains index 0.
                    object bindObj = ihtmlele.getAttribute("bind", 0);
                    if (bindObj != null && bindObj.ToString() == "root")
                    {
                        //使用DomNode是为了方便复制节点
                        for (int i = 1; i < rootdv.Count; i++)
                        {
                            // Each clone is taken from the original template, not from the
                            // previous clone, so IDs receive one suffix only.
                            IHTMLDOMNode parentNodedom = ihtmlele as IHTMLDOMNode;
                            IHTMLDOMNode currNodedom = parentNodedom.cloneNode(true);
                            IHTMLElement currEle = currNodedom as IHTMLElement;
                            string currRowID = currEle.getAttribute("ID", 0).ToString();
                            currEle.setAttribute("dataIndex", i.ToString(), 1);
                            foreach (IHTMLElement tempele in currEle.all as IHTMLElementCollection)
                            {
                                //对于复制的任何内容，ID加上[]号
                                string tag = tempele.tagName.ToLower();
                                //只需要对input等操作数据的控件修改，如果修改TD或者Div这样的容器对象，容器下的所有内容都会丢失。
                                if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a"||tag=="tr")
                                {
                                    if (tempele.getAttribute("ID", 0) != null)
                                    {
                                        string currID = tempele.getAttribute("ID", 0).ToString();
                                        tempele.removeAttribute("id", 1);
                                        // The suffix ties a control to a root row: "PMName" in
                                        // clone 2 becomes "PMName[2]", and the index regex further
                                        // down then reads 2 as that control's row in rootdv.
                                        tempele.setAttribute("id", currID + "[" + i.ToString() + "]", 1);
                                    }
                                }
                            }
                            //复制的模版文档，最后加入一个自动分页页面功能
                            object pagetypeobj = (ihtmlele as IHTMLElement).getAttribute("autoseparatepage", 0);
                            // With autoseparatepage="true", a p element with class newPage
                            // containing a non-breaking space is appended just before each clone,
                            // so the separator always precedes its copy.
                            if (pagetypeobj != null && pagetypeobj.ToString().Equals("true"))
                            {
                                IHTMLElement newPageele = myHtmlDoc.createElement("p");
                                newPageele.setAttribute("class", "newPage", 1);
                                newPageele.innerHTML = "&nbsp;";
                                parentNodedom.parentNode.appendChild(newPageele as IHTMLDOMNode);
                            }
                            // Clones go to the end of the template's parent, so the copies appear
                            // in index order after any other children of that parent.
                            parentNodedom.parentNode.appendChild(currNodedom);
                        }
                    }
                }
                #endregion


                // The collection is taken after expansion, so it includes the cloned controls and
                // their suffixed IDs.
                HtmlElementCollection collection = htmldoc.All;

                //用来存储已经处理过的对象
                ArrayList arrProcessed = new ArrayList();

                #region 根据结合到的控件，将数据填充进去
                //处理Input控件的属性
                foreach (HtmlElement element in collection)
                {
                    // Elements without an id are ignored; an id found in arrProcessed is skipped.
                    string id = element.Id;
                    if (!String.IsNullOrEmpty(id))
                    {
                        if (arrProcessed.Contains(id))
                        {
                            continue;
                        }

                        #region 获得当前节点的索引（正常应用）
                        // The row index is the first bracketed number in the id: "PMName[2]" gives
                        // 2, "ZSMC[3][1]" gives 3, and an id with no number, such as "PMName" or
                        // "X[]", fails TryParse and falls back to 0.
                        int zhengIndex = 0;
                        if (!int.TryParse(new Regex(@"\[\d*\]").Match(id).Value.TrimEnd(']').TrimStart('['), out zhengIndex))
                        {
                            zhengIndex = 0;
                        }
                        #endregion

                        #region 对于重复出现的对象，需要特殊处理
                        #region 对于重复的模版，如@A[0].A1这样类似的情况，中括号里的数字要和DataView中的Count一致，要复制出和dataView相同的数量出来。
                        // A Repeat element whose id does not start with "root" is expanded from
                        // the table named in its "bind" attribute, filtered by its own "where"
                        // attribute after root values are substituted.
                        if (element.GetAttribute("mytype") == "Repeat" && !id.StartsWith("root"))
                        {
                            // Only the index-0 source element drives expansion; the copies it
                            // produces carry nonzero dataindex and are skipped, so they are never
                            // expanded again.
                            string indexobj = element.GetAttribute("dataindex");
                            if (indexobj != null && indexobj != "" && indexobj != "0")
                            {
                                //说明该控件所填写的已经是在处理过的控件中复制生成的对象
                                continue;
                            }
                            string bind = element.GetAttribute("bind");
                            string where = element.GetAttribute("where");
                            // Each "@Column" token in the filter is replaced by the current root
                            // row's value for "@root.Column", with single quotes doubled for SQL.
                            // Example: a value ab'c becomes ab''c. The url column is never
                            // substituted.
                            foreach (DataColumn dc in rootdv.Table.Columns)
                            {
                                if (dc.ColumnName.ToLower() == "url")
                                {
                                    continue;
                                }
                                where = where.Replace("@" + dc.ColumnName, (GetCellValue(rootdv, zhengItemdv, zhengIndex, "@root." + dc.ColumnName) ?? "").Replace("'", "''"));
                            }
                            // An empty filter becomes " 1=1 " so the query stays valid and the
                            // DanWeiGuid clause can still be appended with " and".
                            if (string.IsNullOrEmpty(where))
                            {
                                where = " 1=1 ";
                            }
                            // Unless either the page table or the bound table is QyXinYongList
                            // (compared case-insensitively), the rows are also limited to the
                            // current root row's DanWeiGuid.
                            if (!TableName.Equals("QyXinYongList", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (!bind.Equals("QyXinYongList", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    where += " and DanWeiGuid='" + (GetCellValue(rootdv, zhengItemdv, zhengIndex, "@root.DanWeiGuid") ?? "").Replace("'", "''") + "'";
                                }
                            }
                            DataView repeatdv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + bind + " where " + where);
                            IHTMLElement sourceEle = myHtmlDoc.getElementById(id);

                            //将页面元素对应的父节点中所有符合属性［dataindex="0"以外的元素］的元素删除掉，只保留index=0的那个
                            IHTMLElementCollection parentCollection = sourceEle.parentElement.children as IHTMLElementCollection;
                            for (int i = 0; i < parentCollection.length; i++)
                            {
                                IHTMLElement el = parentCollection.item(i, System.Type.Missing) as IHTMLElement;
                                object indexObj = el.getAttribute("dataindex", 0);
                                if (indexObj != null && indexObj.ToString() != "" && indexObj.ToString() != "0")
                                {
                                    IHTMLDOMNode elementnode = el as IHTMLDOMNode;
                                    elementnode.parentNode.removeChild(elementnode);
                                    i--;//这句不要省略。
                                }
                            }
                            // An unfilled snapshot is taken only when more than one row exists.
                            // Row 0 fills the source in place, so later rows clone the snapshot
                            // instead of the source and start from empty template values.
                            IHTMLDOMNode dom = null;
                            if (repeatdv.Count > 1)
                            {
                                dom = (sourceEle as IHTMLDOMNode).cloneNode(true);
                            }
                            for (int j = 0; j < repeatdv.Count; j++)
                            {
                                IHTMLDOMNode parentdom = sourceEle as IHTMLDOMNode;
                                IHTMLElement supperEle = parentdom as IHTMLElement;

                                IHTMLDOMNode currNodedom = null;
                                // Row 0 works on the source element itself; each later row works
                                // on a fresh clone of the snapshot.
                                if (j > 0)
                                {
                                    currNodedom = dom.cloneNode(true);
                                    supperEle = currNodedom as IHTMLElement;
                                }
                                string currRowID = supperEle.getAttribute("ID", 0).ToString();
                                supperEle.setAttribute("dataIndex", j.ToString(), 1);

                                foreach (IHTMLElement ele in supperEle.all as IHTMLElementCollection)
                                {
                                    //对于复制的任何内容，ID加上[]号
                                    string tag = ele.tagName.ToLower();
                                    //只需要对input等操作数据的控件修改，如果修改TD或者Div这样的容器对象，容器下的所有内容都会丢失。
                                    if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a" || tag == "tr")
                                    {
                                        if (ele.getAttribute("ID", 0) != null)
                                        {
                                            string currID = ele.getAttribute("ID", 0).ToString();
                                            // Any existing bracket suffix is cut off before the
                                            // new one is built. Example: "ZSMC[1]" with zhengIndex
                                            // 1 and row j=2 becomes "ZSMC[1][2]".
                                            if (currID.Contains("["))
                                            {
                                                currID = currID.Substring(0, currID.IndexOf("["));
                                            }
                                            ele.removeAttribute("id", 1);
                                            string tempID = currID + "[" + zhengIndex.ToString() + "][" + j.ToString() + "]";
                                            ele.setAttribute("id", tempID, 1);

                                            // FillIHtmlElement receives the new id, the repeat
                                            // view and row j for each data control.
                                            FillIHtmlElement(tempID, repeatdv, j, ele);
                                        }

                                    }
                                }
                                //在赋值后，在这里再加入的原因主要是source值没有啦，就以为自己取到了dist的值了
                                if (j > 0)
                                {
                                    // Clones are appended after they are filled, at the end of the
                                    // source's parent, so rows appear in order 0..n-1.
                                    parentdom.parentNode.appendChild(currNodedom);
                                }
                            }
                            //如果整个网页里都找不到相应的源数据，将不往下执行，这个时候将对象里的所有的数据清空（特别注意多行数据）
                            if (repeatdv.Count == 0)
                            {
                                foreach (IHTMLElement tempele in (((IHTMLDOMNode)sourceEle) as IHTMLElement).all as IHTMLElementCollection)
                                {
                                    string tag = tempele.tagName.ToLower();
                                    //只需要对input等操作数据的控件修改，如果修改TD或者Div这样的容器对象，容器下的所有内容都会丢失。
                                    if (tag == "input" || tag == "select" || tag == "textarea" || tag == "a" || tag == "tr")
                                    {
                                        if (tempele.getAttribute("ID", 0) != null)
                                        {
                                            string currID = tempele.getAttribute("ID", 0).ToString();
                                            tempele.removeAttribute("id", 1);
                                            tempele.setAttribute("id", currID + "[0]", 1);
                                            FillIHtmlElement(id, null, 0, tempele);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        else
                        {
                            #region 对于一般模版,处理非重复模版的对象
                            // A plain element can bind in three places: a value attribute starting
                            // with "@", an href containing "@", or InnerHtml starting with "@".
                            // Each one is resolved against rootdv and zhengItemdv at this
                            // element's zhengIndex.
                            string value = element.GetAttribute("value");//处理value属性
                            if (!string.IsNullOrEmpty(value) && value.StartsWith("@"))
                            {
                                string tempvalue = GetCellValue(rootdv, zhengItemdv, zhengIndex, value);
                                // Two certificate labels are replaced by longer descriptive texts
                                // before display; the InnerHtml branch applies the same mapping,
                                // and any other value is shown unchanged.
                                if (tempvalue == "A证")
                                {
                                    tempvalue = "企业主要负责人安全生产任职资格";
                                }
                                else if (tempvalue == "C证")
                                {
                                    tempvalue = "拟投入项目负责人及专职安全员";
                                }
                                element.SetAttribute("value", tempvalue);
                                // allFields keeps the first binding expression seen for an id.
                                // FillCtrlValues accumulates every binding as "kind:expression;",
                                // e.g. "value:@root.PMName;InnerHtml:@root.PMName;" for an element
                                // bound twice.
                                if (!allFields.ContainsKey(id))
                                {
                                    allFields.Add(id, value);
                                }
                                if (!FillCtrlValues.ContainsKey(id))
                                {
                                    FillCtrlValues.Add(id, "");
                                }
                                string currvalue = FillCtrlValues[id].ToString();
                                currvalue += "value:" + value + ";";
                                FillCtrlValues[id] = currvalue;
                            }

                            value = element.GetAttribute("href");//处理href属性
                            if (!string.IsNullOrEmpty(value) && value.Contains("@"))
                            {
                                // Everything before the first "@" is dropped, e.g.
                                // "x.htm?@root.Url" leaves "@root.Url" as the lookup expression.
                                value = value.Substring(value.IndexOf("@"));
                                string tempvalue = GetCellValue(rootdv, zhengItemdv, zhengIndex, value);
                                #region 对跳转链接的处理
                                //处理多个链接（这里的格式化链接为链接+"|"+链接名+"|"的格式）
                                //生成链接
                                Collection<string> collection2 = ComFunction.SeparateUrl(tempvalue);
                                //只取第一个链接替换@号符
                                for (int i = 1; i < collection2.Count; i++)
                                {
                                    IHTMLDOMNode node = myHtmlDoc.getElementById(element.Id) as IHTMLDOMNode;
                                    //建立链接
                                    IHTMLDOMNode newLinkdom = node.cloneNode(true);
                                    HTMLAnchorElementClass newHref = newLinkdom as HTMLAnchorElementClass;
                                    newHref.IHTMLElement_set_innerText("链接" + i.ToString());
                                    newHref.href = collection2[i];
                                    node.parentNode.appendChild(newLinkdom);
                                    //生成分割的span
                                    IHTMLElement separatedSpan = myHtmlDoc.createElement("span");
                                    separatedSpan.innerText = " ";
                                    node.parentNode.appendChild(separatedSpan as IHTMLDOMNode);

                                }
                                // When SeparateUrl yields nothing, the href is set to the raw
                                // resolved value.
                                if (collection2.Count > 0)
                                {
                                    tempvalue = collection2[0];
                                }
                                element.SetAttribute("href", tempvalue);
                                //如果还是JS,这样给打开的html指定名字
                                if (tempvalue.Contains("javascript"))
                                {
                                    // A javascript href is given target _self so it runs in the
                                    // browser's current frame rather than in a new window.
                                    element.SetAttribute("target", "_self");
                                }
                                #endregion
                                if (!allFields.ContainsKey(id))
                                {
                                    allFields.Add(id, value);
                                }
                                if (!FillCtrlValues.ContainsKey(id))
                                {
                                    FillCtrlValues.Add(id, "");
                                }
                                string currvalue = FillCtrlValues[id].ToString();
                                currvalue += "href:" + value + ";";
                                FillCtrlValues[id] = currvalue;
                            }
                            // Only content that begins with "@" counts as a placeholder; the
                            // element's whole inner markup is then replaced by the resolved value.
                            value = element.InnerHtml;//新加的代码，支持innerHtml中值赋入。
                            if (!string.IsNullOrEmpty(value) && value.StartsWith("@"))
                            {
                                string tempvalue = GetCellValue(rootdv, zhengItemdv, zhengIndex, value);
                                if (tempvalue == "A证")
                                {
                                    tempvalue = "企业主要负责人安全生产任职资格";
                                }
                                else if (tempvalue == "C证")
                                {
                                    tempvalue = "拟投入项目负责人及专职安全员";
                                }
                                element.InnerHtml = tempvalue;
                                if (!allFields.ContainsKey(id))
                                {
                                    allFields.Add(id, value);
                                }
                                if (!FillCtrlValues.ContainsKey(id))
                                {
                                    FillCtrlValues.Add(id, "");
                                }
                                string currvalue = FillCtrlValues[id].ToString();
                                currvalue += "InnerHtml:" + value + ";";
                                FillCtrlValues[id] = currvalue;
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
                #endregion

            }
            else
            {
                // Every DQInfo other than "00" uses the inherited fill.
                base.RefreshHtmlData(htmldoc);
            }
        }
        #region 制作文件打包
        /// <summary>
        /// The extra checks apply only to DQAnJi and DQAnJiNew. The current node is saved, a
        /// TBFiles entry is ensured, and then every chosen root row of QyPMList must have both
        /// PMJZSlevel and AQSCKHHGZS filled; otherwise a warning is shown and false keeps the page
        /// open.
        /// </summary>
        public override bool OnPrepareClose()
        {
            if (TBContext.Area != "DQAnJi" && TBContext.Area != "DQAnJiNew")
            {
                return base.OnPrepareClose();
            }
            else
            {
                // Saving happens first, so the TBFiles count and the QyPMList check run after the
                // current page has been stored.
                SaveCurrentNode();
                //这几个模版必须要保存
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(1) from TBFiles where RealName='" + (OpenNodeName ?? "").Replace("'", "''") + "' and FileCatalog='" + (FileCatalog ?? "").Replace("'", "''") + "' ") == 0)
                {
                    // SaveFile with empty arguments is called only when no TBFiles row matches
                    // this RealName and FileCatalog; quotes are doubled and null names are treated
                    // as empty text.
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
                }

                string sql = "select PMName,PMJZSlevel,AQSCKHHGZS from QyPMList where IsNode=0 and IsChoose=true";
                DataView rootdv = TBContext.ProjectFileInfo.ExecuteDataView(sql);
                bool ok = true;
                // The loop does not stop at the first gap: three rows with the second lacking
                // AQSCKHHGZS still ends with ok false. An empty view leaves ok true.
                foreach (DataRowView drv in rootdv)
                {
                    if (drv["PMJZSlevel"].ToString() == "" || drv["AQSCKHHGZS"].ToString()=="")
                    {
                        ok = false;
                    }
                }

                if (ok)
                {
                    return true;
                }
                else
                {
                    MsgBox.ShowWarning("还有必选项未填，请完善信息后再制作其他模块！");
                    return false;

                }
            }
        }
        #endregion


        #region 挑选材料
        /// <summary>
        /// Material selection for the selected tree node. The node must be an HTML form page that
        /// is not an imported document, QyXinYongList must have data, and the node type or
        /// TableName must allow selection. On OK, the page is rebuilt from the chosen material.
        /// </summary>
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return;
            }
            // Tags use the form "type★catalog"; the part before ★ is the node type, and a tag
            // without ★ yields the whole tag.
            string NodeType = treeView.SelectedNode.Tag.ToString().Split('★')[0];

            string fileLx = TBContext.ProjectFileInfo.GetFileLX(SubNodeName, NodeFileCatalog, 0);
            string hashTemp = TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLx);

            string tmpFile = TBContext.TemplateTmpPath;
            string path = "";

            // Page kind: no stored binary means HTML. Stored text containing both "<html" and
            // "</html>" (case-insensitive) also means HTML; anything else goes through GetDocPath.
            // Any read error falls back to HTML. ConvertToPDF repeats this decision.
            byte[] b = TBContext.ProjectFileInfo.GetFileBinary(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, 0, "0");
            if (b == null || b.Length == 0)
            {
                path = GetHTMLPath(tmpFile, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
            }
            else
            {
                try
                {
                    string allstr = "";
                    using (StreamReader sr = new StreamReader(TBContext.ProjectFileInfo.GetFile(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, "0", true, 0)))
                    {
                        allstr = sr.ReadToEnd();
                    }
                    if (allstr.ToLower().Contains("<html") && allstr.ToLower().Contains("</html>"))
                    {
                        path = GetHTMLPath(tmpFile, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                    }
                    else
                    {
                        path = GetDocPath(tmpFile, SubNodeName, NodeType, NodeFileCatalog);
                    }
                }
                catch (Exception)
                {
                    path = GetHTMLPath(tmpFile, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                }

            }
            // An HTML path clears hashTemp, so the next check does not mistake a form page for an
            // imported document.
            if (path.EndsWith("htm") || path.EndsWith("html"))
            {
                hashTemp = "";
            }

            // A non-empty file tag, or file type "6", means the node takes an imported document
            // rather than selected materials.
            if (!string.IsNullOrEmpty(hashTemp) || fileLx == "6")
            {
                MsgBox.ShowWarning("此节点无需挑选材料，请直接通过【导入文档】按钮将编制好的文档进行导入！");
                return;
            }
            // Selection needs rows in QyXinYongList; the warning points to the sync button handled
            // by btnHuiYuan_Click.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }

            // A node type starting with "A" can always select materials. An empty or other node
            // type can do so only when the page set a TableName. Example: "A01" without a
            // TableName proceeds; "B01" without one is refused.
            if (string.IsNullOrEmpty(NodeType))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }
            else
            {
                //表单不需要选择，直接填写[如果表单前面限定为'A',表单需要挑选]
                if (!NodeType.StartsWith("A"))
                {
                    if (string.IsNullOrEmpty(TableName))
                    {
                        MsgBox.ShowWarning("表单不需要挑选，直接填写");
                        return;
                    }
                }
            }

            BaseForm fm = null;
            // The selector is chosen by whether ShowZhiLiaoIP contains "mirror"
            // (case-insensitive). Both selectors receive the node type, TableName and tblwhere,
            // and only ZhiLiaoSelector also receives the node text as TagName.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                fm = new ZhiLiaoSelector2();
                fm.TBContext = TBContext;
                ((ZhiLiaoSelector2)fm).CLBM = NodeType;
                ((ZhiLiaoSelector2)fm).TableName = TableName;
                ((ZhiLiaoSelector2)fm).tbwhere = tblwhere;
            }
            else
            {
                fm = new ZhiLiaoSelector();
                fm.TBContext = TBContext;
                ((ZhiLiaoSelector)fm).CLBM = NodeType;
                ((ZhiLiaoSelector)fm).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)fm).TableName = TableName;
                ((ZhiLiaoSelector)fm).tbwhere = tblwhere;
            }
            // On OK the file is saved before and after the reload. The page name comes from the
            // tag's catalog part; failing that, from CLMC in NetZiLiao, then from fileCatalog in
            // TBFileForm, and finally from the node type itself.
            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
                String fileName = "";

                if (treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                {
                    fileName = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                {
                    fileName = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + NodeType.Replace("'", "''") + "'");
                    // The first lookup is checked only against ""; the second uses IsNullOrEmpty
                    // before falling back to NodeType.
                    if (fileName == "")
                    {
                        fileName = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + NodeType.Replace("'", "''") + "'");
                    }
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = NodeType;
                    }
                }
                //重新加载表单模版
                tmpFile = TBContext.TemplateTmpPath;
                // The temp folder is created when missing, before GetHTMLPath is called with it.
                if (!Directory.Exists(tmpFile))
                {
                    Directory.CreateDirectory(tmpFile);
                }
                path = GetHTMLPath(tmpFile, treeView.SelectedNode.Text.ToString(), NodeType, fileName);
                TBContext.CopyTempCtyle();
                // Assigning Url starts navigation to the regenerated page in the embedded browser.
                webBrowser.Url = new Uri(path);
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
            }
        }


        /// <summary>
        /// Lookup order: the node's PDF, unless the template code is ZSDHGCJSJYZB or ZSDS_XESG or
        /// the region is DQAnJi or DQAnJiNew; a stored Word file moved into the temp folder; an
        /// existing temp .doc; a .doc template from three folders; the Word entry embedded in the
        /// pbzb file. "" means nothing was found.
        /// </summary>
        public override string GetDocPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            if (!TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSDHGCJSJYZB") &&
                !TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSDS_XESG")
                && !TBContext.DQInfo.Equals("DQAnJi")&& !TBContext.DQInfo.Equals("DQAnJiNew"))
            {
                string FilePath = TBContext.ProjectFileInfo.GetPDFFile(RealName, NodeCatalogy);
                if (FileOpi.Exists(FilePath))
                {
                    return FilePath;
                }
            }
            // tmpFile is concatenated directly, so it must end with a path separator for the file
            // to land inside that folder.
            string filepath = tmpFile + RealName + ".doc";

            string wordpath = TBContext.ProjectFileInfo.GetFile(RealName, NodeCatalogy, "0", true, 0);
            // A stored Word file is moved, not copied, into the temp folder, keeping the extension
            // that GetDocprefx returns.
            if (ComFunction.IsWord(wordpath))
            {
                filepath = tmpFile + RealName + ComFunction.GetDocprefx(wordpath);
                FileOpi.Move(wordpath, filepath);
            }

            // Templates are tried in order: Area\TbWordFile\<template code>\<type>.doc, then
            // Area\TbWordFile\<type>.doc, then Area\TBNetFileTemplate\<type>.doc. The first one
            // that exists is copied to the target path.
            if (!File.Exists(filepath))
            {
                //模版中寻找对应的模版文件
                string tempfile = Application.StartupPath + "\\" + TBContext.Area + "\\TbWordFile\\" + TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "\\" + NodeType + ".doc";
                if (!File.Exists(tempfile))
                {
                    tempfile = Application.StartupPath + "\\" + TBContext.Area + "\\TbWordFile\\" + NodeType + ".doc";
                }
                if (!File.Exists(tempfile))
                {
                    tempfile = Application.StartupPath + "\\" + TBContext.Area + "\\TBNetFileTemplate\\" + NodeType + ".doc";
                }
                if (File.Exists(tempfile))
                {
                    File.Copy(tempfile, filepath);
                }
            }

            if (!File.Exists(filepath))
            {
                //从投标项目pbzb文件中寻找制作文件
                string pbzb = TBContext.ProjectFileInfo.PbzbPath;
                if (File.Exists(pbzb))
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(pbzb);
                    byte[] bt = null;
                    // The first TBFileMx entry whose FileCatalog equals the node catalog is
                    // Base64-decoded; the bytes are written only if IsWord accepts them.
                    foreach (XmlNode xn in xd.SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx"))
                    {
                        if (xn.Attributes["FileCatalog"] != null && xn.Attributes["FileCatalog"].Value == NodeCatalogy)
                        {
                            bt = Convert.FromBase64String(xn.Attributes["FileBase64"].Value);
                            break;
                        }
                    }
                    if (ComFunction.IsWord(bt))
                    {
                        File.WriteAllBytes(filepath, bt);
                    }
                }
            }
            if (!File.Exists(filepath))
            {
                return "";
            }
            return filepath;
        }
        #endregion

        #region 同步诚信库信息
        /// <summary>
        /// The module descriptor names the form class to load; OpenCustomForm runs it through the
        /// home form, and SetbtnStatus refreshes the buttons afterwards.
        /// </summary>
        public override void btnHuiYuan_Click(object sender, EventArgs e)
        {
            // Only DQSydaZa saves the current node before syncing.
            if (TBContext.DQInfo.Equals("DQSydaZa"))
            {
                SaveCurrentNode();
            }
            EpModule modoule = new EpModule();
            modoule.ModuleCode = "M_GetHYInfo";
            modoule.AssemblyName_Form = "LorroLin";
            modoule.FullClassName_Form = "LorroLin.GetHuiYuanInfo";
            modoule.ModuleName = "同步诚信库";


            this.frmHomeBase.OpenCustomForm(modoule, null);

            SetbtnStatus();
        }
        #endregion


        #region 将模版转换为PDF
        /// <summary>
        /// Selects each child node of the root in turn and waits for its page to load. A form page
        /// is rewritten into a print HTML file, converted to PDF and hashed; any other node reuses
        /// its stored PDF. All parts are listed in an XML file list, merged into one PDF and saved
        /// into the project, with errors thrown as exceptions.
        /// </summary>
        public override void ConvertToPDF()
        {
            isOnPrint = true;
            string strFilePath = TBContext.TemplateTmpPath;
            string tempPDFPath = "";
            string strAllFileToMerge = "<files>";//定义合并文件列表
            int nIndex = 0;



            // 80 progress points are split by integer division over the child nodes, and node k
            // reports (k+1)*step. Example: 3 nodes give step 26, reporting 26, 52 and 78. With no
            // children the loop does not run.
            int nStep = 80;//指定转换内容需要占用的进度10%-90%
            if (treeView.Nodes[0].Nodes.Count > 0)
            {
                nStep = nStep / treeView.Nodes[0].Nodes.Count;
            }
            // The root is selected first; when IsOnGen is set, the AfterSelect handler is also
            // invoked directly.
            treeView.SelectedNode = treeView.Nodes[0];
            if (this.IsOnGen)
            {
                treeView_AfterSelect(this, new TreeViewEventArgs(treeView.SelectedNode));
            }

            // One row per converted form page, holding its HTML and PDF hashes, which
            // ChecKHashTable compares after the loop.
            DataTable dtHashTable = new DataTable();//HashTable

            dtHashTable.Columns.Add("NodeName");
            dtHashTable.Columns.Add("htmlHash");
            dtHashTable.Columns.Add("pdfHash");
            dtHashTable.Columns.Add("FileCatalog");

            foreach (TreeNode sNode in treeView.Nodes[0].Nodes)
            {
                string nodeText = sNode.Text;

                //验证项目管理机构人员配备
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQAnJiNew" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ANBZSHFB（S）" && nodeText == "项目管理机构配备情况表")
                {
                    DataView pmdv=TBContext.ProjectFileInfo.ExecuteDataView("select distinct RYType from QyXMManageList where IsChoose=true and IsNode=0 and RYType in ('项目负责人','技术负责人','专职安全生产管理人员','施工员','质量员','材料员','资料员')");
                    List<string> needType = new List<string>();
                    for (int i = 0; i < pmdv.Count; i++)
                    {
                        needType.Add(pmdv[i]["RYType"].ToString());
                    }

                    string[] compnents = new string[] { "项目负责人", "技术负责人", "专职安全生产管理人员", "施工员", "质量员", "材料员", "资料员" };

                    for (int i = 0; i < compnents.Length; i++)
                    {
                        if (!needType.Contains(compnents[i]))
                        {
                            TorveRex.Bizlogic.Golobal.Log.Info("检测到当前资格序列的人员未勾选：" + compnents[i]);
                            MsgBox.ShowInformation("项目管理机构配备情况表中存在人员缺失情况，请检查！");
                            break;
                        }
                    }
                }



                // Progress is reported as "合并" plus the node text.
                TBContext.FireDoProcess("合并" + nodeText, (nIndex + 1) * nStep);


                // The catalog comes from the part after ★; a tag without ★ keeps whatever
                // NodeFileCatalog already held.
                if (sNode.Tag.ToString().Split('★').Length > 1)
                {
                    NodeFileCatalog = sNode.Tag.ToString().Split('★')[1];
                }

                // The flag is cleared before the node is selected. The wait loop further down then
                // pumps UI messages with DoEvents every 100 ms until it becomes true, so the
                // browser can finish loading on the UI thread.
                isLoadComplete = false;
                treeView.SelectedNode = sNode;
                if (this.IsOnGen)
                {
                    treeView_AfterSelect(this, new TreeViewEventArgs(treeView.SelectedNode));
                }


                string fileLx = TBContext.ProjectFileInfo.GetFileLX(nodeText, NodeFileCatalog, 0);
                string hashTemp = TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLx);

                string path = "";

                // This is the same HTML-or-Word decision as in epbtnSel_Click, here applied to the
                // node being converted.
                byte[] b = TBContext.ProjectFileInfo.GetFileBinary(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, 0, "0");
                if (b == null || b.Length == 0)
                {
                    path = GetHTMLPath(strFilePath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                }
                else
                {
                    try
                    {
                        string allstr = "";
                        using (StreamReader sr = new StreamReader(TBContext.ProjectFileInfo.GetFile(treeView.SelectedNode.Text.ToString(), NodeFileCatalog, "0", true, 0)))
                        {
                            allstr = sr.ReadToEnd();
                        }
                        if (allstr.ToLower().Contains("<html") && allstr.ToLower().Contains("</html>"))
                        {
                            path = GetHTMLPath(strFilePath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                        }
                        else
                        {
                            path = GetDocPath(strFilePath, SubNodeName, NodeType, NodeFileCatalog);
                        }
                    }
                    catch (Exception)
                    {
                        path = GetHTMLPath(strFilePath, treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
                    }

                }
                if (path.EndsWith("htm") || path.EndsWith("html"))
                {
                    hashTemp = "";
                }

                while (!isLoadComplete)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // Form pages (no file tag and type not "6") are rendered from the browser's
                // current content; other nodes use the PDF path from GetPDFFileReName.
                if (string.IsNullOrEmpty(hashTemp) && fileLx != "6")
                {
                    //页面生成完毕后，无法读取到节点信息，相应的节点生成的页面为空值

                    //处理加载失败的计数器
                    if (isWebLoadError)
                    {
                        throw new Exception("【" + nodeText + "】加载失败，请返回确认修改！如有疑问，请联系系统管理员！");
                    }
                    //当是HTMLNode时，我们将内容转换为一个新的HTML文件，为这个文件最大限度的添加更多的样式。
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<html>\r\n");
                    sb.Append("<head id=\"ctl00_Head1\">\r\n");
                    sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                    sb.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
                    sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                    sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                    sb.Append("</head>\r\n");
                    sb.Append("<body>\r\n");
                    webBrowser.Document.Encoding = "utf-8";
                    string bodystr = webBrowser.Document.Body.InnerHtml;
                    // The div that wraps the "DatePicker.htm" reference is cut out: from the last
                    // "<DIV" before it to the first "</DIV>" after it, where +6 covers the length
                    // of "</DIV>".
                    int index = bodystr.IndexOf("DatePicker.htm");
                    if (index > 0)
                    {
                        int sindex = bodystr.ToUpper().LastIndexOf("<DIV", index);
                        int endindex = bodystr.ToUpper().IndexOf("</DIV>", index);
                        string deletestr = bodystr.Substring(sindex, endindex - sindex + 6);
                        bodystr = bodystr.Replace(deletestr, "");
                    }

                    //处理textarea的样式
                    bodystr = new Regex("</textarea>", RegexOptions.IgnoreCase).Replace(bodystr, "</span>");
                    bodystr = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase).Replace(bodystr, "<span style='word-warp:break-word;word-break:break-all'>");

                    //去除BORDER-COLLAPSE样式
                    bodystr = new Regex("BORDER-COLLAPSE: collapse", RegexOptions.IgnoreCase).Replace(bodystr, "");
                    // From each input tag the value, type and class are taken, trying the quoted
                    // form first and then the unquoted form up to whitespace or ">". Example:
                    // <input type=text value=abc> matches "value=abc>", which trims to "abc", and
                    // type "text".
                    Regex inputregex = new Regex(@"<input[\s\S]*?>", RegexOptions.IgnoreCase);
                    foreach (Match m in inputregex.Matches(bodystr))
                    {
                        string ss = m.Value;
                        Match me = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ss);
                        if (me == null || string.IsNullOrEmpty(me.Value))
                        {
                            me = new Regex("value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ss);
                        }
                        string valueno = "";
                        if (me != null && !string.IsNullOrEmpty(me.Value))
                        {
                            valueno = me.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');//取Value
                        }
                        me = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ss);
                        if (me == null || string.IsNullOrEmpty(me.Value))
                        {
                            me = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ss);
                        }
                        string typeno = "";
                        if (me != null && !string.IsNullOrEmpty(me.Value))
                        {
                            typeno = me.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');//取Value
                        }
                        typeno = typeno.ToLower();

                        me = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(ss);
                        if (me == null || string.IsNullOrEmpty(me.Value))
                        {
                            me = new Regex("class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(ss);
                        }
                        string classno = "";
                        if (me != null && !string.IsNullOrEmpty(me.Value))
                        {
                            classno = me.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');//取Value
                        }
                        classno = classno.ToLower();

                        // Each visible input that has a value is replaced by a span showing that
                        // value; hidden, checkbox, radio and empty inputs are left as they are.
                        if (!string.IsNullOrEmpty(ss) && !string.IsNullOrEmpty(valueno) && !typeno.Contains("hidden") && !typeno.Contains("checkbox") && !typeno.Contains("radio"))
                        {
                            // String.Replace swaps every identical copy of this tag text, so
                            // duplicate inputs with equal markup are all replaced at once.
                            bodystr = bodystr.Replace(ss, "<span class=\"showtxtinfo\" >" + valueno + "</span>");
                        }

                    }

                    // Leftover "@.root" text in the body stops the conversion with an exception
                    // naming the node.
                    if (bodystr.Contains("@.root"))
                    {
                        throw new Exception("【" + nodeText + "】存在问题，请返回确认修改！如有疑问，请联系系统管理员！");
                    }
                    sb.Append(bodystr);

                    // A body attribute Landscape="true" makes the converter lay the PDF out in
                    // landscape.
                    bool IsLandscape = false;
                    if (webBrowser.Document.Body.GetAttribute("Landscape") == "true")
                    {
                        IsLandscape = true;
                    }
                    // A GUID name keeps each part unique; FileMode.CreateNew throws if the file
                    // already exists. GetBytes writes UTF-8 without a byte-order mark, matching
                    // the page's charset meta tag.
                    string htmlPath = strFilePath + System.Guid.NewGuid().ToString() + ".html";
                    FileStream fs = new FileStream(htmlPath, FileMode.CreateNew, FileAccess.Write);
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(data, 0, data.Length);
                    fs.Close();
                    // The PDF sits next to the HTML with ".pdf" appended, e.g. "<guid>.html.pdf".
                    tempPDFPath = htmlPath + ".pdf";

                    // A non-empty message from the converter is treated as failure and thrown.
                    string message = new ZtbFileExternalProxy().ConvertFile2PDF(htmlPath, tempPDFPath, IsLandscape, true);
                    if (!string.IsNullOrEmpty(message))
                    {
                        throw new Exception(message);
                    }

                    // Both hashes are recorded before the HTML file is deleted; the PDF is kept
                    // for merging.
                    string htmlHash = AlvoRioCA.HashFile(htmlPath);
                    string pdfHash = AlvoRioCA.HashFile(tempPDFPath);
                    AddValueToDT(dtHashTable, nodeText, htmlHash, pdfHash, NodeFileCatalog);
                    File.Delete(htmlPath);
                }
                else
                {
                    // Non-form nodes contribute their existing PDF, looked up by SubNodeName and
                    // catalog.
                    tempPDFPath = TBContext.ProjectFileInfo.GetPDFFileReName(SubNodeName, NodeFileCatalog);
                }
                strAllFileToMerge = strAllFileToMerge + "<file id='" + nIndex.ToString() + "' bname='" + treeView.SelectedNode.Text + "'>" + tempPDFPath + "</file>";
                nIndex += 1;
            }

            strAllFileToMerge += "</files>";
            //检查出来Hash重复的话
            if (!ChecKHashTable(dtHashTable))
            {
                throw new Exception("该菜单存在问题，请检查后生成！");
            }

            // Any earlier merged file with this name is deleted before MergePDF writes the new
            // one.
            string allFilePath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            FileOpi.Delete(allFilePath);

            //合并PDF所有的文件
            TBContext.FireDoProcess("转PDF", 85);
            // A non-empty merge message ends the progress at 100 and is thrown as
            // AlvorioMergePDFException.
            string message1 = MergePdfFiles.MergePDF(allFilePath, strAllFileToMerge, true, false, "", "");
            if (!String.IsNullOrEmpty(message1))
            {
                TBContext.FireDoProcess("", 100);
                throw new AlvorioMergePDFException(message1);
            }

            //将合并之后的PDF文件打包到.tbp压缩包中
            TBContext.FireDoProcess("保存", 90);
            // The merged PDF is stored in the project under OpenNodeName and FileCatalog.
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, allFilePath);

            TBContext.FireDoProcess("", 100);

        }

        /// <summary>
        /// 检查Hash是否重复
        /// </summary>
        /// <param name="dtHashTable"></param>
        /// <returns></returns>
        private bool ChecKHashTable(DataTable dtHashTable)
        {
            // ToTable(true, column) keeps distinct values only, so fewer rows than the table means
            // a repeated hash. Example: htmlHash h1, h2, h1 gives 2 < 3, so false. An empty table
            // returns true. HTML and PDF hashes are checked separately.
            if (dtHashTable.DefaultView.ToTable(true, "htmlHash").Rows.Count < dtHashTable.Rows.Count)
            {
                return false;
            }
            if (dtHashTable.DefaultView.ToTable(true, "pdfHash").Rows.Count < dtHashTable.Rows.Count)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
