/*
 * Handles two jobs for a document-info view: picking supporting material for the selected tree
 * node, and filling template cells. epbtnSel_Click treats the node's Tag as a material code. It
 * checks that QyXinYongList has rows, then opens one of two selector dialogs, depending on whether
 * BasicDB.ShowZhiLiaoIP contains "mirror". After OK it saves the file entry, works out a display
 * name and points the browser at a freshly built HTML page. GetCellValue resolves placeholder
 * strings into text, query results or link URLs, but only for a fixed set of area names and two
 * template codes; every other project goes to the base implementation. Both methods use the same
 * "mirror" test, and EscapeSql quotes values placed inside SQL literals.
 */
using Alvorio.CtlSkin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.HyZhiLiao;
using TorveRex.UI;
using AlvorioWinLib.Common;
namespace TorveRex.UI.MibeZo
{
    [TBUIAttribute("6", true)]
    [TBUIAttribute("5", true)]
    [TBUIAttribute("7", true)]
    [TBUIAttribute("14", true)]
    public class HyZhiLiaoInfo : TorveRex.UI.HyZhiLiao.HyZhiLiaoInfo
    {

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            // With no selected node, or a node without a Tag, there is no material code to work
            // with, so the click is ignored without a message.
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return;
            }
            string CLBM = treeView.SelectedNode.Tag.ToString();
            // Selection depends on records already synchronised into QyXinYongList. When the count
            // is zero, the user is told to run the credit-library sync first, and no dialog opens.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }
            // Codes starting with "A" always reach the selector. Any other code, including an
            // empty one, only goes on when the view has a TableName; otherwise the user is told
            // the form is filled in directly.
            if (string.IsNullOrEmpty(CLBM) || !CLBM.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(this.TableName))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }
            BaseForm dia = null;
            // The "mirror" check ignores case. Both dialogs receive the context, the code, the
            // TableName and the tblwhere filter, but only ZhiLiaoSelector also gets the node text
            // as TagName.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                dia = new ZhiLiaoSelector2();
                dia.TBContext = TBContext;
                ((ZhiLiaoSelector2)dia).CLBM = CLBM;
                ((ZhiLiaoSelector2)dia).TableName = this.TableName;
                ((ZhiLiaoSelector2)dia).tbwhere = tblwhere;
            }
            else
            {
                dia = new ZhiLiaoSelector();
                dia.TBContext = TBContext;
                ((ZhiLiaoSelector)dia).CLBM = CLBM;
                ((ZhiLiaoSelector)dia).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)dia).TableName = this.TableName;
                ((ZhiLiaoSelector)dia).tbwhere = tblwhere;
            }
            // Only an OK result saves anything or reloads the page; cancelling leaves the stored
            // file and the browser as they were.
            if (dia.ShowDialog() == DialogResult.OK)
            {
                // Records the node's file entry with an empty path and "0" before the page is
                // rebuilt; the same call repeats once the browser has been pointed at the new
                // page.
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");

                // The display name is resolved in three steps: NetZiLiao.CLMC for the code first,
                // then TBFileForm.fileCatalog where Filename equals the code if the first query
                // gave "", and finally the code itself if both came back empty.
                string name = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + EscapeSql(CLBM) + "'");
                if (name == "")
                {
                    name = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + EscapeSql(CLBM) + "'");
                }
                if (string.IsNullOrEmpty(name))
                {
                    name = CLBM;
                }

                // The temp folder is created on demand so that the following page generation has a
                // directory to use.
                string path = TBContext.TemplateTmpPath;
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // The inherited GetHTMLPath receives the temp folder, the node text, the code and
                // the resolved name, and the path it returns is loaded into the browser as a Uri.
                string htmlPath = GetHTMLPath(path, treeView.SelectedNode.Text.ToString(), CLBM, name);
                TBContext.CopyTempCtyle();
                webBrowser.Url = new Uri(htmlPath);
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
            }
        }

        protected override string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            // The custom resolution applies only when the project's AreaName is one of these
            // values or UseZBTempCode is one of the two codes; every other project is handled
            // entirely by base.GetCellValue.
            if(TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQQiDongXE" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_RuGao" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAn" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAnXEPT" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQNew" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQ" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiMen" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_Tongzhouwanzhuanqu" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_BinHai" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBYQDWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBWQDWFB")
            {
                // A null root view, or an index at or beyond its Count, yields an empty cell
                // instead of a lookup.
                if (rootdv == null)
                {
                    return "";
                }
                DataRowView drv = null;
                if (index < rootdv.Count)
                {
                    drv = rootdv[index];
                }
                if (drv == null)
                {
                    return "";
                }
                // The prefix "@root." is removed, so "@root.Name" becomes the column or token
                // "Name".
                if (val.StartsWith("@root"))
                {
                    val = val.Substring("@root.".Length);
                    if (val.Equals("CommonViewNodeName"))
                    {
                        // This token always shows the fixed link text "点击查看" (click to view),
                        // whatever the row holds.
                        return "点击查看";
                    }
                    if (val.Equals("UrlMeterialName"))
                    {
                        // The Type column may hold several codes separated by '★'; only the first
                        // is used, as a CLBM prefix. The CLMC values of matching Depth=2 rows in
                        // NetZiLiao are joined in CLBM order: names X and Y give "X,Y," and then
                        // "X,Y" after the trim. No match gives "".
                        string guid33 = rootdv[index]["Type"].ToString().Split(new char[]
					{
						'★'
					})[0];
                        DataView dv44 = TBContext.ProjectFileInfo.ExecuteDataView("select CLMC,CLBM from NetZiLiao where CLBM like '" + EscapeSql(guid33) + "%' and Depth=2 order by CLBM");
                        string MeterialName = "";
                        foreach (DataRowView drv2 in dv44)
                        {
                            MeterialName = MeterialName + drv2["CLMC"] + ",";
                        }
                        MeterialName = MeterialName.Trim(new char[]
					{
						','
					});
                        return MeterialName;
                    }
                    if (val.ToLower() == "url")
                    {
                        // In mirror mode the link comes from ZhiLiaoSelector2.QDGetMeterialLink.
                        // The unit id is the DanWeiGuid column when the root table has one,
                        // otherwise the row's own Guid, which is also passed as the file id.
                        if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                        {
                            DataRowView drv2 = rootdv[index];
                            string fileInfoGuid = drv2["Guid"].ToString();
                            string danweitype2 = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                            string guid33 = drv2["Type"].ToString().Split(new char[]
					            {
						            '★'
					            })[0];
                            string dwGuid = fileInfoGuid;
                            string TableName = this.TableName;
                            if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                            {
                                dwGuid = drv2["DanWeiGuid"].ToString();
                            }

                            return ZhiLiaoSelector2.QDGetMeterialLink(TBContext, dwGuid, fileInfoGuid, danweitype2, guid33, "", TableName);
                        }
                        // Without mirror, the URL groups FileIDs by Type. Itemdv, filtered to the
                        // row's Guid, supplies the distinct Types, and PicItemdv, filtered on Type
                        // and Guid, supplies each type's FileIDs. Both shared views keep these
                        // filters after the call returns.
                        Hashtable ht = new Hashtable();
                        Itemdv.RowFilter = "Guid='" + rootdv[index]["Guid"] + "'";

                        foreach (DataRowView drv2 in Itemdv)
                        {
                            string type = drv2["Type"].ToString();
                            if (!ht.ContainsKey(type))
                            {
                                ht.Add(type, "");
                                PicItemdv.RowFilter = "Type='" + type + "' and Guid='" + rootdv[index]["Guid"] + "'";
                                foreach (DataRowView drv3 in PicItemdv)
                                {
                                    ht[type] = ht[type].ToString() + drv3["FileID"] + ",";
                                }
                            }
                        }

                        // Types with no FileIDs are left out. For example, T1 with ids 3 and 4
                        // plus an empty T2 gives "T1=3,4&". Hashtable key order is unspecified, so
                        // parameter order can vary.
                        string rt = "";
                        foreach (string key in ht.Keys)
                        {
                            if (!string.IsNullOrEmpty(ht[key].ToString()))
                            {
                                rt = rt + key + "=" + ht[key].ToString().TrimEnd(new char[] { ',' }) + "&";
                            }
                        }

                        // A '?' is added only if the base lacks one, and the trailing '&' is
                        // trimmed: base B and "T1=3,4&" give "B?T1=3,4". With no FileIDs at all,
                        // the result is "B?".
                        string rtPath = TBContext.BasicDB.ShowZhiLiaoIP;
                        if (!rtPath.EndsWith("?"))
                        {
                            rtPath = rtPath + "?";
                        }
                        rtPath += rt;
                        rtPath = rtPath.TrimEnd(new char[] { '&' });
                        return rtPath;
                    }

                    if (val.ToLower() == "xh")
                    {
                        // "xh", in any case, is a 1-based row number: index 0 returns "1".
                        return Convert.ToString(index + 1);
                    }
                    // Any other name is read as a column of the current root row; a DBNull value
                    // becomes "" through ToString.
                    object obj = drv[val];
                    if (obj != null)
                    {
                        return obj.ToString();
                    }
                    return "";
                }
                if (val.StartsWith("@projectinfor"))
                {
                    val = val.Substring("@projectinfor.".Length);
                    // The text after "@projectinfor." is placed into the select list as a column
                    // name, and the single scalar result is returned.
                    return TBContext.ProjectFileInfo.ExecuteToString("select " + val + " from projectinfor");
                }
                else
                {
                    if (val.ToLower() == "@qyyejilist.url")
                    {
                        if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                        {
                            DataRowView drv2 = rootdv[index];
                            string fileInfoGuid = drv2["Guid"].ToString();
                            string danweitype2 = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                            // Mirror-mode company-performance links always use the fixed code
                            // "A5", with empty values for the last two arguments of
                            // GetMeterialLink.
                            string guid33 = "A5";
                            string dwGuid = fileInfoGuid;
                            if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                            {
                                dwGuid = drv2["DanWeiGuid"].ToString();
                            }

                            return ZhiLiaoSelector2.GetMeterialLink(TBContext, dwGuid, fileInfoGuid, danweitype2, guid33, "", "");
                        }
                        Hashtable ht = new Hashtable();
                        // Only qyyejilist rows for the current Guid with MyType=1 and IsNode<>0
                        // count. A second view over the same result table is re-filtered per Type
                        // so the outer loop is not disturbed, and empty FileIDs are skipped.
                        DataView dqQYYJ = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Type,FIleID from qyyejilist where guid='" + EscapeSql(drv["Guid"].ToString()) + "' and MyType=1 and IsNode<>0");
                        DataView serchDataView = new DataView(dqQYYJ.Table);
                        foreach (DataRowView drv2 in dqQYYJ)
                        {
                            string type = drv2["Type"].ToString();
                            if (!ht.ContainsKey(type))
                            {
                                ht.Add(type, "");
                                serchDataView.RowFilter = "Type='" + type + "'";
                                foreach (DataRowView drv3 in serchDataView)
                                {
                                    if (!string.IsNullOrEmpty(drv3["FileID"].ToString()))
                                    {
                                        ht[type] = ht[type].ToString() + drv3["FileID"] + ",";
                                    }
                                }
                            }
                        }
                        // The query string is assembled the same way as the root URL above: '?'
                        // ensured, one "Type=ids&" pair per non-empty type, and the final '&'
                        // trimmed.
                        string rtPath = TBContext.BasicDB.ShowZhiLiaoIP;
                        if (!rtPath.EndsWith("?"))
                        {
                            rtPath = rtPath + "?";
                        }
                        foreach (string key in ht.Keys)
                        {
                            if (!string.IsNullOrEmpty(ht[key].ToString()))
                            {
                                rtPath = rtPath + key + "=" + ht[key].ToString().TrimEnd(new char[] { ',' }) + "&";
                            }
                        }
                        rtPath = rtPath.TrimEnd(new char[] { '&' });
                        return rtPath;
                    }
                    else if (val.ToLower() == "@currentrow.url")
                    {
                        if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                        {
                            DataRowView drv2 = rootdv[index];
                            string fileInfoGuid = drv2["Guid"].ToString();
                            string danweitype2 = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                            string guid33 = drv2["Type"].ToString().Split(new char[]
                                                {
                                                    '★'
                                                })[0];
                            // The row code is mapped to a parent code before the link is built:
                            // A202 becomes A1; A702, A703 and A799 become A10; any other code
                            // longer than two characters loses its last two, so A1503 becomes A15.
                            // The full row Type is passed separately.
                            if (guid33 == "A202")
                            {
                                guid33 = "A1";
                            }
                            else if (guid33 == "A702" || guid33 == "A703" || guid33 == "A799")
                            {
                                guid33 = "A10";
                            }
                            else if (guid33.Length > 2)
                            {
                                guid33 = guid33.Substring(0, guid33.Length - 2);
                            }
                            string dwGuid = fileInfoGuid;
                            string guid11 = drv["Type"].ToString();
                            string TableName = this.TableName;
                            if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                            {
                                dwGuid = drv2["DanWeiGuid"].ToString();
                            }

                            return ZhiLiaoSelector2.GetMeterialLink(TBContext, dwGuid, fileInfoGuid, danweitype2, guid33, guid11, TableName);
                        }
                        // A fresh DataView over PicItemdv's table is filtered here, so PicItemdv's
                        // own RowFilter stays untouched. The Guid comes from a recursive
                        // "@root.Guid" lookup on the same row.
                        DataView serchDataView = new DataView(PicItemdv.Table);
                        string Guid1 = drv["Type"].ToString();
                        serchDataView.RowFilter = "Type='" + Guid1 + "'";
                        string Guid2 = GetCellValue(rootdv, Itemdv, index, "@root.Guid");
                        serchDataView.RowFilter += " and Guid='" + Guid2 + "'";
                        // Only this row's Type becomes a parameter, and the "Type=" part is kept
                        // even when no FileID is found.
                        string rt_1 = Guid1 + "=";
                        foreach (DataRowView drv2 in serchDataView)
                        {
                            if (!string.IsNullOrEmpty(drv2["FileID"].ToString()))
                            {
                                rt_1 = rt_1 + drv2["FileID"] + ",";
                            }
                        }
                        rt_1 = rt_1.TrimEnd(new char[] { ',' });
                        string rtPath = TBContext.BasicDB.ShowZhiLiaoIP;
                        // The whole base address is lowercased, and MirrorZiLiao.aspx is swapped
                        // for ShowZiLiao.aspx: "B/MirrorZiLiao.aspx" becomes "b/ShowZiLiao.aspx".
                        rtPath = rtPath.ToLower().Replace("MirrorZiLiao.aspx".ToLower(), "ShowZiLiao.aspx");
                        if (!rtPath.EndsWith("?"))
                        {
                            rtPath = rtPath + "?";
                        }
                        rtPath = rtPath.TrimEnd(new char[] { '&' });
                        rtPath += rt_1;
                        return rtPath;
                    }
                    else if (val.ToLower() == "@qyaqsclist.zhengshubm")
                    {
                        // Returns the first ZhengShuBM stored in qyaqsclist for the row's Guid, or
                        // "" when there is none.
                        DataView dqQYAQSC = TBContext.ProjectFileInfo.ExecuteDataView("SELECT ZhengShuBM from qyaqsclist where guid='" + EscapeSql(drv["Guid"].ToString()) + "'");
                        if (dqQYAQSC.Count == 0)
                        {
                            return "";
                        }
                        else
                        {
                            return dqQYAQSC[0]["ZhengShuBM"].ToString();
                        }
                    }
                    else
                    {
                        // Everything after the first dot names a column of the current root row:
                        // "@x.Name" reads "Name". A string with no dot is used whole, because
                        // IndexOf returns -1.
                        string col = val.Substring(val.IndexOf(".") + 1);
                        if (drv == null)
                        {
                            return "";
                        }
                        object obj = drv[col];
                        if (obj != null)
                        {
                            return obj.ToString();
                        }
                        return "";
                    }
                }
            }
           return base.GetCellValue(rootdv, Itemdv, index, val);
        }
    }
}
