/*
 * Generates document numbers from the Sys_NumberConfig row for a configuration type. PrefixFormat
 * is expanded first and passed to DB_AutoNumber.AutoNumber_GetSequence to obtain the sequence
 * text. NumberFormat is then expanded and its @SerialNumber; token replaced with that sequence.
 * GetReplacedString fills date tokens from the current time, tender-section tokens from
 * JSGC_BiaoDuanInfo and its code items, and @XiaQuNO; from DB_Sys_XiaQu.
 */
using System;
using System.Text;

using   Alvorio.Frame.UserManage2.DAO.DB;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Data;
using Alvorio.MisBizLogic2.Entity;
using Alvorio.MisBizLogic2.BL;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 产生编号的业务逻辑
    /// </summary>
    public  class DB_GetSerialNumber
    {
         
        /// <summary>
        /// 产生新的编号
        /// </summary>
        /// <param name="ConfigType"></param>
        /// <param name="SequenceLength"></param>
        /// <param name="ProjectGuid"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="XiaQuCode"></param>
        /// <returns></returns>
       public  string CreateNewNo(string  ConfigType,int  SequenceLength,string  ProjectGuid,string  BiaoDuanGuid,string  XiaQuCode)
       {


           CommonDataRow configRow = new CommonDataRow("Sys_NumberConfig", "ConfigType", ConfigType);
           if (!configRow.R_HasFilled)
           {
               // A missing configuration returns this message text in place of a number, so
               // callers must check for it.
               return "未找到配置项";
           }

           string prefixString = GetReplacedString(configRow["PrefixFormat"].ToString(),
              ProjectGuid,  BiaoDuanGuid,  XiaQuCode);
           // The expanded prefix is passed rather than the raw format, so the sequence requested
           // depends on the current date and the section data.
           string seqString = DB_AutoNumber.AutoNumber_GetSequence(prefixString, "", SequenceLength);

           string returnPreString = GetReplacedString(configRow["NumberFormat"].ToString(),
                ProjectGuid,  BiaoDuanGuid,  XiaQuCode);
           // The sequence appears only where NumberFormat contains @SerialNumber; and the trailing
           // semicolon is part of the token.
           returnPreString = returnPreString.Replace("@SerialNumber;",seqString );
           return returnPreString;
       }


       /// <summary>
       /// 根据配置的值，找到实际的字符串
       /// </summary>
       /// <param name="orgString"></param>
       /// <param name="ProjectGuid"></param>
       /// <param name="BiaoDuanGuid"></param>
       /// <param name="XiaQuCode"></param>
       /// <returns></returns>
       private string GetReplacedString(string orgString, string ProjectGuid, string BiaoDuanGuid, string XiaQuCode)
       {
           // Every token ends with a semicolon, and a token with no matching value stays in the
           // output unchanged. For example, "@Year;@Month;" becomes the year followed by the
           // two-digit month.
           StringBuilder newString = new StringBuilder(orgString);
           newString.Replace("@Year;", DateTime.Now.Year.ToString());
           newString.Replace("@Month;", DateTime.Now.ToString("MM"));
           newString.Replace("@Day;", DateTime.Now.ToString("dd"));


           MisGuidRow bdRow = new MisGuidRow("JSGC_BiaoDuanInfo", BiaoDuanGuid);
           // Section tokens are replaced only when a JSGC_BiaoDuanInfo row exists for
           // BiaoDuanGuid; otherwise they stay literal.
           if (bdRow.R_HasFilled)
           {

               // The Bak1 field of the matching code item is inserted, not its display text.
               newString.Replace("@ZhaoBiaoFangShi;", new CodeItem().GetDetail("招标方式", bdRow["ZhaoBiaoFangShi"].ToString()).Bak1);
               newString.Replace("@BDSecondType;", new CodeItem().GetDetail("招标二级类别", bdRow["BDSecondType"].ToString()).Bak1);
               newString.Replace("@ProjectNo;", bdRow["ProjectNo"].ToString());


                   CommonDataRow viewFabaoRow = new CommonDataRow("View_JSGC_FaBaoAndBD", "BiaoDuanGuid", bdRow["BiaoDuanGuid"].ToString());
                   if (viewFabaoRow.R_HasFilled)
                   {
                       newString.Replace("@FaBaoNum;", viewFabaoRow["FaBaoNum"].ToString());
                       newString.Replace("@FaBaoNO;", viewFabaoRow["FaBaoNO"].ToString());
                   }
                   else
                   {
                       // With no row in View_JSGC_FaBaoAndBD, FaBaoNum defaults to "1" and FaBaoNO
                       // to an empty string.
                       newString.Replace("@FaBaoNum;", "1");
                       newString.Replace("@FaBaoNO;", "");
                   }
           }

           // Replaced whether or not a section row was found, using the region number that
           // DB_Sys_XiaQu finds for XiaQuCode.
           newString.Replace("@XiaQuNO;", new DB_Sys_XiaQu().Detail_ByCityCode(XiaQuCode).XiaQuNO);
           
           return newString.ToString();
       }

    }
}
