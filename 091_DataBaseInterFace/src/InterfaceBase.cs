/*
 * Contracts for the plug-ins that Handle builds. Each one extends IInit. Handle calls Initial with
 * the area folder and log before it hands out an instance, and drops the instance when Initial
 * returns false. XmData is the in-memory model passed between these plug-ins.
 */
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Data;

namespace DataBaseInterFace
{
    public interface IInit
    {
        /// <summary>
        /// A false result makes Handle's factory method return null in place of the instance.
        /// </summary>
        bool Initial(string areafolder,ClassLog log);
    }
    /// <summary>
    /// 由XML创建为内存结构体
    /// </summary>
    public interface IXml2Memery:IInit
    {
        XmData GetData();
    }

    /// <summary>
    /// 根据XML创建的数据库对应的结构体写入数据库
    /// </summary>
    public interface IImport:IInit
    {
        bool Import(XmData data, DataBaseInterFace.Model.ImportDBType imtype);
        bool ImportByXM(XmData data, DataTable dtgc, DataTable dtwgc, DataTable dtsblb);

    }

    /// <summary>
    /// 根据数据库读取为内存数据
    /// </summary>
    public interface IMem2DBMem:IInit
    {
        bool GetData(XmData dd, string xmdw_dwGuid);
    }

    /// <summary>
    /// 清标
    /// </summary>
    public interface IQingBiao:IInit
    {
        ReturnValue QingBiao(XmData data, object ext_param = null);
    }

    public interface ICreatePdf:IInit
    {
        string GetTabReportPath { get; }
        string GetXmReportPath { get; }

        bool GetXmReport(XmData data,string imagepath,Dictionary<string,string> paras);

        bool GetGcReport(XmData data, List<string> gcGuids, string imagepath, Dictionary<string, string> paras);
    }
}
