/*
 * Records and queries payment items in the CaiWu_ShouZhiItems table. Two Add overloads insert rows
 * inside a caller's transaction, and InsertShouZhiItem inserts a paid row on its own. The
 * PayMentNo-based updates mark single payments as reconciled (IsDuiZHang, DZJinE) or settled
 * (IsJieSuan, JSJinE), while the date-based updates flip the same flags for every row on one
 * calendar day. The Get*Money and Get*Count readers total or count, for one day, the rows whose
 * flag is '1' and whose ItemType is '0205', so their figures only move after the matching update
 * has run. Each query carries two SQL texts, chosen by DatabaseSettings.CmdSwitch or by
 * DBAccessBaseType.IsSQLServer, so a change to one text needs the same change in the other.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Data.Common;
using AlvorioBid_Constant.Enums;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 收入与支出项ITEM表
    /// </summary>
    public class DB_CaiWu_ShouZhiItems
    {
        /// <summary>
        /// Runs on the caller's open connection and enlists in the caller's transaction, so the row
        /// becomes permanent only when the caller commits and disappears on rollback; this method
        /// never opens, commits or closes anything itself.
        /// </summary>
        public void CaiWu_ShouZhiItems_Add(string ItemGuid, DateTime ItemDate, string ItemType, string ProjectType, string ProjectGuid, string ProjectName, string DanWeiGuid, string DanWeiName, string ShiXiang, string InvoiceNumber, decimal JinE, string JieSuanType, string ZhiPiaoNumber, string CaoZuoPerson, string XiaQuCode, SqlConnection con, SqlTransaction trans)
        {

            SqlCommand cmd = new SqlCommand(@"INSERT INTO CaiWu_ShouZhiItems(RowGuid,ItemGuid,ItemDate,ItemType,ProjectType,ProjectGuid,ProjectName,DanWeiGuid,DanWeiName,ShiXiang,InvoiceNumber,JinE,JieSuanType,ZhiPiaoNumber,CaoZuoPerson,XiaQuCode) VALUES(@m_RowGuid,@m_ItemGuid,@m_ItemDate,@m_ItemType,@m_ProjectType,@m_ProjectGuid,@m_ProjectName,@m_DanWeiGuid,@m_DanWeiName,@m_ShiXiang,@m_InvoiceNumber,@m_JinE,@m_JieSuanType,@m_ZhiPiaoNumber,@m_CaoZuoPerson,@m_XiaQuCode)", con);

            // SqlClient refuses to execute a command on a connection with a pending local
            // transaction unless the command carries that transaction, so this assignment must
            // come before ExecuteNonQuery.
            cmd.Transaction = trans;
            // RowGuid is given the same value as ItemGuid, so a row from this overload can be
            // found by either key; the IDbTransaction overload instead draws a fresh Guid for
            // RowGuid.
            cmd.Parameters.Add(new SqlParameter("@m_RowGuid", SqlDbType.NVarChar)).Value = ItemGuid;
            cmd.Parameters.Add(new SqlParameter("@m_ItemGuid", SqlDbType.NVarChar)).Value = ItemGuid;
            cmd.Parameters.Add(new SqlParameter("@m_ItemDate", SqlDbType.DateTime)).Value = ItemDate;
            cmd.Parameters.Add(new SqlParameter("@m_ItemType", SqlDbType.NVarChar)).Value = ItemType;
            cmd.Parameters.Add(new SqlParameter("@m_ProjectType", SqlDbType.NVarChar)).Value = ProjectType;
            cmd.Parameters.Add(new SqlParameter("@m_ProjectGuid", SqlDbType.NVarChar)).Value = ProjectGuid;
            cmd.Parameters.Add(new SqlParameter("@m_ProjectName", SqlDbType.NVarChar)).Value = ProjectName;
            cmd.Parameters.Add(new SqlParameter("@m_DanWeiGuid", SqlDbType.NVarChar)).Value = DanWeiGuid;
            cmd.Parameters.Add(new SqlParameter("@m_DanWeiName", SqlDbType.NVarChar)).Value =DanWeiName;
            cmd.Parameters.Add(new SqlParameter("@m_ShiXiang", SqlDbType.NVarChar)).Value = ShiXiang;
            cmd.Parameters.Add(new SqlParameter("@m_InvoiceNumber", SqlDbType.NVarChar)).Value = InvoiceNumber;
            cmd.Parameters.Add(new SqlParameter("@m_JinE", SqlDbType.Decimal)).Value =JinE;
 
            cmd.Parameters.Add(new SqlParameter("@m_JieSuanType", SqlDbType.NVarChar)).Value =JieSuanType;
            cmd.Parameters.Add(new SqlParameter("@m_ZhiPiaoNumber", SqlDbType.NVarChar)).Value =ZhiPiaoNumber;
            cmd.Parameters.Add(new SqlParameter("@m_CaoZuoPerson", SqlDbType.NVarChar)).Value =CaoZuoPerson;
            cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", SqlDbType.NVarChar)).Value =XiaQuCode;

            cmd.ExecuteNonQuery();
            cmd.Dispose();


        }


        /// <summary>
        /// Builds its Database from the AlvorioMis_ConnectionString setting but executes within the
        /// supplied transaction, so the insert commits or rolls back together with the caller's
        /// other work.
        /// </summary>
        public void CaiWu_ShouZhiItems_Add(string ItemGuid, DateTime ItemDate, string ItemType, string ProjectType, string ProjectGuid, string ProjectName, string DanWeiGuid, string DanWeiName, string ShiXiang, string InvoiceNumber, decimal JinE, string JieSuanType, string ZhiPiaoNumber, string CaoZuoPerson, string XiaQuCode, IDbTransaction transaction)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch picks one of two otherwise identical statements, the first using @
            // parameter markers and the second using : markers; the parameter names added below
            // carry no prefix, so they bind in either text.
            string sql = DatabaseSettings.CmdSwitch("INSERT INTO CaiWu_ShouZhiItems(RowGuid,ItemGuid,ItemDate,ItemType,ProjectType,ProjectGuid,ProjectName,DanWeiGuid,DanWeiName,ShiXiang,InvoiceNumber,JinE,JieSuanType,ZhiPiaoNumber,CaoZuoPerson,XiaQuCode) VALUES(@RowGuid,@ItemGuid,@ItemDate,@ItemType,@ProjectType,@ProjectGuid,@ProjectName,@DanWeiGuid,@DanWeiName,@ShiXiang,@InvoiceNumber,@JinE,@JieSuanType,@ZhiPiaoNumber,@CaoZuoPerson,@XiaQuCode) ", "INSERT INTO CaiWu_ShouZhiItems(RowGuid,ItemGuid,ItemDate,ItemType,ProjectType,ProjectGuid,ProjectName,DanWeiGuid,DanWeiName,ShiXiang,InvoiceNumber,JinE,JieSuanType,ZhiPiaoNumber,CaoZuoPerson,XiaQuCode) VALUES(:RowGuid,:ItemGuid,:ItemDate,:ItemType,:ProjectType,:ProjectGuid,:ProjectName,:DanWeiGuid,:DanWeiName,:ShiXiang,:InvoiceNumber,:JinE,:JieSuanType,:ZhiPiaoNumber,:CaoZuoPerson,:XiaQuCode)");

            DbCommand dc = database.GetSqlStringCommand(sql);
            // RowGuid gets a new Guid here, so it differs from ItemGuid and several rows may share
            // one ItemGuid.
            database.AddInParameter(dc, "RowGuid", DbType.String, Guid.NewGuid().ToString());
            database.AddInParameter(dc, "ItemGuid", DbType.String, ItemGuid);
            database.AddInParameter(dc, "ItemDate", DbType.DateTime, ItemDate);
            database.AddInParameter(dc, "ItemType", DbType.String, ItemType);
            database.AddInParameter(dc, "ProjectType", DbType.String, ProjectType);
            database.AddInParameter(dc, "ProjectGuid", DbType.String, ProjectGuid);
            database.AddInParameter(dc, "ProjectName", DbType.String, ProjectName);
            database.AddInParameter(dc, "DanWeiGuid", DbType.String, DanWeiGuid);
            database.AddInParameter(dc, "DanWeiName", DbType.String, DanWeiName);
            database.AddInParameter(dc, "ShiXiang", DbType.String, ShiXiang);
            database.AddInParameter(dc, "InvoiceNumber", DbType.String, InvoiceNumber);
            database.AddInParameter(dc, "JinE", DbType.Decimal, JinE);
            database.AddInParameter(dc, "JieSuanType", DbType.String, JieSuanType);
            database.AddInParameter(dc, "ZhiPiaoNumber", DbType.String, ZhiPiaoNumber);
            database.AddInParameter(dc, "CaoZuoPerson", DbType.String, CaoZuoPerson);
            database.AddInParameter(dc, "XiaQuCode", DbType.String, XiaQuCode);
            // The cast throws InvalidCastException if the IDbTransaction passed in is not a
            // DbTransaction.
            database.ExecuteNonQuery(dc, (DbTransaction)transaction);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned as null, and concatenating null into the query text
        /// adds nothing, which leaves an empty literal ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True when at least one row already carries this invoice number. A null or empty argument
        /// becomes the literal '' and so matches only rows whose InvoiceNumber is an empty string.
        /// </summary>
        public bool InvoiceNumber_HasExist(string InvoiceNumber)
        {
            return DB.ExecuteToInt(" select count(1) from CaiWu_ShouZhiItems where InvoiceNumber = '" + SqlEscape(InvoiceNumber) + "' ") > 0;
        }

        // 按辖区统计缴纳金额
        public DataView CaiWuTongJi(string where)
        {
            // Sums JinE, converted to money, per XiaQuCode. The where text is pasted between
            // "where 1=1 " and "group by" with no space added, so a non-empty value must start
            // with a joiner such as "and" and end with a space. A null where appends nothing, just
            // like an empty one.
            string sql = "select sum(Convert(money,JinE)) as FeiYong,XiaQuCode from CaiWu_ShouZhiItems where 1=1 ";
            if (where != "")
            {
                sql += where;
            }
            sql += "group by XiaQuCode";
            return DB.ExecuteDataView(sql);
        }


        /// <summary>
        /// Returns a single ungrouped row over JSGC_JiaoYiTongZhi, with where appended after "where
        /// 1=1 ". FeiYong totals JiaoNaMoney. FeiYongYingJiao totals YingShouMoney and then adds
        /// YingShouMoney again for every row where the two amounts differ. Example: rows (JiaoNa
        /// 100, YingShou 100) and (50, 80) give FeiYong 150 and FeiYongYingJiao 180 + 80 = 260.
        /// </summary>
        public DataView ZongHeFeiTongJi(string where)
        {
            string sql = "select sum(Convert(money,JiaoNaMoney)) as FeiYong," +
                    "sum(Convert(money,YingShouMoney))+sum(case when JiaoNaMoney<>YingShouMoney then Convert(money,YingShouMoney) else 0 end) as FeiYongYingJiao " +
                    "from JSGC_JiaoYiTongZhi where 1=1 ";
            if (where != "")
            {
                sql += where;
            }
            return DB.ExecuteDataView(sql);
        }

        /// <summary>
        /// Runs the same counting test as InvoiceNumber_HasExist, but on PayMentNo; any count above
        /// zero yields true.
        /// </summary>
        public bool IsPayMentNo(string PayMentNo)
        {
            int cou = Alvorio.MisBizLogic2.DB.ExecuteToInt("select count(*) from CaiWu_ShouZhiItems where PayMentNo='" + SqlEscape(PayMentNo) + "'");
            if (cou > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新打印发票状态
        /// </summary>
        /// <param name="RowGuid"></param>
        /// <param name="InvoiceNumber"></param>
        /// <param name="IsPrint"></param>
        /// <param name="PrintDate"></param>
        public void UpdatePrintStatus(string RowGuid, string InvoiceNumber, string IsPrint, DateTime PrintDate)
        {
            // Sets the invoice number, print flag and print date on the row whose RowGuid matches.
            // An unknown RowGuid updates no row and raises no error.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_ShouZhiItems SET InvoiceNumber=@InvoiceNumber,IsPrint=@IsPrint,PrintDate=@PrintDate WHERE  RowGuid=@RowGuid ", "UPDATE CaiWu_ShouZhiItems SET InvoiceNumber=:InvoiceNumber,IsPrint=:IsPrint,PrintDate=:PrintDate WHERE  RowGuid=:RowGuid ");
            DbCommand dc = database.GetSqlStringCommand(sql);
            database.AddInParameter(dc, "InvoiceNumber", DbType.String, InvoiceNumber);
            database.AddInParameter(dc, "IsPrint", DbType.String, IsPrint);
            database.AddInParameter(dc, "PrintDate", DbType.DateTime, PrintDate);
            database.AddInParameter(dc, "RowGuid", DbType.String, RowGuid);
            database.ExecuteNonQuery(dc);
        }

        /// <summary>
        /// 更新对账状态
        /// </summary>
        /// <param name="ItemDate"></param>
        /// <param name="DuiZHangDate"></param>
        /// <param name="IsDuiZHang"></param>
        public void UpdateDuiZhangStatus(DateTime ItemDate, DateTime DuiZHangDate, string IsDuiZHang)
        {
            // Flags every row whose ItemDate falls on the same calendar day as ItemDate, at any
            // time of day, and stamps each with DuiZHangDate. datediff(dd, …)=0 compares day
            // boundaries, so 00:01 and 23:59 of one date both match. The second text compares both
            // dates formatted as yyyy-mm-dd.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_ShouZhiItems SET DuiZHangDate=@DuiZHangDate,IsDuiZHang=@IsDuiZHang WHERE  datediff(dd,ItemDate,@ItemDate)=0 ", "UPDATE CaiWu_ShouZhiItems SET DuiZHangDate=:DuiZHangDate,IsDuiZHang=:IsDuiZHang WHERE  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char(:ItemDate,'yyyy-mm-dd'))=0 ");
            DbCommand dc = database.GetSqlStringCommand(sql);
            database.AddInParameter(dc, "DuiZHangDate", DbType.DateTime, DuiZHangDate);
            database.AddInParameter(dc, "IsDuiZHang", DbType.String, IsDuiZHang);
            database.AddInParameter(dc, "ItemDate", DbType.DateTime, ItemDate);
            database.ExecuteNonQuery(dc);
        }


        /// <summary>
        /// 更新对账状态
        /// </summary>
        /// <param name="DuiZhangDate"></param>
        /// <param name="IsDuiZHang"></param>
        public void UpdateDuiZhangStatus(DateTime DuiZhangDate, string IsDuiZHang)
        {
            // Unlike the three-argument overload, this selects rows by their stored DuiZhangDate.
            // It therefore reaches only rows that an earlier reconciliation already stamped with
            // that day, and it leaves DuiZhangDate unchanged.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_ShouZhiItems SET IsDuiZHang=@IsDuiZHang WHERE   datediff(dd,DuiZhangDate,@DuiZhangDate)=0 ", "UPDATE CaiWu_ShouZhiItems SET IsDuiZHang=:IsDuiZHang WHERE   datediff('day',to_char(DuiZhangDate,'yyyy-mm-dd'),to_char(:DuiZhangDate,'yyyy-mm-dd'))=0 ");
            DbCommand dc = database.GetSqlStringCommand(sql);
            database.AddInParameter(dc, "IsDuiZHang", DbType.String, IsDuiZHang);
            database.AddInParameter(dc, "DuiZhangDate", DbType.DateTime, DuiZhangDate);
            database.ExecuteNonQuery(dc);
        }

        /// <summary>
        /// Returns every column of all rows with this ItemGuid; the IDbTransaction Add overload
        /// gives each row its own RowGuid, so more than one row can come back.
        /// </summary>
        public DataView GetShouZhiItem(string ItemGuid)
        {
            return Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from CaiWu_ShouZhiItems where ItemGuid='" + SqlEscape(ItemGuid) + "'");
        }
        /// <summary>
        /// 更新对账状态
        /// 对账功能(按银行流水号精确到每一笔缴费的状态)
        /// </summary>
        /// <param name="PayMentNo">银行流水号</param>
        public string UpdateDuiZhangPayNo(string PayMentNo, string DuiZhangDate,string JinE)
        {
            // Looks the serial number up first, treating an empty result as no match, and only
            // then updates. Returns "1" when the update ran and "0" otherwise.
            string returnStr = "";
            string sql = "select PayMentNo from CaiWu_ShouZhiItems where PayMentNo = '" + SqlEscape(PayMentNo) + "'";
            returnStr = Alvorio.MisBizLogic2.DB.ExecuteToString(sql);
            if (returnStr != "")
            {
                // Every row with this PayMentNo is updated. JinE is read as a decimal and divided
                // by 100, so "12345" is stored in DZJinE as 123.45. A non-numeric JinE makes
                // Convert.ToDecimal throw FormatException after the lookup but before any update.
                // DuiZhangDate enters the statement as a quoted string, so the database must be
                // able to convert its format to a date.
                sql = " update CaiWu_ShouZhiItems set IsDuiZHang = '1',DuiZHangDate = '" + SqlEscape(DuiZhangDate) + "',DZJinE ="+ (Convert.ToDecimal(JinE)/100).ToString()+"   where PayMentNo = '" + SqlEscape(PayMentNo) + "'  ";
                Alvorio.MisBizLogic2.DB.ExecuteNonQuery(sql);
                return "1";
            }
            else
            {
                return "0";//没有进行返回结果
            }
         }

        /// <summary>
        /// Returns, as text, the day's total JinE of rows with IsZhiFu '1' and ItemType '0205';
        /// isnull turns an empty sum into 0. An empty ProjectType means all project types. Any
        /// other value, including null, adds a ProjectType filter, and a null escapes to an empty
        /// literal that matches only rows whose ProjectType is ''.
        /// </summary>
        public string GetZhiFuMoney(DateTime ItemDate, string ProjectType)
        {
            string Sql;
            if (ProjectType == "")
            {
                // IsSQLServer picks the dialect. Each branch embeds ItemDate.ToString(), which
                // follows the current culture, as a quoted literal, and keeps only rows on the
                // same calendar day.
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(JinE),0) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0   and ItemType='0205' and isnull(IsZhiFu,'') = '1'";
                }
                else
                {
                    Sql = "select isnull(sum(JinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0   and ItemType='0205' and isnull(IsZhiFu,'') = '1'";
                }
            }
            else
            {
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(JinE),0) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsZhiFu,'') = '1'";
                }
                else
                {
                    Sql = "select isnull(sum(JinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsZhiFu,'') = '1'";
                }
            }
            return Alvorio.MisBizLogic2.DB.ExecuteToString(Sql);
        }

        /// <summary>
        /// Counts the same rows whose JinE GetZhiFuMoney totals, over all project types.
        /// </summary>
        public int GetZhiFuCount(DateTime ItemDate)
        {
            if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0  and ItemType='0205' and isnull(IsZhiFu,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
            else
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0  and ItemType='0205' and isnull(IsZhiFu,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
        }
        /// <summary>
        /// Counts rows whose DuiZhangDate falls on the given day and whose IsDuiZHang is '1', as
        /// set by UpdateDuiZhangPayNo or either UpdateDuiZhangStatus; ItemDate plays no part here.
        /// </summary>
        public int GetDuiZhangCount(DateTime DuiZhangDate)
        {
            if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff(dd,DuiZhangDate,'" + DuiZhangDate.ToString() + "')=0  and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
            else
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff('day',to_char(DuiZhangDate,'yyyy-mm-dd'),to_char('" + DuiZhangDate.ToString() + "','yyyy-mm-dd'))=0 and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
        }
        /// <summary>
        /// Totals DZJinE, the amount UpdateDuiZhangPayNo stores after dividing by 100, for rows
        /// reconciled on the given day. ProjectType "" means all types, as in GetZhiFuMoney. Rows
        /// flagged only by the date-based UpdateDuiZhangStatus add nothing to the sum while their
        /// DZJinE is null.
        /// </summary>
        public string GetDuiZhangMoney(DateTime DuiZhangDate, string ProjectType)
        {
            string Sql;
            if (ProjectType == "")
            {
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(DZJinE),0) from CaiWu_ShouZhiItems where  datediff(dd,DuiZhangDate,'" + DuiZhangDate.ToString() + "')=0   and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                }
                else
                {
                    Sql = "select isnull(sum(DZJinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(DuiZhangDate,'yyyy-mm-dd'),to_char('" + DuiZhangDate.ToString() + "','yyyy-mm-dd'))=0   and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                }
            }
            else
            {
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(DZJinE),0) from CaiWu_ShouZhiItems where  datediff(dd,DuiZhangDate,'" + DuiZhangDate.ToString() + "')=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                }
                else
                {
                    Sql = "select isnull(sum(DZJinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(DuiZhangDate,'yyyy-mm-dd'),to_char('" + DuiZhangDate.ToString() + "','yyyy-mm-dd'))=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsDuiZHang,'') = '1'";

                }
            }
            return Alvorio.MisBizLogic2.DB.ExecuteToString(Sql);
        }
        /// <summary>
        /// 更新结算状态
        /// </summary>
        /// <param name="ItemDate"></param>
        /// <param name="IsJieSuan"></param>
        public void UpdateJieSuanStatus(DateTime ItemDate, string IsJieSuan)
        {
            // Flags every row whose ItemDate falls on the given calendar day, using the same day
            // test as UpdateDuiZhangStatus; JieSuanDate and JSJinE are left as they are.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDatabase(Alvorio.Frame.Common.DatabaseOperate.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_ShouZhiItems SET IsJieSuan=@IsJieSuan WHERE   datediff(dd,ItemDate,@ItemDate)=0 ", "UPDATE CaiWu_ShouZhiItems SET IsJieSuan=:IsJieSuan WHERE   datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char(:ItemDate,'yyyy-mm-dd'))=0 ");
            DbCommand dc = database.GetSqlStringCommand(sql);
            database.AddInParameter(dc, "IsJieSuan", DbType.String, IsJieSuan);
            database.AddInParameter(dc, "ItemDate", DbType.DateTime, ItemDate);
            database.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// 更新结算状态
        /// 结算功能(按银行流水号精确到每一笔缴费的状态)
        /// </summary>
        /// <param name="PayMentNo">银行流水号</param>
        public string UpdateJieSuanPayNo(string PayMentNo,string JinE)
        {
            // Follows the same lookup-then-update pattern as UpdateDuiZhangPayNo, returning "1"
            // when rows were updated and "0" when none matched.
            string returnStr = "";
            string sql = "select PayMentNo from CaiWu_ShouZhiItems where PayMentNo = '" + SqlEscape(PayMentNo) + "'";
            returnStr = Alvorio.MisBizLogic2.DB.ExecuteToString(sql);
            if (returnStr != "")
            {
                // JieSuanDate comes from getdate() on the database server rather than from the
                // caller. JSJinE is JinE divided by 100, so "500" becomes 5.
                sql = " update CaiWu_ShouZhiItems set IsJieSuan = '1',JieSuanDate = getdate(),JSJinE ="+(Convert.ToDecimal(JinE)/100).ToString()+"   where PayMentNo = '" + SqlEscape(PayMentNo) + "'";
                Alvorio.MisBizLogic2.DB.ExecuteNonQuery(sql);
                return "1";
            }
            else
            {
                return "0";//没有进行返回结果
            }
        }

        /// <summary>
        /// Totals JSJinE for rows with IsJieSuan '1' whose ItemDate, not JieSuanDate, falls on the
        /// given day. ProjectType follows the same empty-means-all rule as GetZhiFuMoney.
        /// </summary>
        public string GetJieSuanMoney(DateTime ItemDate, string ProjectType)
        {
            string Sql;
            if (ProjectType == "")
            {
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(JSJinE),0) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0   and ItemType='0205' and isnull(IsJieSuan,'') = '1'"; 
                }
                else
                {
                    Sql = "select isnull(sum(JSJinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0   and ItemType='0205' and isnull(IsJieSuan,'') = '1'"; 
                }
            }
            else
            {
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
                {
                    Sql = "select isnull(sum(JSJinE),0) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsJieSuan,'') = '1'"; 
                }
                else
                {
                    Sql = "select isnull(sum(JSJinE),0) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0 and ProjectType='" + SqlEscape(ProjectType) + "' and ItemType='0205' and isnull(IsJieSuan,'') = '1'";  
                }
            }
            return Alvorio.MisBizLogic2.DB.ExecuteToString(Sql);
        }

        /// <summary>
        /// Counts rows with IsJieSuan '1' and ItemType '0205' whose ItemDate falls on the given
        /// day, the same rows GetJieSuanMoney totals when no project filter is applied.
        /// </summary>
        public int GetJieSuanCount(DateTime ItemDate)
        {
            if (new Alvorio.Frame.Common.DBAccessBaseType().IsSQLServer)
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff(dd,ItemDate,'" + ItemDate.ToString() + "')=0  and ItemType='0205' and isnull(IsJieSuan,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
            else
            {
                string Sql = "select count(1) from CaiWu_ShouZhiItems where  datediff('day',to_char(ItemDate,'yyyy-mm-dd'),to_char('" + ItemDate.ToString() + "','yyyy-mm-dd'))=0  and ItemType='0205' and isnull(IsJieSuan,'') = '1'";

                return Alvorio.MisBizLogic2.DB.ExecuteToInt(Sql);
            }
        }
        /// <summary>
        /// 插入收银台支付入库-CA支付方式
        /// </summary>
        /// <param name="danweiGuid">付费单位ID</param>
        /// <param name="danweiName">付费单位名称</param>
        /// <param name="BankID">银行ID</param>
        /// <param name="BankName">银行名称</param>
        /// <param name="JinE">金额</param>
        /// <param name="payMentNo">银行流水号</param>
        public void InsertShouZhiItem(string ProjectType, string danweiGuid, string danweiName, string BankID, string BankName, decimal JinE, string payMentNo, string ProjectGuid, string ProjectName, string ProjectNo, string CaoZuoUser, string HuiZhiNo, string OrderNo, string ZhiFuType)
        {
            // Passes ClsEnum.CaiWu_ShouZhiType.支付 as ItemType and forwards every other argument
            // unchanged to the overload below.
            InsertShouZhiItem(ProjectType, danweiGuid, danweiName, BankID, BankName, JinE, payMentNo, ClsEnum.CaiWu_ShouZhiType.支付, ProjectGuid, ProjectName, ProjectNo, CaoZuoUser, HuiZhiNo, OrderNo, ZhiFuType);
        }
        /// <summary>
        /// 插入收银台支付入库
        /// </summary>
        /// <param name="danweiGuid">付费单位ID</param>
        /// <param name="danweiName">付费单位名称</param>
        /// <param name="BankID">银行ID</param>
        /// <param name="BankName">银行名称</param>
        /// <param name="JinE">金额</param>
        /// <param name="payMentNo">银行流水号</param>
        public void InsertShouZhiItem(string ProjectType, string danweiGuid, string danweiName, string BankID, string BankName, decimal JinE, string payMentNo, AlvorioBid_Constant.Enums.ClsEnum.CaiWu_ShouZhiType ItemType, string ProjectGuid, string ProjectName, string ProjectNo, string CaoZuoUser, string HuiZhiNo, string OrderNo, string ZhiFuType)
        {
            // One new Guid serves as both RowGuid and ItemGuid, so GetShouZhiItem called with this
            // value returns this row.
            string RowGuid = Guid.NewGuid().ToString();
            Alvorio.MisBizLogic2.Data.MisGuidRow row = new Alvorio.MisBizLogic2.Data.MisGuidRow("CaiWu_ShouZhiItems");
            row["RowGuid"] = RowGuid;
            row["ItemGuid"] = RowGuid;
            // ItemType stores the code from Get_CaiWu_ShouZhiType_Code, while ShiXiang stores the
            // enum member's name, so the two columns hold different forms of one choice.
            row["ItemType"] = ClsEnum.Get_CaiWu_ShouZhiType_Code(ItemType);
            row["DanWeiGuid"] = danweiGuid;
            row["DanWeiName"] = danweiName;
            row["BankID"] = BankID;
            row["BankName"] = BankName;
            row["JinE"] = JinE;
            row["PayMentNo"] = payMentNo;
            row["ProjectType"] = ProjectType;
            // DateTime.Now is the web server's local time, and the day-based readers and updates
            // place this row on that date.
            row["ItemDate"] = DateTime.Now;
            // IsZhiFu is always '1', so the row counts in GetZhiFuMoney and GetZhiFuCount for its
            // ItemDate day whenever its ItemType code is '0205'.
            row["IsZhiFu"] = "1";
            row["ShiXiang"] = ItemType.ToString();
            row["ProjectGuid"] = ProjectGuid;
            row["ProjectName"] = ProjectName;
            row["ProjectBH"] = ProjectNo;
            row["CaoZuoPerson"] = CaoZuoUser;
            row["HuiZhiNo"] = HuiZhiNo;
            row["OrderNo"] = OrderNo;
            row["ZhiFuType"] = ZhiFuType;//支付方式
            //【支付平台】判断
            if (Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("Bid_支付平台").Equals("CFCANew"))
            {
                // MchtID is filled only when the Bid_支付平台 setting equals "CFCANew" exactly, since
                // Equals is case-sensitive; otherwise this column is never assigned.
                row["MchtID"] = Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("Bid_网上支付机构代码");
            }
            row.Insert();
        }
    }
}
