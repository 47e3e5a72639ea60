using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 清单信息
    /// 清单锁 
    /// 清单项目的名称 至少一个单位工程
    /// 整体报表 就一个清单
    /// </summary>
    public class QingBiao_Data_TbTz_Qdxx
    {

        /// <summary>
        /// 清单锁
        /// </summary>
        private string _qdLock;

        /// <summary>
        /// 清单锁
        /// </summary>
        public string qdLock
        {
            // Holds the bill's lock and key values as opaque strings. No checking or decoding is
            // done in this class.
            get { return _qdLock; }
            set { _qdLock = value; }
        }
        /// <summary>
        /// 清单加密
        /// </summary>
        private string _qdMackey;

        /// <summary>
        /// 清单加密
        /// </summary>
        public string qdMackey
        {
            // The value is stored exactly as given and compared by the caller, if at all.
            get { return _qdMackey; }
            set { _qdMackey = value; }
        }

        /// <summary>
        /// 清单项目名称
        /// </summary>
        private string _qdxmmc;

        /// <summary>
        /// 清单项目名称
        /// </summary>
        public string qdxmmc
        {
            get { return _qdxmmc; }
            set { _qdxmmc = value; }
        }

        /// <summary>
        /// 清单招标单位
        /// </summary>
        private string _qdzbdl;


        /// <summary>
        /// 清单招标单位
        /// </summary>
        public string qdzbdl
        {
            get { return _qdzbdl; }
            set { _qdzbdl = value; }
        }

        /// <summary>
        /// 清单投标单位编号
        /// </summary>
        private string _qdbdbm;

        /// <summary>
        /// 清单投标单位编号
        /// </summary>
        public string qdbdbm
        {
            get { return _qdbdbm; }
            set { _qdbdbm = value; }
        }

        /// <summary>
        /// 清单投标单位
        /// </summary>
        private string _qdtbdw;

        /// <summary>
        /// 清单投标单位
        /// </summary>
        public string qdtbdw
        {
            get { return _qdtbdw; }
            set { _qdtbdw = value; }
        }

        /// <summary>
        /// 清单投标总价
        /// </summary>
        private string _qdtbzj;

        /// <summary>
        /// 清单投标总价
        /// </summary>
        public string qdtbzj
        {
            // The total bid price is text, and no sum over the unit projects is computed or
            // checked here.
            get { return _qdtbzj; }
            set { _qdtbzj = value; }
        }


        /// <summary>
        /// 最小单位list 单位工程
        /// </summary>
        private List<QingBiao_Data_TbTz_QingDanMessage> _list;

        /// <summary>
        /// 最小单位list 单位工程
        /// </summary>
        public List<QingBiao_Data_TbTz_QingDanMessage> listTbTz_QingDanMessage
        {
            // The list starts null, not empty. Callers must create it before adding items and must
            // null-check it before iterating.
            get { return _list; }
            set { _list = value; }
        }


    }


    /// <summary>
    /// 最小单位 单位工程
    /// </summary>
    public class QingBiao_Data_TbTz_QingDanMessage
    {

        /// <summary>
        /// 序号
        /// </summary>
        private int _xh;

        /// <summary>
        /// 序号
        /// </summary>
        public int Xh
        {
            // Xh is an int defaulting to 0, unlike the string row numbers in the check classes.
            get { return _xh; }
            set { _xh = value; }
        }
        /// <summary>
        /// 单位工程编号
        /// </summary>
        private string _DwgcNo;

        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string DwgcNo
        {
            get { return _DwgcNo; }
            set { _DwgcNo = value; }
        }

        /// <summary>
        /// 单位工程
        /// </summary>
        private string _Dwgc;

        /// <summary>
        /// 单位工程
        /// </summary>
        public string Dwgc
        {
            get { return _Dwgc; }
            set { _Dwgc = value; }
        }

        /// <summary>
        /// 清单绑定机器码
        /// </summary>
        private string _Qdjmssh;

        /// <summary>
        /// 清单绑定机器码
        /// </summary>
        public string Qdjmssh
        {
            // Qdjmssh, MachineMac, Cpuxlh and Ypxlh are stored as given, with no format checks.
            // Any binding comparison happens outside this class and depends on consistent
            // formatting.
            get { return _Qdjmssh; }
            set { _Qdjmssh = value; }
        }
      
        /// <summary>
        /// 机器mac地址
        /// </summary>
        private string _MachineMac;

        /// <summary>
        /// 机器mac地址
        /// </summary>
        public string MachineMac
        {
            get { return _MachineMac; }
            set { _MachineMac = value; }
        }


        /// <summary>
        /// CPU序列号
        /// </summary>
        private string _Cpuxlh;

        /// <summary>
        /// CPU序列号
        /// </summary>
        public string Cpuxlh
        {
            get { return _Cpuxlh; }
            set { _Cpuxlh = value; }
        }

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        private string _Ypxlh;

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        public string Ypxlh
        {
            get { return _Ypxlh; }
            set { _Ypxlh = value; }
        }


    }
}
