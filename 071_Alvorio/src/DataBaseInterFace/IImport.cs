using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    /// <summary>
    /// Contract for writing loaded bid data into the database through a DBHelper, scoped by section
    /// guid and unit guid.
    /// </summary>
    public interface IImport
    {
        /// <summary>
        /// Exposes the implementation's version string so callers can tell implementations apart.
        /// </summary>
        string Version { get; }
        /// <summary>
        /// When no unit guid is passed, it defaults to "ZB001", the same unit that ImportEco uses
        /// by default for the tender document.
        /// </summary>
        void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "ZB001");
        /// <summary>
        /// With the defaults, data is stored under unit "ZB001" named 招标文件, so bidder imports must
        /// pass their own guid and name to keep them separate.
        /// </summary>
        void ImportEco(DBHelper db, XmData xmData, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool issImportDe = false);

        /// <summary>
        /// 导入清-评标工作记录
        /// </summary>
        /// <param name="db"></param>
        /// <param name="lstErrorRecord"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="holddata"></param>
        void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstErrorRecord, string biaoDuanGuid, string danWeiGuid, string danWeiName, bool holddata = false);

        /// <summary>
        /// 导入单价分析表
        /// </summary>
        /// <param name="db"></param>
        /// <param name="xmData"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="issImportDeZc"></param>
        void ImportEcoDeZc(DBHelper db, XmData xmData, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool issImportDeZc = false);

        //返回数据导入校验结果
        string CheckData(XmData xmData);

        /// <summary>
        /// 国标清单库外检查-安徽
        /// </summary>
        /// <exception cref="Exception">未能读取到文件信息Excel表文件</exception>
        /// <returns></returns>
        string ExternCheckQDExt(string area, string fileType, string zbPath, string tbPath,string kzjPath, string projectType, string biaoDuanType, string dqinfo,XmData myXm);


    }
}
