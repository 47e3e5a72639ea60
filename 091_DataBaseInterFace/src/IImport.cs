/*
 * Defines the import contract run through a DBHelper: deleting a bid section's stored rows,
 * writing project data and check error records into the database, and validating project data
 * before export, with CheckData returning its findings as one string. The unit key defaults to
 * "ZB001" where a default is given.
 */
namespace DataBaseInterFace
{
    using System.Collections.Generic;
    using DataBaseInterFace.Model;

    public interface IImport
    {
        string Version { get; }

        /// <summary>
        /// 删除所有标段下的信息,如果要删除分部分项的工程量清单最好使用DelAllData
        /// </summary>
        void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "ZB001");

        /// <summary>
        /// 将WzData原始数据导入到TZBData_Cal_Fbfx表中。
        /// </summary>
        void ImportEco(DBHelper db, XmData xmData, string biaoDuanGuid, string danWeiGuid = "ZB001",
            string danWeiName = "招标文件", bool issImportDe = false);

        /// <summary>
        /// 将检查错误的信息插到数据库表里面
        /// </summary>
        void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstErrorRecord, string biaoDuanGuid, string danWeiGuid,
            string danWeiName,bool holddata = false);

        /// <summary>
        /// Takes the same parameters and defaults as ImportEco, except that its last flag is named
        /// issImportDeZc instead of issImportDe.
        /// </summary>
        void ImportEcoDeZc(DBHelper db, XmData xmData, string biaoDuanGuid, string danWeiGuid = "ZB001",
            string danWeiName = "招标文件", bool issImportDeZc = false);

        /// <summary>
        /// 导出时候的校验
        /// </summary>
        /// <returns></returns>
        string CheckData(XmData xmData);
    }
}
