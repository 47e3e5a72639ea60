/*
 * Turns a requested field expression into display text for one row of a data view, for the listed
 * UI keys. The method branches on the expression's prefix: plain column reads, a project-level
 * lookup, a certificate-code lookup, a joined list of names, and links to file-viewer pages. For
 * link expressions, a configured viewer address containing "mirror" hands the work to
 * ZiLiaoSelector2.GetMeterialLink. Otherwise the method builds a query string of Type=FileID lists
 * from file rows. Those rows come from the inherited PicItemdv view or from the qyyejilist table.
 */
using System;
using System.Linq;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.WebServices;
using System.Data;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("5", true)]
    [TBUIAttribute("6", true)]
    [TBUIAttribute("7", true)]
    [TBUIAttribute("14", true)]
    public class HyZiLiaoInfo : TorveRex.UI.HyZiLiao.HyZiLiaoInfo
    {
        /// <summary>
        /// The result is always a string: a missing view, or an index at or past rootdv.Count,
        /// returns "" before any branch runs.
        /// </summary>
        protected override string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            if (rootdv == null)
                return "";
            DataRowView currentRow = null;
            if (index < rootdv.Count)
                currentRow = rootdv[index];
            if (currentRow == null)
                return "";
            if (val.StartsWith("@root"))
            {
                // Assumes the "@root." form; a value such as "@rootX" would lose its first six
                // characters as a prefix.
                String fieldName = val.Substring("@root.".Length);
                if (fieldName.Equals("CommonViewNodeName"))
                {
                    return "点击查看";
                }
                else if (fieldName.Equals("UrlMeterialName"))
                {
                    // Only the text before the first '★' in Type is used, so "A1★x" gives "A1" and
                    // the query matches depth-2 codes starting with "A1".
                    string mbh = rootdv[index]["Type"].ToString().Split('★')[0];
                    DataView cailiaodv = this.TBContext.ProjectFileInfo.ExecuteDataView("select CLMC,CLBM from NetZiLiao where CLBM like @CLBM and Depth=2 order by CLBM", new { CLBM = mbh + "%" });
                    string name = "";
                    foreach (DataRowView row in cailiaodv)
                    {
                        name += row["CLMC"]?.ToString() + ",";
                    }
                    // Names are joined with commas and the trailing comma removed; no matching
                    // rows yields "".
                    name = name.Trim(',');
                    return name;
                }
                else if (fieldName.ToLower() == "url")
                {
                    DataRowView currentRowTemp = rootdv[index];
                    // Case-insensitive test on the configured address decides whether to delegate
                    // link building instead of assembling a query string here.
                    if (this.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                    {
                        var rowguid = currentRowTemp["Guid"].ToString();
                        var blx = this.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        var mbh = currentRowTemp["Type"].ToString().Split('★')[0];
                        var zhuid = rowguid;
                        var tablename = this.TableName;
                        // The owning unit's Guid replaces the row Guid only when the view has a
                        // DanWeiGuid column.
                        if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                        {
                            zhuid = currentRowTemp["DanWeiGuid"].ToString();
                        }
     

                        return ZiLiaoSelector2.GetMeterialLink(this.TBContext, zhuid, rowguid, blx, mbh, "", tablename);
                    }

                    System.Collections.Hashtable ht = new System.Collections.Hashtable();

                    // This filter stays set on the caller's Itemdv after the method returns.
                    Itemdv.RowFilter = "Guid='" + rootdv[index]["Guid"]?.ToString() + "'";
                    foreach (var itemrow in Itemdv)
                    {
                        string key = ((DataRowView)itemrow)["Type"].ToString();
                        // Each Type is visited once; later rows with the same Type add nothing.
                        if (!ht.ContainsKey(key))
                        {
                            ht.Add(key, "");
                            PicItemdv.RowFilter = "Type='" + key + "' and Guid='" + rootdv[index]["Guid"]?.ToString() + "'";
                            foreach (DataRowView picrow in PicItemdv)
                            {
                                // FileIDs accumulate with a trailing comma, e.g. "f1,f2,".
                                ht[key] = ht[key]?.ToString() + picrow["FileID"]?.ToString() + ",";
                            }
                        }
                    }
                    string path = "";
                    foreach (var itemkey in ht.Keys)
                    {
                        if (!string.IsNullOrEmpty(ht[itemkey].ToString()))
                        {
                            // Types with no files are left out; Hashtable key order is not fixed,
                            // so parameter order can vary. Example: A1 with f1,f2 gives
                            // "A1=f1,f2&".
                            path += itemkey + "=" + ht[itemkey].ToString().TrimEnd(',') + "&";
                        }
                    }
                    string mirrorpath = this.TBContext.BasicDB.ShowZhiLiaoIP;
                    if (!mirrorpath.EndsWith("?"))
                    {
                        mirrorpath += "?";
                    }
                    mirrorpath += path;
                    mirrorpath = mirrorpath.TrimEnd('&');
                    return mirrorpath;
                }
                else if (fieldName.ToLower() == "xh")
                {
                    // Row number is 1-based: index 0 shows "1".
                    return Convert.ToString(index + 1);
                }
                else
                {
                    var currentfieldValue = currentRow[fieldName];
                    if (currentfieldValue != null)
                        return currentfieldValue.ToString();
                    else
                        return "";
                }
            }
            else if (val.StartsWith("@projectinfor"))
            {
                string fieldName = val.Substring("@projectinfor.".Length);
                // Returns the named column from the projectinfor table as a single value string.
                return this.TBContext.ProjectFileInfo.ExecuteToString("select " + fieldName + " from projectinfor", null);
            }
            else if (val.ToLower() == "@qyyejilist.url")
            {
                DataRowView currentRowTemp = rootdv[index];
                if (this.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    var rowguid = currentRowTemp["Guid"].ToString();
                    var blx = this.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    // This branch always passes the fixed code "A5" and an empty table name.
                    var mbh = "A5";
                    var zhuid = rowguid;
          
                    if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                    {
                        zhuid = currentRowTemp["DanWeiGuid"].ToString();
                    }
                    return ZiLiaoSelector2.GetMeterialLink(this.TBContext, zhuid, rowguid, blx, mbh, "", "");
                }
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                var qyyejilistdv = this.TBContext.ProjectFileInfo.ExecuteDataView("SELECT Type,FIleID from qyyejilist where guid=@guid and MyType=1 and IsNode<>0", new { guid = currentRow["Guid"] });

                // A second view over the same table is filtered per type so the view being
                // enumerated keeps its rows.
                var tempdv = new DataView(qyyejilistdv.Table);

                foreach (var itemrow in qyyejilistdv)
                {
                    string key = ((DataRowView)itemrow)["Type"].ToString();
                    if (!ht.ContainsKey(key))
                    {
                        ht.Add(key, "");
                        tempdv.RowFilter = "Type='" + key + "'";
                        foreach (DataRowView filerow in tempdv)
                        {
                            // Empty FileIDs are skipped, so a type with only empty entries is
                            // dropped from the query string.
                            if (!string.IsNullOrEmpty(filerow["FileID"].ToString()))
                            {
                                ht[key] = ht[key]?.ToString() + filerow["FileID"]?.ToString() + ",";
                            }
                        }
                    }
                }
                {
                    // Unlike the "@root.url" branch, the base address is the start of the string
                    // and parameters are appended to it directly.
                    string path = this.TBContext.BasicDB.ShowZhiLiaoIP;
                    if (!path.EndsWith("?"))
                    {
                        path += "?";
                    }
                    foreach (var itemkey in ht.Keys)
                    {
                        if (!string.IsNullOrEmpty(ht[itemkey].ToString()))
                        {
                            path += itemkey + "=" + ht[itemkey].ToString().TrimEnd(',') + "&";
                        }
                    }
                    path = path.TrimEnd('&');
                    return path;
                }
            }
            else if (val.ToLower() == "@currentrow.url")
            {
                DataRowView currentRowTemp = rootdv[index];
                if (this.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    var rowguid = currentRowTemp["Guid"].ToString();
                    var blx = this.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    var mbh = currentRowTemp["Type"].ToString().Split('★')[0];
                    // Code mapping: "A202" becomes "A1"; "A702", "A703" and "A799" become "A10".
                    // Any other code longer than two characters loses its last two, e.g. "A305"
                    // becomes "A3". Codes of two characters or fewer pass unchanged.
                    if (mbh == "A202")
                    {
                        mbh = "A1";
                    }
                    else if (mbh == "A702" || mbh == "A703" || mbh == "A799")
                    {
                        mbh = "A10";
                    }
                    else if (mbh.Length > 2)
                    {
                        mbh = mbh.Substring(0, mbh.Length - 2);
                    }
                    var zhuid = rowguid;
                    // The full unsplit Type is passed alongside the shortened code.
                    var siglemebh = currentRow["Type"].ToString();
                    var tablename = this.TableName;
                    if (rootdv.Table.Columns.Contains("DanWeiGuid"))
                    {
                        zhuid = currentRowTemp["DanWeiGuid"].ToString();
                    }
                    return ZiLiaoSelector2.GetMeterialLink(this.TBContext, zhuid, rowguid, blx, mbh, siglemebh, tablename);
                }

                // A separate view over PicItemdv's table leaves PicItemdv's own filter untouched.
                var dv = new DataView(this.PicItemdv.Table);
                var currentMBH = currentRow["Type"].ToString();
                dv.RowFilter = "Type='" + currentMBH + "'";
                // Recursive call that reads the Guid column of the same row through the "@root."
                // branch.
                var curGuid = this.GetCellValue(rootdv, Itemdv, index, "@root.Guid");
                dv.RowFilter += " and Guid='" + curGuid + "'";

                // Only one key is produced; with no non-empty FileIDs the result ends in "Type="
                // with no value.
                var path = currentMBH + "=";
                foreach (DataRowView itemrow in dv)
                {
                    if (!string.IsNullOrEmpty(itemrow["FileID"].ToString()))
                    {
                        path += itemrow["FileID"]?.ToString() + ",";
                    }
                }
                path = path.TrimEnd(',');
                {
                    string mirrorpath = this.TBContext.BasicDB.ShowZhiLiaoIP;
                    // The whole address is lowercased, then the lowercased page name is replaced,
                    // so the returned base is lowercase.
                    mirrorpath = mirrorpath.ToLower().Replace("MirrorZiLiao.aspx".ToLower(), "ShowZiLiao.aspx");
                    if (!mirrorpath.EndsWith("?"))
                    {
                        mirrorpath += "?";
                    }
                    // Trailing '&' is removed before the single parameter is appended.
                    mirrorpath = mirrorpath.TrimEnd('&');
                    mirrorpath += path;
                    return mirrorpath;
                }
            }
            else if (val.ToLower() == "@qyaqsclist.zhengshubm")
            {
                DataView dvviewcheck  = this.TBContext.ProjectFileInfo.ExecuteDataView("SELECT ZhengShuBM from qyaqsclist where guid=@guid", new { guid = currentRow["Guid"] });
                // Uses the first matching row's ZhengShuBM; no row yields "".
                if (dvviewcheck.Count == 0)
                {
                    return "";
                }
                return dvviewcheck[0]["ZhengShuBM"].ToString();
            }
            else
            {
                // Column name is the text after the first '.'. "@x.Name" gives "Name"; with no '.'
                // IndexOf returns -1, so the whole string is used.
                string fieldName = val.Substring((val.IndexOf(".") + 1));
                if (currentRow == null)
                    return "";
                var currentfieldValue = currentRow[fieldName];
                if (currentfieldValue != null)
                    return currentfieldValue.ToString();
                else
                    return "";
            }
        }
    }
}
