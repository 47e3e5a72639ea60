/*
 * Records one page visit as a row in Frame_VisitLog, but only when ApplicationOperate.VisitLog is
 * enabled. The caller supplies the module, user, organisation and visit-time values. The method
 * adds the client IP and MAC address from NetOperate and executes through the base class's
 * DataBase, choosing the statement by IsOracle.
 */
using Alvorio.Frame.Common.Entity;
using Alvorio.Frame.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Web;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    
    /// <summary>
    /// Relies on Alvorio_DA_Base for DataBase and IsOracle.
    /// </summary>
    public class DB_Frame_VisitLog : Alvorio_DA_Base
    {
       
        /// <summary>
        /// VisitDate, VisitYear, VisitMonth, VisitDay and VisitHour are stored exactly as passed
        /// and are not derived from VisitDateTime, so the caller keeps them consistent.
        /// </summary>
        public void Insert(string ModuleGuid, string ModuleCode, string ModuleName, string ModuleUrl, string VisitUserGuid, string VisitDisplayName, string BaseOuGuid, System.DateTime VisitDateTime, string VisitDate, int VisitYear, int VisitMonth, int VisitDay, int VisitHour, string OUGuid, string OUName)
        {
            if (ApplicationOperate.VisitLog)
            {
                string FromIP = NetOperate.GetClientIp();
                string macAddress = NetOperate.getClientMacAddress();
                // When NetOperate returns a blank MAC, the value saved in session under
                // UserMacAddress is used instead; reaching this needs a current HTTP context with
                // session state.
                if (String.IsNullOrWhiteSpace(macAddress)&& HttpContext.Current.Session["UserMacAddress"]!=null)
                {
                    macAddress = HttpContext.Current.Session["UserMacAddress"].ToString();
                }
                // The Oracle statement fills Row_ID from the sequence SQ_FRAME_VISITLOG, while the
                // SQL Server statement leaves Row_ID out. Both use the same seventeen named
                // values.
                string cmdText = !this.IsOracle ? "INSERT INTO Frame_VisitLog(ModuleGuid,ModuleCode,ModuleName,ModuleUrl,VisitUserGuid,VisitDisplayName,FromIP,BaseOuGuid,VisitDateTime,VisitDate,VisitYear,VisitMonth,VisitDay,VisitHour, OUGuid, OUName, MacAddress) VALUES(@ModuleGuid,@ModuleCode,@ModuleName,@ModuleUrl,@VisitUserGuid,@VisitDisplayName,@FromIP,@BaseOuGuid,@VisitDateTime,@VisitDate,@VisitYear,@VisitMonth,@VisitDay,@VisitHour, @OUGuid, @OUName, @MacAddress) " : "INSERT INTO Frame_VisitLog(Row_ID,ModuleGuid,ModuleCode,ModuleName,ModuleUrl,VisitUserGuid,VisitDisplayName,FromIP,BaseOuGuid,VisitDateTime,VisitDate,VisitYear,VisitMonth,VisitDay,VisitHour, OUGuid, OUName, MacAddress) VALUES(SQ_FRAME_VISITLOG.nextval,:ModuleGuid,:ModuleCode,:ModuleName,:ModuleUrl,:VisitUserGuid,:VisitDisplayName,:FromIP,:BaseOuGuid,:VisitDateTime,:VisitDate,:VisitYear,:VisitMonth,:VisitDay,:VisitHour, :OUGuid, :OUName, :MacAddress)";
                DbCommand dbCommand = this.DataBase.GetSqlStringCommand(cmdText);
                // Parameter names carry no prefix, so this one set of calls serves both
                // statements.
                this.DataBase.AddInParameter(dbCommand, "ModuleGuid", DbType.String, ModuleGuid);
                this.DataBase.AddInParameter(dbCommand, "ModuleCode", DbType.String, ModuleCode);
                this.DataBase.AddInParameter(dbCommand, "ModuleName", DbType.String, ModuleName);
                this.DataBase.AddInParameter(dbCommand, "ModuleUrl", DbType.String, ModuleUrl);
                this.DataBase.AddInParameter(dbCommand, "VisitUserGuid", DbType.String, VisitUserGuid);
                this.DataBase.AddInParameter(dbCommand, "VisitDisplayName", DbType.String, VisitDisplayName);
                this.DataBase.AddInParameter(dbCommand, "FromIP", DbType.String, FromIP);
                this.DataBase.AddInParameter(dbCommand, "BaseOuGuid", DbType.String, BaseOuGuid);
                this.DataBase.AddInParameter(dbCommand, "VisitDateTime", DbType.DateTime, VisitDateTime);
                this.DataBase.AddInParameter(dbCommand, "VisitDate", DbType.String, VisitDate);
                this.DataBase.AddInParameter(dbCommand, "VisitYear", DbType.Int32, VisitYear);
                this.DataBase.AddInParameter(dbCommand, "VisitMonth", DbType.Int32, VisitMonth);
                this.DataBase.AddInParameter(dbCommand, "VisitDay", DbType.Int32, VisitDay);
                this.DataBase.AddInParameter(dbCommand, "VisitHour", DbType.Int32, VisitHour);
                this.DataBase.AddInParameter(dbCommand, "OUGuid", DbType.String, OUGuid);
                this.DataBase.AddInParameter(dbCommand, "OUName", DbType.String, OUName);
                this.DataBase.AddInParameter(dbCommand, "MacAddress", DbType.String, macAddress);
                this.DataBase.ExecuteNonQuery(dbCommand);
            }
        }       
    }
}
