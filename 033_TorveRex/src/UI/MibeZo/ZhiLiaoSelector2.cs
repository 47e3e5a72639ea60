/*
 * Extends the base ZhiLiaoSelector2 dialog for the same fixed area names and template codes that
 * ZDYZiLiaoInfo.GetCellValue handles. For those projects it builds its grid and filters from
 * project tables directly, and it also provides a static link builder. The load override fills the
 * columns through HyZhiLiaoManage, which derives TableName from CLBM or CLBM from TableName; it
 * then lists related NetZiLiao names and binds the non-node rows of TableName. QDGetMeterialLink
 * maps a table name to a code with QDChange when needed, reads DanWeiType and FetchHuiYuanInfoDate
 * from the project, and returns ShowZhiLiaoIP followed by a signed query string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.限额;
using TBContext = TorveRex.Bizlogic.@global.TBContext;
using HyZhiLiaoManage = TorveRex.Bizlogic.限额.HyZhiLiaoManage;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MibeZo
{
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {
        public ZhiLiaoSelector2()
        {

        }
        protected override void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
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
                linkLogin.Visible = false;

                dgBasicInfo.Columns.Clear();

                string fileTable = "";

                string lxBZ = "";

                

                //调用基础方法
                HyZhiLiaoManage myInfo = new HyZhiLiaoManage();
                myInfo.TBContext = TBContext;
                // A code starting with "A" drives InitGrid, which outputs TableName; otherwise a
                // non-empty TableName drives InitGrid2, which outputs CLBM. Both also return the
                // caption fileTable.
                if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
                {
                    myInfo.InitGrid(CLBM, out TableName, dgBasicInfo, out fileTable, out lxBZ, false);
                }
                else if (!string.IsNullOrEmpty(TableName))
                {
                    myInfo.InitGrid2(out CLBM, TableName, dgBasicInfo, out fileTable, out lxBZ);
                }
                //固定表格列
                DataGridViewLinkColumn dvLinkCol = new DataGridViewLinkColumn();
                dvLinkCol.Name = "ViewAddr";
                dvLinkCol.DataPropertyName = "ViewAddr";
                dvLinkCol.HeaderText = "链接地址";
                dvLinkCol.ReadOnly = true;
                dvLinkCol.Width = 90;
                dvLinkCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The link column is added after the columns from InitGrid, and the query below
                // supplies the same ViewAddr text for every row.
                dgBasicInfo.Columns.Add(dvLinkCol);

                // The title uses the header of the second grid column, so the grid needs at least
                // two columns by this point.
                lblTitle.Text = dgBasicInfo.Columns[1].HeaderText + "：";
                Text = groupBox1.Text = fileTable;

                string czmlNames = "";
                // Lists direct children: depth-2 codes that start with CLBM and are exactly two
                // characters longer, so "A1" matches "A101" but not "A1001".
                string sqlmls = "select CLMC from NetZiLiao where (CLBM like '" + SqlValue(CLBM) + "%' and Depth=2 and (length(CLBM)-2)=" + Convert.ToString(CLBM).Length.ToString() + ")";
                // A202 is counted under A1 and removed from A2, while A702, A703 and A799 are
                // removed from A7 and listed under A10.
                if (CLBM == "A1")
                {
                    sqlmls = sqlmls + " or CLBM='A202'";
                }
                else if (CLBM == "A2")
                {
                    sqlmls = sqlmls + " and CLBM not in ('A202')";
                }
                else if (CLBM == "A7")
                {
                    sqlmls = sqlmls + "and CLBM  not in('A702','A703','A799')";
                }
                else if (CLBM == "A10")
                {
                    sqlmls = sqlmls + " or CLBM='A702' or CLBM='A703' or CLBM='A799'  "; //这里的A702 A703 A799是省厅在缺失的上传的文件结点，然后上传
                }
                foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView(sqlmls))
                {
                    czmlNames += row["CLMC"]?.ToString() + "，";
                }
                // The names are joined with full-width commas, and the trailing one is trimmed.
                lblUnSM.Text = czmlNames.TrimEnd('，');

                string sql = "select *, '点击查看' as ViewAddr from " + TableName;
                // A filter starting with "and" gets "where 1=1" in front so it can be appended
                // unchanged; " and Guid='x'" yields "where 1=1  and Guid='x'".
                if (!string.IsNullOrEmpty(tbwhere))
                {
                    if (tbwhere.TrimStart().StartsWith("and"))
                    {
                        sql = sql + " where 1=1 " + tbwhere;
                    }
                    else
                    {
                        sql = sql + " where " + tbwhere;
                    }
                }
                dt = TBContext.ProjectFileInfo.ExecuteDataView(sql).Table;
                // ChooseImg and yxqShow are added as empty columns to the loaded table before it
                // is bound.
                dt.Columns.Add("ChooseImg", typeof(Image));
                dt.Columns.Add("yxqShow");
                DataView dv = new DataView(dt);
                // Only IsNode=0 rows are listed; for A2, rows whose HeGeZhengType is like 'B证' are
                // dropped as well.
                if (CLBM.Equals("A2"))
                {
                    dv.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
                }
                else
                {
                    dv.RowFilter = "IsNode=0";
                }
                dgBasicInfo.AutoGenerateColumns = false;
                dgBasicInfo.DataSource = dv;
                // For A1 the ckbMultXMJL box appears, and it is pre-checked when two or more
                // non-node rows already have ischoose set to true.
                if (CLBM == "A1")
                {
                    ckbMultXMJL.Visible = true;
                    ckbMultXMJL.Checked = dt.Select("isNode=0 and ischoose=true").Length >= 2;
                }
                else
                {
                    ckbMultXMJL.Visible = false;
                }
            }
            else
            {
                base.ZhiShengSelector2_Load(sender, e);

                // Other areas keep the base load; DQDongHaiXian additionally hides label4 and
                // lblUnSM.
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQDongHaiXian")
                {
                    label4.Visible = false;
                    lblUnSM.Visible = false;
                }
            }
        }

        public static string QDGetMeterialLink(TBContext TBContext,  string DanWeiGuid, string ClientGuid, string DanWeiType, string CLBM, string FileCode, string TableName)
        {
            #region 转换
            // When a table name is given, a code that does not start with "A" is replaced by
            // QDChange's code for that table; an unknown table gives an empty code.
            if (!string.IsNullOrEmpty(TableName) && (!CLBM.StartsWith("A")))
            {
                CLBM = QDChange(CLBM, TableName);
            }
            #endregion 
            DateTime date;
            date = DateTime.MinValue;
            // TryParse leaves MinValue on failure, so an unparsable or missing date throws instead
            // of producing a link.
            DateTime.TryParse(TBContext.ProjectFileInfo.FetchHuiYuanInfoDate, out date);
            if (date == DateTime.MinValue)
            {
                throw new Exception("诚信库同步时间异常，请重新同步后尝试！");
            }
            string FileGuid = "FileGuid=" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
            string DanWeiType1 = "";
            Alvorio.Data.DB pdb = TBContext.ProjectFileInfo.GetProjectDB();
            // The danweitype stored on the QyXinYongList row takes priority; the DanWeiType
            // argument is used only when that lookup comes back empty.
            DanWeiType1 = GetDanWeiType(DanWeiGuid, pdb);
            pdb.CloseConn();
            if (string.IsNullOrEmpty(DanWeiType1))
            {
                DanWeiType1 = DanWeiType;
            }
            // Both GUIDs are cut at the first '★', and StampTime uses invariant formatting so the
            // string is the same under any culture.
            string param = "DanWeiGuid=" + DanWeiGuid.Split('★')[0] + "&ClientGuid=" + ClientGuid.Split('★')[0] + "&DanWeiType=" + DanWeiType1 + "&Type=" + CLBM + "&FileCode=" + FileCode + "&" + FileGuid + "&StampTime=" + date.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            // The signature comes from MD5.Encry over the parameter string and the date; '+' is
            // escaped as %2B because a bare plus in a query string decodes to a space.
            string key = MD5.Encry(param, "SIGN_KEY_PLACEHOLDER", date);
            key = key.Replace("+", "%2B");
            string url = TBContext.BasicDB.ShowZhiLiaoIP;
            // A "?" is added only when the base has none; if it already has one, the parameters
            // are appended to its end as they are.
            if (url.Contains("?"))
                url = url + param + "&t=1" + "&p=" + key;
            else
                url = url + "?" + param + "&t=1" + "&p=" + key;
            return url;
        }

        private static string GetDanWeiType(string danweiguid, Alvorio.Data.DB db)
        {
            // Reads danweitype from the non-node QyXinYongList row with this guid; the caller
            // handles an empty result.
            string danweitype = db.ExecuteToString("select danweitype from QyXinYongList where isnode = 0 and guid = '" + SqlValue(danweiguid) + "'");
            return danweitype;
        }
        /// <summary>
        /// 根据表名转换为对应的清单编码。
        /// </summary>
        /// <param name="CLBM">待转换编码</param>
        /// <param name="TableName">待转换表名</param>
        /// <returns></returns>
        protected static string QDChange(string CLBM, string TableName)
        {
            // Only the QyXinYongList comparison ignores case; the other names need an exact match,
            // and an unmatched name returns an empty string. For example, "QyYeJiList" maps to
            // "A5".
            if (TableName.ToLower() == "QyXinYongList".ToLower())
            {
                return "A0";
            }
            if (TableName == "QyPMList")
            {
                return "A1";
            }
            if (TableName == "QyAQSCList")
            {
                return "A2";
            }
            if (TableName == "QyXMManageList")
            {
                return "A3";
            }
            if (TableName == "QyZCZJSList")
            {
                return "A4";
            }
            if (TableName == "QyYeJiList")
            {
                return "A5";
            }
            if (TableName == "QyCaiWuList")
            {
                return "A6";
            }
            if (TableName == "QyXinYuList")
            {
                return "A7";
            }
            if (TableName == "QySuSongList")
            {
                return "A8";
            }
            if (TableName == "QyZaiJianXMList")
            {
                return "A9";
            }
            if (TableName == "QyQiTaList")
            {
                return "A10";
            }
            if (TableName == "QyZJLGCSList")
            {
                return "A11";
            }
            if (TableName == "QyQtTBCLZMList")
            {
                return "A12";
            }
            if (TableName == "QyZiZhiList")
            {
                return "A17";
            }
            if (TableName == "QyRenYuanZiZhiList")
            {
                return "A18";
            }
            return "";

        }

        private static string SqlValue(string value)
        {
            // Doubles single quotes for a SQL string literal, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
