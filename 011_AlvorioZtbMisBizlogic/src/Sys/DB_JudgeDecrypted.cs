/*
 * Decides whether tender content counts as decrypted by counting linked bid sections in the JSGC
 * or ZFCG section tables. A section qualifies when IsDecrypted is '1' or when its tendering method
 * is in the no-encryption list from BranoViaEncrypt.Instance. Any one qualifying section makes the
 * answer true. One overload starts from a section GUID. The other starts from an attachment client
 * GUID, and the attachment type picks the join path to the sections.
 */
using System;
using AlvorioBid_Constant.Enums;
using AlvorioBid_Constant.Params;
using Alvorio.MisBizLogic2;
using Alvorio.ZtbMis.Bizlogic.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 判断投标文件是否解密
    /// </summary>
    public class DB_JudgeDecrypted
    {
        #region 判断投标文件是否解密
        /// <summary>
        /// 根据标段guid判断工程类项目是否解密
        /// </summary>
        /// <param name="BiaoDuanGuid">标段guid</param>
        /// <param name="ProjectType">工程and政采</param>
        /// <returns></returns>
        public bool Judge(string BiaoDuanGuid, ClsEnum.SubSysName ProjectType)
        {
            // Subsystems other than JSGC and ZFCG return false without querying; for ZFCG the same
            // no-encryption list is compared with CaiGouFS instead of ZhaoBiaoFangShi.
            if (ProjectType.Equals(ClsEnum.SubSysName.JSGC))
                return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                    " WHERE BiaoDuanGuid='" + SafeSql(BiaoDuanGuid) + "'" +
                    " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
            else if(ProjectType.Equals(ClsEnum.SubSysName.ZFCG))
                return DB.ExecuteToInt("SELECT COUNT(1) FROM Zfcg_BiaoDuan" +
                    " WHERE BiaoDuanGuid='" + SafeSql(BiaoDuanGuid) + "'" +
                    " AND (IsDecrypted='1' OR CaiGouFS IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))") > 0;
            else
                return false;
        }
        /// <summary>
        /// 根据客户端GUId,client_type判断是否解密
        /// </summary>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <param name="ProjectType">工程and政采</param>
        /// <param name="ClientType">客户端类型</param>
        /// <returns></returns>
        public bool Judge(string ClientGuid, ClsEnum.SubSysName ProjectType,string ClientType="")
        {
            // A call with only two arguments binds to the overload above, because C# prefers the
            // candidate that needs no omitted optional parameters; this body runs only when
            // ClientType is passed explicitly.
            if (string.IsNullOrEmpty(ClientType))
            {
                // The lookup is limited to the five JSGC and two ZFCG attachment types listed; an
                // empty result makes the method return false below.
                ClientType = DB.ExecuteToString("SELECT ClientType FROM ZHGL_AttachInfo_YeWu WHERE ClientGuid='" + SafeSql(ClientGuid) + "' AND ClientType IN('" +
                         JSGC_GlobalParams.SF_招标文件 + "','" + JSGC_GlobalParams.SF_补充招标文件 + "','" +
                         JSGC_GlobalParams.SF_最高限价 + "','" + JSGC_GlobalParams.SF_资审文件 + "','" + JSGC_GlobalParams.SF_资审澄清文件 + "','" +
                         ZFCG_GlobalParams.SF_招标文件 + "','" + ZFCG_GlobalParams.SF_补充招标文件 + "')");
            }
            if (!ClientType.Equals(string.Empty))
            {
                // Any code not listed below returns false.
                switch (ClientType)
                {
                    // For J070 the client GUID is itself the link key: BeiAnGuid in
                    // JSGC_ZBFileAndBD, or ZhaoBiaoWJGuid in ZFCG_ZBFileAndBD.
                    case "J070":
                        if (ProjectType.Equals(ClsEnum.SubSysName.JSGC))
                            return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                                " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM JSGC_ZBFileAndBD WHERE BeiAnGuid='" + SafeSql(ClientGuid) + "')" +
                                " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
                        else if (ProjectType.Equals(ClsEnum.SubSysName.ZFCG))
                            return DB.ExecuteToInt("SELECT COUNT(1) FROM Zfcg_BiaoDuan" +
                                " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM ZFCG_ZBFileAndBD WHERE ZhaoBiaoWJGuid='" + SafeSql(ClientGuid) + "')" +
                                " AND (IsDecrypted='1' OR CaiGouFS IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))") > 0;
                        else
                            return false;
                    // J080 adds one step, resolving the JSGC_ChengQing or ZFCG_DaYi record to its
                    // file GUID before finding the sections.
                    case "J080":
                        if (ProjectType.Equals(ClsEnum.SubSysName.JSGC))
                            return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                                " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM JSGC_ZBFileAndBD" +
                                " WHERE BeiAnGuid IN(SELECT BeiAnGuid FROM JSGC_ChengQing WHERE ChengQingGuid='" + SafeSql(ClientGuid) + "'))" +
                                " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
                        else if (ProjectType.Equals(ClsEnum.SubSysName.ZFCG))
                            return DB.ExecuteToInt("SELECT COUNT(1) FROM Zfcg_BiaoDuan" +
                                " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM ZFCG_ZBFileAndBD" +
                                " WHERE ZhaoBiaoWJGuid IN(SELECT ZBFileGuid FROM ZFCG_DaYi WHERE DaYiGuid='" + SafeSql(ClientGuid) + "'))" +
                                " AND (IsDecrypted='1' OR CaiGouFS IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))") > 0;
                        else
                            return false;
                    // J076, J040 and J043 query only JSGC_BiaoDuanInfo, whatever ProjectType is.
                    case "J076":
                        return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                            " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM JSGC_ZuiGaoXianJia WHERE XianJiaGuid='" + SafeSql(ClientGuid) + "')" +
                            " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
                    case "J040":
                        return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                            " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM JSGC_ZiShengFileAndBD WHERE BeiAnGuid='" + SafeSql(ClientGuid) + "')" +
                            " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
                    // J043 resolves a JSGC_ZSChengQing record to its BeiAnGuid before joining
                    // JSGC_ZiShengFileAndBD.
                    case "J043":
                        return DB.ExecuteToInt("SELECT COUNT(1) FROM JSGC_BiaoDuanInfo" +
                            " WHERE BiaoDuanGuid IN(SELECT BiaoDuanGuid FROM JSGC_ZiShengFileAndBD WHERE BeiAnGuid IN(SELECT BeiAnGuid FROM JSGC_ZSChengQing WHERE ZSChengQingGuid='" + SafeSql(ClientGuid) + "'))" +
                            " AND (IsDecrypted='1' OR ZhaoBiaoFangShi IN(" + BranoViaEncrypt.Instance.NoEncryZhaoBiaoFangShi + "))")>0;
                    default: return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// 转义拼接到SQL语句中的字符串值
        /// </summary>
        private static string SafeSql(string value)
        {
            // Quotes are doubled so a'b is inlined as 'a''b'; null becomes an empty literal.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
