/*
 * Customises a material-info screen by overriding three members of its base class. SetbtnStatus
 * switches buttons and panels on or off, depending on whether QyXinYongList has rows, whether
 * files under the current catalog are Word documents, and configuration values. epbtnSel_Click
 * checks the selected tree node, opens one of two selector dialogs, and on OK saves the file,
 * works out a material name, builds an HTML page and loads it into the web browser. GetCellValue
 * turns template tokens such as "@root.Field" into cell text, including viewer links built from
 * ShowZhiLiaoIP. The selected node's Tag is shared state: the text before '★' is the material code
 * and the optional text after it is the name.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.HyZhiLiao;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.TelmeLin
{
    [TorveRex.Bizlogic.TBUI("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        protected override void SetbtnStatus()
        {
            ShowFetchHuiYuanDate();
            // If QyXinYongList has any row, the sync button is hidden and the select and refresh
            // buttons are shown; with no rows it is the other way round, so picking is offered
            // only once data has been synced.
            if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList", null) != 0)
            {
                this.btnHuiYuan.Visible = false;
                this.epbtnSel.Visible = true;
                this.epbtnRefresh.Visible = true;
            }
            else
            {
                this.btnHuiYuan.Visible = true;
                this.epbtnSel.Visible = false;
                this.epbtnRefresh.Visible = false;
            }

            // bShow starts true and only becomes false when WebServiceIP is set and some file
            // under this catalog is not a Word document; while it is true the message panels are
            // hidden and the tree fills the space.
            bool bShow = true;
            if (string.IsNullOrEmpty(TBContext.BasicDB.WebServiceIP) == false)
            {
                // Single quotes are doubled so the catalog can sit inside the LIKE literal, and
                // the trailing % matches the catalog and every catalog that starts with it.
                var dt = TBContext.ProjectFileInfo.ExecuteDataView($"select FileName,FileCatalog from TBFileForm where DisplayType = 24 and FileCatalog like '{(this.FileCatalog ?? "").Replace("'", "''")}%' order by FileCatalog", null); //排序获取真实目录
                foreach (DataRowView item in dt)
                {
                    string filePath = TBContext.ProjectFileInfo.GetFile(item["FileName"].ToString(), item["FileCatalog"].ToString(), "0");
                    // The first non-Word file ends the scan, because one such file is enough to
                    // keep the panels visible.
                    if (ComFunction.IsWord(filePath) == false)
                    {
                        bShow = false;
                        break;
                    }
                }
            }

            // The template code comparison hides the panels even when bShow is false.
            if (bShow == true || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZTYWFB")
            {
                this.panel3.Visible = false;
                this.panMsg.Visible = false;
                this.treeView.Dock = DockStyle.Fill;
            }

            // This check is separate from the one above, so T_SHOW_QUrl "1" hides the link label
            // and message panel even when the tree layout was left unchanged.
            if (TBContext.BasicDB.T_SHOW_QUrl == "1")
            {
                this.lbkHYInfo.Visible = false;
                this.panMsg.Visible = false;
            }
            // Processes pending window messages so the visibility changes are painted before the
            // method returns.
            Application.DoEvents();
        }

        protected override void epbtnSel_Click(object sender, System.EventArgs e)
        {
            // With no selected node or no Tag, nothing can be picked, so the click is ignored.
            if (this.treeView.SelectedNode == null || this.treeView.SelectedNode.Tag == null)
            {
                return;
            }
            // For a Tag of "A5★Name", CLBM is "A5"; for a Tag without '★', CLBM is the whole Tag.
            string CLBM = this.treeView.SelectedNode.Tag.ToString().Split('★')[0];
            string fileLX = TBContext.ProjectFileInfo.GetFileLX(this.SubNodeName, this.NodeFileCatalog);//取的节点的类型

            string fileTag = TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX); //获取需要直接导入的类型
            // Nodes whose file type maps to a direct-import tag, or whose type is "6", are turned
            // away with a warning that points to the import button.
            if (string.IsNullOrEmpty(fileTag) == false || fileLX == "6")
            {
                MsgBoxA.ShowWarning("此节点无需挑选材料，请直接通过【导入文档】按钮将编制好的文档进行导入！");
                return;
            }

            // With no synced rows there is nothing to choose from, so the user is told to sync
            // first.
            int ccount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList", null);
            if (ccount == 0)
            {
                MsgBoxA.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }

            // Empty codes and codes not starting with "A" go on only when a TableName exists;
            // otherwise the node is a form to fill in directly. Codes starting with "A" skip this
            // check.
            if (string.IsNullOrEmpty(CLBM) || CLBM.StartsWith("A") == false)
            {
                if (string.IsNullOrEmpty(this.TableName))
                {
                    MsgBoxA.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }

            BaseForm frm = null;
            // The case-insensitive "mirror" test on ShowZhiLiaoIP is the same test GetCellValue
            // uses, so the dialog and the generated links follow the same mode; only the
            // ZhiLiaoSelector branch also gets the node text as TagName.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                frm = new ZhiLiaoSelector2();
                ((ZhiLiaoSelector2)frm).TBContext = TBContext;
                ((ZhiLiaoSelector2)frm).CLBM = CLBM;
                ((ZhiLiaoSelector2)frm).TableName = TableName;
                ((ZhiLiaoSelector2)frm).tbwhere = tblwhere;
            }
            else
            {
                frm = new TorveRex.UI.HyZhiLiao.ZhiLiaoSelector();
                frm.TBContext = TBContext;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector)frm).CLBM = CLBM;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector)frm).TagName = this.treeView.SelectedNode.Text;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector)frm).TableName = TableName;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector)frm).tbwhere = tblwhere;

            }

            // Everything after this runs only when the dialog returns OK; SaveFile is called both
            // before and after the browser is pointed at the new page.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //保存文件信息
                TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, FileCatalog, "");
                // The name comes from the Tag if one follows '★'; otherwise from NetZiLiao by
                // code, then from TBFileForm's catalog by file name, and finally the code itself.
                // Example: a Tag of "A5" with no matching rows gives CLMC "A5".
                string CLMC = "";
                if (this.treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                {
                    CLMC = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                {
                    CLMC = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + CLBM.Replace("'", "''") + "'", null);
                    if (CLMC == "")
                    {
                        CLMC = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + CLBM.Replace("'", "''") + "'", null);
                    }
                    if (string.IsNullOrEmpty(CLMC))
                    {
                        CLMC = CLBM;
                    }
                }

                //读取材料对应的HTML
                string tmpfolder = TBContext.TemplateTmpPath;
                // The temporary folder is created first so that GetHTMLPath has somewhere to put
                // the page it returns.
                if (!Directory.Exists(tmpfolder))
                {
                    Directory.CreateDirectory(tmpfolder);
                }
                string htmfile = GetHTMLPath(tmpfolder, this.treeView.SelectedNode.Text.ToString(), CLBM, CLMC);
                TBContext.CopyTempCtyle();

                // The returned path is wrapped in a Uri so the browser can open the local file.
                this.webBrowser.Url = new Uri(htmfile);
                TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, FileCatalog, "");
            }
        }

        //单位获取Url等值
        protected override string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            // An empty string is returned when there is no root view or when index is not below
            // rootdv.Count.
            if (rootdv == null)
            {
                return "";
            }
            DataRowView dr = null;
            if (index < rootdv.Count)
            {
                dr = rootdv[index];
            }
            if (dr == null)
            {
                return "";
            }
            // The prefix is matched as "@root" but then cut at the length of "@root.", so tokens
            // are expected in the form "@root.Field".
            if (val.StartsWith("@root"))
            {
                string fieldName = val.Substring("@root.".Length);
                if (fieldName.Equals("CommonViewNodeName"))
                {
                    return "点击查看";
                }
                // Joins the CLMC values of depth-2 NetZiLiao rows whose code starts with the
                // selected code, in code order; rows "X" and "Y" give "X,Y" once the trailing
                // comma is trimmed.
                if (fieldName.Equals("UrlMeterialName"))
                {
                    string CLBM = this.treeView.SelectedNode.Tag.ToString().Split('★')[0];
                    DataView des = TBContext.ProjectFileInfo.ExecuteDataView($"select CLMC,CLBM from NetZiLiao where CLBM like '{CLBM.Replace("'", "''")}%' and Depth=2 order by CLBM");
                    string CLMCS = "";
                    foreach (DataRowView d in des)
                    {
                        CLMCS = CLMCS + d["CLMC"] + ",";
                    }
                    CLMCS = CLMCS.Trim(',');
                    return CLMCS;
                }
                // The "url" field name is matched case-insensitively; the two template codes below
                // get an inert javascript link instead of a viewer address.
                if (fieldName.ToLower() == "url")
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB")
                    {
                        return "javascript:void(0)";
                    }
                    if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))//挑选答标文件
                    {
                        //单位挑选
                        DataRowView drOne = rootdv[index];
                        string Guid = drOne["Guid"].ToString();
                        string DanWeiLX = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        string CLBM = this.treeView.SelectedNode.Tag.ToString().Split('★')[0];
                        string DWGuid = Guid;
                        string TableClass = this.TableName;
                        // When the root rows carry a DanWeiGuid column, it is used as the unit id,
                        // while the row's own Guid is still passed separately.
                        if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                        {
                            DWGuid = drOne["DanWeiGuid"].ToString(); //单位Guid
                        }

                        return ZhiLiaoSelector2.GetMeterialLink(TBContext, DWGuid, Guid, DanWeiLX, CLBM, "", TableClass);
                    }

                    // Maps each Type found in Itemdv for this row's Guid to a comma list of
                    // FileIDs taken from PicItemdv; each Type is collected once. Both views keep
                    // the RowFilter set here after the method returns.
                    Hashtable ht = new Hashtable();//使用Hast表(HTML页面使用)
                    Itemdv.RowFilter = "Guid='" + rootdv[index]["Guid"] + "'";
                    foreach (DataRowView d in Itemdv)
                    {
                        string Type = d["Type"].ToString();
                        if (ht.ContainsKey(Type) == false)
                        {
                            ht.Add(Type, "");
                            this.PicItemdv.RowFilter = "Type='" + Type + "' and Guid='" + rootdv[index]["Guid"] + "'";
                            foreach (DataRowView pic in PicItemdv)
                            {
                                ht[Type] = ht[Type].ToString() + pic["FileID"] + ",";
                            }
                        }
                    }
                    string url = "";
                    // Types with no FileIDs are left out. Hashtable keys have no fixed order, so
                    // the order of the parameters can vary. Example: base "B" and {T1: "5,6,"}
                    // give "B?T1=5,6".
                    foreach (string s in ht.Keys)
                    {
                        if (string.IsNullOrEmpty(ht[s].ToString()) == false)
                        {
                            url = url + s + "=" + ht[s].ToString().TrimEnd(',') + "&";
                        }
                    }
                    string retUrl = this.TBContext.BasicDB.ShowZhiLiaoIP;
                    if (retUrl.EndsWith("?") == false)
                    {
                        retUrl = retUrl + "?";
                    }
                    retUrl = retUrl + url;
                    // Removes the last '&'; if no Type had FileIDs, the result is the base address
                    // ending in "?".
                    retUrl = retUrl.TrimEnd('&');

                    return retUrl;
                }
                else if (fieldName.ToLower() == "xh")
                {
                    // Row number counted from one: index 0 gives "1".
                    return Convert.ToString(index + 1);
                }
                else
                {
                    // Any other field is read from the current root row; a DBNull value becomes an
                    // empty string through ToString.
                    object obj1 = dr[fieldName];
                    return (obj1 == null) ? "" : obj1.ToString();
                }
            }
            else if (val.StartsWith("@projectinfor"))
            {
                // The text after "@projectinfor." is used as the column name in a query on the
                // projectinfor table.
                string fieldName = val.Substring("@projectinfor.".Length);
                return TBContext.ProjectFileInfo.ExecuteToString("select " + fieldName + " from projectinfor", null);
            }
            else if (val.ToLower() == "@qyyejilist.url")
            {
                // In mirror mode the material code is fixed at "A5" and no table class is passed.
                // Otherwise FileIDs come from qyyejilist rows for this Guid with MyType 1 and
                // IsNode not 0, and empty FileIDs are skipped.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))//挑选答标文件
                {
                    //单位挑选
                    DataRowView drOne = rootdv[index];
                    string Guid = drOne["Guid"].ToString();
                    string DanWeiLX = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    string CLBM = "A5";
                    string DWGuid = Guid;
                    if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                    {
                        DWGuid = drOne["DanWeiGuid"].ToString(); //单位Guid
                    }

                    return ZhiLiaoSelector2.GetMeterialLink(TBContext, DWGuid, Guid, DanWeiLX, CLBM, "", "");
                }

                Hashtable ht = new Hashtable();//使用Hast表(HTML页面使用)
                DataView Picdv = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Type,FIleID from qyyejilist where guid='" + dr["Guid"].ToString().Replace("'", "''") + "' and MyType=1 and IsNode<>0");
                // A second view over the same table is filtered by Type, so the outer loop over
                // Picdv keeps running unchanged while each Type is gathered.
                DataView itemdv = new DataView(Picdv.Table);
                foreach (DataRowView d in Picdv)
                {
                    string Type = d["Type"].ToString();
                    if (ht.ContainsKey(Type) == false)
                    {
                        ht.Add(Type, "");
                        itemdv.RowFilter = "Type='" + Type + "'";
                        foreach (DataRowView pic in itemdv)
                        {
                            if (string.IsNullOrEmpty(pic["FileID"].ToString()) == false)
                            {
                                ht[Type] = ht[Type].ToString() + pic["FileID"] + ",";
                            }
                        }
                    }
                }
                string url = "";
                string retUrl = this.TBContext.BasicDB.ShowZhiLiaoIP;
                if (retUrl.EndsWith("?") == false)
                {
                    retUrl = retUrl + "?";
                }
                foreach (string s in ht.Keys)
                {
                    if (string.IsNullOrEmpty(ht[s].ToString()) == false)
                    {
                        url = url + s + "=" + ht[s].ToString().TrimEnd(',') + "&";
                    }
                }
                retUrl = retUrl + url;
                retUrl = retUrl.TrimEnd('&');
                return retUrl;
            }
            else if (val.ToLower() == "@currentrow.url")
            {
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))//挑选答标文件
                {
                    //单位挑选
                    DataRowView drOne = rootdv[index];
                    string Guid = drOne["Guid"].ToString();
                    string DanWeiLX = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    string CLBM = this.treeView.SelectedNode.Tag.ToString().Split('★')[0];
                    string DWGuid = Guid;
                    // Unlike the "@root.url" branch, this link carries the current row's Type as
                    // the file type.
                    string fileType = dr["Type"].ToString();
                    string table = this.TableName;
                    if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                    {
                        DWGuid = drOne["DanWeiGuid"].ToString(); //单位Guid
                    }

                    return ZhiLiaoSelector2.GetMeterialLink(TBContext, DWGuid, Guid, DanWeiLX, CLBM, fileType, table);
                }

                DataView itemdv = new DataView(PicItemdv.Table);
                string Type = dr["Type"].ToString();
                itemdv.RowFilter = "Type='" + Type + "'";
                // The row Guid is read by calling this method again with "@root.Guid", which ends
                // in the plain field-lookup branch.
                string rowGuid = GetCellValue(rootdv, Itemdv, index, "@root.Guid");
                itemdv.RowFilter = itemdv.RowFilter + " and Guid='" + rowGuid + "'";
                string urlTmp = Type + "=";
                foreach (DataRowView pic in itemdv)
                {
                    if (string.IsNullOrEmpty(pic["FileID"].ToString()) == false)
                    {
                        urlTmp = urlTmp + pic["FileID"] + ",";
                    }
                }
                urlTmp = urlTmp.TrimEnd(',');
                string ressUrl = this.TBContext.BasicDB.ShowZhiLiaoIP;
                // The whole base address is lowercased before the page name is swapped. Example:
                // "H/MirrorZiLiao.aspx" becomes "h/ShowZiLiao.aspx", and then
                // "h/ShowZiLiao.aspx?T=1,2".
                ressUrl = ressUrl.ToLower().Replace("MirrorZiLiao.aspx".ToLower(), "ShowZiLiao.aspx");
                if (ressUrl.EndsWith("?") == false)
                {
                    ressUrl = ressUrl + "?";
                }
                ressUrl = ressUrl.TrimEnd('&');
                // The "Type=" part is appended even when no FileIDs were found, which gives a
                // parameter like "T=".
                ressUrl += urlTmp;

                return ressUrl;
            }
            else if (val.ToLower() == "@qyaqsclist.zhengshubm")
            {
                //证书编码
                DataView zsdv = TBContext.ProjectFileInfo.ExecuteDataView("SELECT ZhengShuBM from qyaqsclist where guid='" + dr["Guid"].ToString().Replace("'", "''") + "'");
                // A row with no certificate record gives an empty string; otherwise the first
                // record's code is used.
                if (zsdv.Count == 0)
                {
                    return "";
                }
                return zsdv[0]["ZhengShuBM"].ToString();

            }
            else
            {
                // The column name is the text after the first '.'; "@x.Name" gives "Name", and a
                // token without '.' is used whole, because IndexOf returns -1.
                string tmp = val.Substring(val.IndexOf(".") + 1);
                if (dr == null)
                {
                    return "";
                }
                object obj1 = dr[tmp];
                return (obj1 == null) ? "" : obj1.ToString();
            }
        }
    }
}
