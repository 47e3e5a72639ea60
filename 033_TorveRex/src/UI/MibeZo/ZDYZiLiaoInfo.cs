/*
 * Extends the base ZDYZiLiaoInfo view with its own loading, selection and cell-filling rules.
 * ShowLoad hides buttons for two template codes. It also collapses the side panels unless some
 * catalog file under the current FileCatalog starts like HTML or ASPX, which CheckFileType judges
 * from the first two bytes through the FileExtension enum. epbtnSel_Click opens one of two
 * selector dialogs depending on whether ShowZhiLiaoIP contains "mirror", then saves the file and
 * points the browser at a page from GetHTMLPath. For a fixed set of area names and template codes,
 * GetCellValue turns placeholders such as "@root.url" into text or links built from project
 * tables; other projects use the base behaviour.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.HyZhiLiao;
using AlvorioWinLib.Common;
using AlvorioWinLib.Controls.UIControls;

namespace TorveRex.UI.MibeZo
{
    [TBUIAttribute("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        /// <summary>
        /// Each value is the decimal text of a file's first byte followed by the decimal text of
        /// its second byte, read as one number; DOC, DOCX and XLSX share one value, so
        /// CheckFileType cannot tell them apart.
        /// </summary>
        public enum FileExtension
        {
            tif = 7373,
            jpg = 255216,
            gif = 7173,
            bmp = 6677,
            png = 13780,
            pdf = 3780,
            rar = 8297,
            zip = 8075,
            DOC = 208207,
            DOCX = 208207,
            XLSX = 208207,
            HTML = 6033,
            ASPX = 239187,
        }
        public override void ShowLoad()
        {
            base.ShowLoad();

            // SetbtnStatusGZ runs only for these two template codes; it also collapses the same
            // panels that the check below may hide.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GZXETY" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NXGYZQWFWJZSGYFB")
            {
                SetbtnStatusGZ();
            }

            // This flag starts true and becomes false only at the first catalog file that
            // CheckFileType accepts; with no WebServiceIP no file is checked, so the panels are
            // always hidden.
            bool havenohtmlfile = true;
            if (!string.IsNullOrEmpty(TBContext.BasicDB.WebServiceIP))
            {
                // Selects DisplayType 24 rows whose FileCatalog begins with this form's
                // FileCatalog; each row is resolved to a local path, and the loop stops at the
                // first HTML or ASPX match.
                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType = 24 and FileCatalog like '" + SqlValue(FileCatalog) + "%' order by FileCatalog");
                foreach (DataRowView dr in dvTBFileForm)
                {
                    string filenamezhiliao = TBContext.ProjectFileInfo.GetFile(dr["FileName"].ToString(), dr["FileCatalog"].ToString(), "0", true, 0);
                    if (CheckFileType(filenamezhiliao))
                    {
                        havenohtmlfile = false;
                        break;
                    }
                }
            }
            if (havenohtmlfile)
            {
                panel3.Visible = false;
                panMsg.Visible = false;
                treeView.Dock = DockStyle.Fill;
            }
        }
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
                return;
            // A node tag holds a code, optionally followed by '★' and a display name; the first
            // part becomes the selector's CLBM.
            string czfullclbm = treeView.SelectedNode.Tag.ToString().Split('★')[0];
            string lx = TBContext.ProjectFileInfo.GetFileLX(SubNodeName, NodeFileCatalog);
            // If the file tag for lx is non-empty, or lx is "6", the user gets a warning and no
            // dialog opens.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetFileTagByFileLx(lx)) || lx == "6")
            {
                MsgBox.ShowWarning("此结点不需要挑选，可直接导入！");
                return;
            }
            // If QyXinYongList is empty, the user is told to synchronise first and no dialog
            // opens.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }
            //如果czfullclbm 为空或不是云库内资料，并且tablename为空，则提示不需要挑选。（处理没有选择结点的情况）
            if (string.IsNullOrEmpty(czfullclbm) || (!czfullclbm.StartsWith("A")))
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }


            BaseForm frm = null;
            // This case-insensitive "mirror" check is the same test GetCellValue uses, so the
            // dialog chosen here matches the link format the cells produce later.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                frm = new ZhiLiaoSelector2();
                frm.TBContext = TBContext;
                ((ZhiLiaoSelector2)frm).CLBM = czfullclbm;
                ((ZhiLiaoSelector2)frm).TableName = TableName;
                ((ZhiLiaoSelector2)frm).tbwhere = tblwhere;//用于单子或补遗的数据的查询
            }
            else
            {
                frm = new ZhiLiaoSelector();
                frm.TBContext = TBContext;
                ((ZhiLiaoSelector)frm).CLBM = czfullclbm;
                ((ZhiLiaoSelector)frm).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)frm).TableName = TableName;
                ((ZhiLiaoSelector)frm).tbwhere = tblwhere;//用于单子或补遗的数据的查询
            }
            // Saving and refreshing happen only on an OK result; the file is saved once before the
            // page is rebuilt and again after navigation.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
                string zl_name = "";
                // The display name comes from the tag's second part when there is one; otherwise
                // it is the NetZiLiao CLMC for the code, then a TBFileForm fileCatalog whose
                // Filename equals the code, and finally the code itself.
                if (treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                {
                    zl_name = treeView.SelectedNode.Tag.ToString().Split('★')[1];
                }
                else
                {
                    zl_name = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + SqlValue(czfullclbm) + "'");
                    if (zl_name == "")
                    {
                        zl_name = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + SqlValue(czfullclbm) + "'");
                    }
                    if (string.IsNullOrEmpty(zl_name))
                    {
                        zl_name = czfullclbm;
                    }
                }

                string filepath = TBContext.TemplateTmpPath;
                // TemplateTmpPath is created if it is missing, before GetHTMLPath is given it as
                // the target folder.
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                string file1 = GetHTMLPath(filepath, treeView.SelectedNode.Text.ToString(), czfullclbm, zl_name);
                TBContext.CopyTempCtyle();
                webBrowser.Url = new Uri(file1);
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "");
            }
        }
        protected override string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            // Only these area names and template codes get the custom resolution below; every
            // other project falls through to base.GetCellValue.
            if ((TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQQiDongXE")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_RuGao")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAn")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAnXEPT")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQNew")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQ")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiMen")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_Tongzhouwanzhuanqu")
                || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_BinHai")
                || (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBYQDWFB")
                || (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBWQDWFB"))
            {
                // A null view, or an index at or past the row count, yields an empty cell instead
                // of an exception.
                if (rootdv == null)
                    return "";
                DataRowView drow = null;
                if (index < rootdv.Count)
                    drow = rootdv[index];
                if (drow == null)
                {
                    return "";
                }
                // Placeholders of the form "@root.Column" read from the current root row, and a
                // few column names are handled specially.
                if (val.StartsWith("@root"))
                {
                    string clname = val.Substring("@root.".Length);
                    if (clname.Equals("CommonViewNodeName"))
                        return "点击查看";
                    // UrlMeterialName lists the CLMC of depth-2 NetZiLiao entries whose code
                    // starts with the selected node's code; two matching rows named X and Y give
                    // "X,Y" once the trailing comma is trimmed.
                    if (clname.Equals("UrlMeterialName"))
                    {
                        //参考图集 or 一般资料
                        string clbm = treeView.SelectedNode.Tag.ToString().Split('★')[0];
                        //查询子节点
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select CLMC,CLBM from NetZiLiao where CLBM like '" + SqlValue(clbm) + "%' and Depth=2 order by CLBM");
                        string names = "";
                        foreach (DataRowView dr in dv) {
                            names += dr["CLMC"]?.ToString() + ",";
                        }
                        names = names.Trim(',');
                        return names;
                    }
                    if (clname.ToLower() == "url")
                    {
                        // When the address contains "mirror", ZhiLiaoSelector2.QDGetMeterialLink
                        // builds the link; it uses the row's DanWeiGuid column when the table has
                        // one and the row Guid otherwise.
                        if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                        {
                            DataRowView dr = rootdv[index];
                            string rowguid = dr["Guid"].ToString();

                            string dwtype = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                            string clbm = treeView.SelectedNode.Tag.ToString().Split('★')[0];
                            string ReGuid = rowguid;
                            string tblName = TableName;
                            if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                            {
                                ReGuid = dr["DanWeiGuid"].ToString();
                            }
                            return ZhiLiaoSelector2.QDGetMeterialLink(TBContext,ReGuid, rowguid, dwtype, clbm, "", tblName);
                        }
                        // Otherwise FileIDs are grouped by Type. Itemdv, filtered to this row's
                        // Guid, supplies the distinct types, and PicItemdv, filtered by type and
                        // Guid, supplies the IDs for each type. Both filters stay set on these
                        // shared views after the method returns.
                        Hashtable table = new Hashtable();
                        Itemdv.RowFilter = "Guid='" + rootdv[index]["Guid"] + "'";
                        foreach (DataRowView row in Itemdv)
                        {
                            string type = row["Type"].ToString();
                            if (!table.ContainsKey(type))
                            {
                                table.Add(type, "");
                                PicItemdv.RowFilter = "Type='" + type + "' and Guid='" + rootdv[index]["Guid"] + "'";
                                foreach (DataRowView itemrow in PicItemdv)
                                {
                                    table[type] += itemrow["FileID"] + ",";
                                }
                            }
                        }
                        // Each type that has IDs becomes "type=id1,id2&", in Hashtable enumeration
                        // order rather than insertion order. For base "B", type T with FileIDs 5
                        // and 6 gives "B?T=5,6" once the trailing '&' is trimmed.
                        string param = "";
                        foreach (string ztype in table.Keys)
                        {
                            if (!string.IsNullOrEmpty(table[ztype].ToString()))
                            {
                                param += ztype + "=" + table[ztype].ToString().TrimEnd(',') + "&";
                            }
                        }
                        string url = TBContext.BasicDB.ShowZhiLiaoIP;
                        if (!url.EndsWith("?"))
                            url += "?";
                        url += param;
                        url = url.TrimEnd('&');
                        return url;
                    }
                    // "xh" is the row number counted from 1, so index 0 shows "1".
                    if (clname.ToLower() == "xh")
                        return index + 1 + "";
                    // Any other name is read directly from the root row's column of that name.
                    object o = drow[clname];
                    return o?.ToString() ?? "";
                }
                if (val.StartsWith("@projectinfor"))
                {
                    string clname = val.Substring("@projectinfor.".Length);
                    // Returns the named projectinfor column as a single string through
                    // ExecuteToString.
                    return TBContext.ProjectFileInfo.ExecuteToString("select " + clname + " from projectinfor");
                }
                if (val.ToLower() == "@qyyejilist.url")
                {
                    // Mirror links for this placeholder always use code "A5" with no table name,
                    // and they go through GetMeterialLink rather than QDGetMeterialLink.
                    if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                    {
                        DataRowView dr = rootdv[index];
                        string rowguid = dr["Guid"].ToString();

                        string dwtype = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        string clbm = "A5";
                        string ReGuid = rowguid;
                        string tblName = "";
                        if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                        {
                            ReGuid = dr["DanWeiGuid"].ToString();
                        }
                        return ZhiLiaoSelector2.GetMeterialLink(TBContext,ReGuid, rowguid, dwtype, clbm, "", tblName);
                    }
                    Hashtable table = new Hashtable();
                    // Non-mirror links collect the qyyejilist rows for the row's Guid that have
                    // MyType=1 and IsNode<>0; empty FileIDs are skipped below.
                    DataView dvQySet = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Type,FIleID from qyyejilist where guid='" + SqlValue(drow["Guid"]?.ToString()) + "' and MyType=1 and IsNode<>0");
                    // A second view over the same table is filtered by type, so the view being
                    // enumerated keeps all its rows.
                    DataView dvQy = new DataView(dvQySet.Table);
                    foreach (DataRowView row in dvQySet)
                    {
                        string type = row["Type"].ToString();
                        if (!table.ContainsKey(type))
                        {
                            table.Add(type, "");
                            dvQy.RowFilter = "Type='" + type + "'";
                            foreach (DataRowView itemrow in dvQy)
                            {
                                if (!string.IsNullOrEmpty(itemrow["FileID"].ToString()))
                                    table[type] += itemrow["FileID"] + ",";
                            }
                        }
                    }
                    string url = TBContext.BasicDB.ShowZhiLiaoIP;
                    if (!url.EndsWith("?"))
                        url += "?";
                    // Uses the same "type=ids&" format as the root url case, appended directly to
                    // the base address.
                    foreach (string ztype in table.Keys)
                    {
                        if (!string.IsNullOrEmpty(table[ztype].ToString()))
                        {
                            url += ztype + "=" + table[ztype].ToString().TrimEnd(',') + "&";
                        }
                    }
                    url = url.TrimEnd('&');
                    return url;
                }
                if (val.ToLower() == "@currentrow.url")
                {
                    if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                    {
                        DataRowView dr = rootdv[index];
                        string rowguid = dr["Guid"].ToString();

                        string dwtype = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        string clbm = treeView.SelectedNode.Tag.ToString().Split('★')[0];
                        string ReGuid = rowguid;
                        string type = drow["Type"].ToString();
                        string tblName = TableName;
                        if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                        {
                            ReGuid = dr["DanWeiGuid"].ToString();
                        }
                        return ZhiLiaoSelector2.GetMeterialLink(TBContext,ReGuid, rowguid, dwtype, clbm, type, tblName);
                    }
                    
                    // Non-mirror links use only the current row's Type. A fresh view over
                    // PicItemdv's table is filtered by that type and by the Guid from a recursive
                    // "@root.Guid" lookup, which resolves to the row's Guid column.
                    DataView dv = new DataView(PicItemdv.Table);
                    string type2 = drow["Type"].ToString();
                    dv.RowFilter = "Type='" + type2 + "'";
                    string guId = GetCellValue(rootdv, Itemdv, index, "@root.Guid");
                    dv.RowFilter = dv.RowFilter + " and Guid='" + guId + "'";
                    // The parameter keeps its "type=" prefix even when no FileID is found, so type
                    // T with no files ends the link with "?T=".
                    string param = type2 + "=";
                    foreach (DataRowView dataRowView in dv)
                    {
                        if (!string.IsNullOrEmpty(dataRowView["FileID"].ToString()))
                            param = param + dataRowView["FileID"] + ",";
                    }
                    param = param.TrimEnd(',');
                    string url = TBContext.BasicDB.ShowZhiLiaoIP;
                    // The whole base address is lowercased here, and any "mirrorziliao.aspx" is
                    // replaced by "ShowZiLiao.aspx".
                    url = url.ToLower().Replace("MirrorZiLiao.aspx".ToLower(), "ShowZiLiao.aspx");
                    if (!url.EndsWith("?"))
                        url += "?";
                    url = url.TrimEnd('&');
                    url += param;
                    return url;
                }
                if (val.ToLower() == "@qyaqsclist.zhengshubm")
                {
                    // Returns the first ZhengShuBM for the row's Guid, or an empty string when
                    // there is none.
                    DataView dvQy = TBContext.ProjectFileInfo.ExecuteDataView("SELECT " + "ZhengShuBM from qyaqsclist where guid='" + SqlValue(drow["Guid"]?.ToString()) + "'");
                    if (dvQy.Count == 0)
                    {
                        return "";
                    }
                    return dvQy[0]["ZhengShuBM"].ToString();
                }
                // As a fallback, the text after the first '.' names the column; without a '.',
                // IndexOf gives -1 and the whole value is used, so "@x.Name" and "Name" both read
                // column Name.
                string tempval = val.Substring(val.IndexOf(".") + 1);
                if (drow == null)
                {
                    return "";
                }
                object o2 = drow[tempval];
                return o2?.ToString() ?? "";
            }
            else
            {
                return base.GetCellValue(rootdv, Itemdv, index, val);
            }
        }

        /// <summary>
        /// Hides btnHuiYuan, epbtnSel, epbtnRefresh and the side panels so the tree fills the form;
        /// DoEvents processes pending window messages so the change shows at once.
        /// </summary>
        protected void SetbtnStatusGZ()
        {
            this.btnHuiYuan.Visible = false;
            this.epbtnSel.Visible = false;
            this.epbtnRefresh.Visible = false;

            this.panel3.Visible = false;
            this.panMsg.Visible = false;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMsg.Visible = false;

            Application.DoEvents();
        }

        //此处方法用于判断文件的类型。
        public bool CheckFileType(string fileName)
        {
            // Returns true only for the HTML and ASPX values; a missing file returns false without
            // being opened.
            if (!File.Exists(fileName)) return false;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader r = new BinaryReader(fs);
            string fileclass = string.Empty;
            try
            {
                byte buffer;
                // Builds the decimal text of byte one followed by byte two, with no padding; first
                // bytes 60 and 33 give "6033", the HTML value.
                buffer = r.ReadByte();
                fileclass = buffer.ToString();
                buffer = r.ReadByte();
                fileclass += buffer.ToString();
                // Enum.Parse accepts numeric text even when no member has that value, so an
                // unknown header just compares unequal and returns false. A file shorter than two
                // bytes makes ReadByte throw, and the empty catch turns that into false.
                FileExtension type = (FileExtension)Enum.Parse(typeof(FileExtension), fileclass);
                if (type == FileExtension.HTML || type == FileExtension.ASPX)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Once the stream is open, this finally closes both the stream and the reader on
                // every path, including the return of true.
                if (fs != null)
                {
                    fs.Close();
                    r.Close();
                }
            }
            return false;
        }

        private static string SqlValue(string value)
        {
            // Doubles single quotes for use inside a SQL string literal and maps null to an empty
            // string, so "a'b" becomes "a''b".
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
