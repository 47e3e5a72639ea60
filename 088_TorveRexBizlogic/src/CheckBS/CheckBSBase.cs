/*
 * Defines an abstract base for check routines and the parameter object they all receive. A
 * subclass lists its checks, runs them and reports integer results, each from the same CheckParams
 * instance. Callers report progress and get signature counts through public delegate fields, which
 * they must assign before a subclass invokes them.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.CheckBS
{
    public abstract class CheckBSBase
    {
        protected CheckBSBase()
        {
        }       

        public delegate void ProcessHandle(string Title, string Message, int CurrentVal);
        /// <summary>
        /// Null until the caller assigns a handler, so invoking it unassigned throws a
        /// NullReferenceException.
        /// </summary>
        public ProcessHandle itemDoProcess;

        /// <summary>
        /// Val defaults to 0, so callers can raise this with three arguments, as with
        /// ProcessHandle.
        /// </summary>
        public delegate void QBProcessHandle(string Title, string Message, int CurrentVal, int Val = 0);
        public QBProcessHandle checkDoProcess;

        /// <summary>
        /// 获取签名数，无尽签章专用
        /// </summary>
        public delegate int GetSignCountHandle(string filePath);
        public GetSignCountHandle DoGetSignCount;

        /// <summary>
        /// Abstract contract: each subclass decides the keys and values it returns.
        /// </summary>
        public abstract Dictionary<string, string> GetCheckList(CheckParams checkParams);
        public abstract bool DoCheck(CheckParams checkParams);
        public abstract Dictionary<string, int> GetResult(CheckParams checkParams);



        string _FuncCode;
        /// <summary>
        /// FuncCode and TBContext are plain get/set wrappers with no validation, shared by every
        /// method of one check instance.
        /// </summary>
        public string FuncCode { get { return _FuncCode; } set { _FuncCode = value; } }

        private TorveRex.Bizlogic.global.TBContext _tBContext;
        public TorveRex.Bizlogic.global.TBContext TBContext { get { return _tBContext; } set { _tBContext = value; } }

    }

    /// <summary>
    /// A plain data holder: the empty constructor sets nothing, so every string, array and list
    /// field starts as null, and TechCheckNewInterface starts as false.
    /// </summary>
    public class CheckParams
    {
        public CheckParams()
        {
        }
        public string FuncCode;
        public string TempPathAll;
    
        /// <summary>
        /// 招标文件目录
        /// </summary>
        public string ZBTempPath;
        /// <summary>
        /// 招标工程清单文件路径
        /// </summary>
        public string ZBQDXML;
        /// <summary>
        /// 投标工程清单文件路径
        /// </summary>
        public string TBQDXML;
        /// <summary>
        /// 标底工程清单文件路径
        /// </summary>
        public string BDQDXML;
        ///<summary>
        /// 工程类型字典项目编号
        /// </summary>
        public string XMType;
        public string BiaoDuanType;

        /// <summary>
        /// 当前地区信息
        /// </summary>
        public string DQInfo;

        // 数据库文件,用于查询
        public string DBFile;
        
        // 技术文件相关
        public string[] TechDocPath;
        public List<string> TechPDFPath;
        public string anbiaoFormatPath;
        public bool TechCheckNewInterface;

        public TorveRex.Bizlogic.global.TBFileInfo tbInfo;

        public string ZBGuid;

        /// <summary>
        /// 方案比选中智能拼装的标书文件的XML
        /// </summary>
        public string IntelligentXML;

        /// <summary>
        /// 原始投标清单xml
        /// </summary>
        public string OrgTBQDPath;

        public string UnJmTbFilePath;
    }
}
