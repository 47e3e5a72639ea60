/*
 * Root object for data loaded from XML or from external interfaces: project and tender details,
 * other rows, and the list of units. The constructor creates a project-level Dwgc with Lb 1,
 * stores it in xmdw and adds it to gGcList, so a new XmData already has that unit at index 0 and
 * its list is not empty.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;

namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Xml文件中解析出的数据对象
    /// 由外接接口（系统的各种api接口）或XML导入文件
    /// 加载到该结构体的内存对象中
    /// </summary>
    public class XmData: ModelBase
    {
        /// <summary>
        /// 是否是 按单位工程清单文件 导入的数据对象
        /// </summary>
        public bool isByDwgc;

        /// <summary>
        /// 单位工程
        /// </summary>
        public List<Dwgc> gGcList { get; set; }

        /// <summary>
        /// 项目信息
        /// </summary>
        public QingBiaoData Xmxx { get; set; }
        /// <summary>
        /// 招标信息
        /// </summary>
        public QingBiaoData Ztbxx {get;set; }


        public string dwGuid;

        /// <summary>
        /// 标段
        /// </summary>
        public string biaoduan;


        /// <summary>
        /// XML绑定实体时的转化函数
        /// </summary>
        public Func<string, decimal> str2decimal;

        /// <summary>
        /// 招标函金额
        /// </summary>
        public decimal Zzj
        {
            get
            {
                decimal _zgs = 0;
                if (str2decimal != null)
                {
                    // The total is read from Ztbxx, not Xmxx. str2decimal is used when it is set;
                    // otherwise a value that fails to parse throws with the text in the message.
                    _zgs = str2decimal(Ztbxx.DicData["Zzj"]);
                }
                else if (!decimal.TryParse(Ztbxx.DicData["Zzj"], out _zgs))
                {
                    throw new Exception("数值转化失败" + Ztbxx.DicData["Zzj"]);
                }
                return _zgs;
            }
        }

        /// <summary>
        /// 其他信息
        /// </summary>
        public List<QingBiaoData> QtxxList;


        /// <summary>
        /// 成功初始化单位工程的二进制数据
        /// </summary>
        public bool hasInitial;

        /// <summary>
        /// A project-level unit created with Lb 1, so DataOperate neither packs nor unpacks it,
        /// because only Lb 3 is handled.
        /// </summary>
        public Dwgc xmdw;

        public XmData()
        {
            gGcList = new List<Dwgc>();
            Xmxx = new QingBiaoData(EnumDataType.Null);
            Ztbxx = new QingBiaoData(EnumDataType.Null);
            QtxxList = new List<QingBiaoData>();
            xmdw = new Dwgc(1);
            Xmxx.DicData = xmdw.DicData;
            gGcList.Add(xmdw);
        }
    }
}
