using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Common.Model;
using Alvorio.WPF.ZaoJia.Model.Entitys;
using Alvorio.WPF.ZaoJia.Model.Model.Dwgc;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Alvorio.WPF.ZaoJia.Model.Table;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using GclZaojiaAPI.ServiceManager;
using GclZaojiaAPIV2.ServiceManager;
using GclZaojiaAPIV3.ServiceManager;
using Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Policy;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ZaoJia_Property : ModelBase, IEvdebexGroupRow, Interface.IMvvmData, IDisposable, System.Runtime.Serialization.ISerializable
    {

        [NonSerialized]
        public XmProject_Data RefParent;

        public string GcGuid
        {
            get { return _GcGuid; }
            set { _GcGuid = value; }
        } //每个工程的guid标记，用于坐标备份 20161114

        String _GcGuid;//20170609


        /// <summary>
        /// 来自v2的token（云造价）
        /// </summary>
        [OptionalField(VersionAdded = 12)]
        public int CloudRandomNum = 0;

        /// <summary>
        /// //20170406 结束锁1
        /// </summary>
        [OptionalField(VersionAdded = 10)]
        public EnumJssh JsshLb = EnumJssh.无;//结束锁类型
        private List<KeyValuePair<string, decimal>> _CtrlPrice;

        /// <summary>
        /// 告警价格集合，默认规范化超限算法,改变类型 20170401
        /// </summary>
        public List<KeyValuePair<string, decimal>> CtrlPrice
        {
            get
            {
                return StaticFunction.initCtrlPirceTable(_CtrlPrice); ;
            }
        }

        [NonSerialized]
        string _jssh_path;
        public string jssh_path
        {
            get
            {
                return _jssh_path;
            }
            set
            {
                _jssh_path = value;
            }
        }

        public string jssh_statue
        {
            get
            {
                return string.IsNullOrEmpty(jssh_path) ? "无" : "已开锁";
            }
        }

        /// <summary>
        /// 原始版本（结锁备份版本，用于取消结锁）20170512
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public string OriginalVersion;//20170609
        /// <summary>
        /// 原始文件版本（结锁备份版本，用于取消结锁）20170512
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public int OriginalFileVersion;//20170609
        /// <summary>
        /// 创建时间 20170512
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public string CreateTime;//20170609
        /// <summary>
        /// 保存版本
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public string SaveVersion;
        /// <summary>
        /// 保存文件版本
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public int SaveFileVersion;
        /// <summary>
        /// 保存时间
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        public string SaveTime;
        private string _Mc;
        private decimal _zzj;
        private decimal _FbfxHj;
        private decimal _CsxmHj;
        private decimal _DjCsxmHj;
        private decimal _QtxmHj;
        private decimal _Zgj;
        private decimal _Jgf;
        private decimal _Aqwm;
        private decimal _GfHj;
        private decimal _SjHj;
        [PrintSource("管理费", "Glf", 2, 0)]
        [OptionalField(VersionAdded = 12)]
        public decimal Glf;

        [PrintSource("利润", "Lr", 2, 0)]
        [OptionalField(VersionAdded = 12)]
        public decimal Lr;

        [PrintSource("风险费", "Fxf", 2, 0)]
        [OptionalField(VersionAdded = 12)]
        public decimal Fxf;

        #region 20170926 补充在2次序列化失败后保存的字段

        [OptionalField(VersionAdded = 13)]
        private decimal _Jaf;
        [OptionalField(VersionAdded = 13)]
        private decimal _Zjf;
        [OptionalField(VersionAdded = 13)]
        private decimal _ZjCsxmHj;
        [OptionalField(VersionAdded = 13)]
        private decimal _FjsHj;
        [OptionalField(VersionAdded = 13)]
        private decimal _Shbxf;
        [OptionalField(VersionAdded = 13)]
        private decimal _FyhlrHj;
        [OptionalField(VersionAdded = 13)]
        private decimal _Sbf;
        #endregion

        private decimal _Xmmj;
        private decimal _Dfzj;
        private decimal _Bl;
        private bool _IsDis;
        private decimal _Zbkzj;
        [OptionalField(VersionAdded = 5)]
        private List<CostNote> _Zsm;
        [NonSerialized]
        private ZaoJia_Property _parent;
        [NonSerialized]
        private List<ZaoJia_Property> _Items;
        public int Lb;
        [OptionalField(VersionAdded = 17)]
        private int cch;
        private int _width;
        private bool _isexpand;
        private bool _isvisible;
        [NonSerialized]
        private Dwgc_Data _dwgc_data;
        [NonSerialized]
        private Dwgc_Data _dwgc_data_tb;
        [NonSerialized]
        private Dwgc_Data _dwgc_data_js;
        [NonSerialized]
        public UndoRedo ur;
        /// <summary>
        /// 判断工程是否已经再次加载    一般进行反序列化后判断，加载完成使用true，否则为false  20161107p
        /// </summary>
        [NonSerialized]
        public bool IsDwgcOpen;
        /// <summary>
        /// 序列化工程数据
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_dwgc;
        /// <summary>
        /// 序列化分部分项数据
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_fbfx;
        /// <summary>
        /// 序列化人材机含量数据
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_rcjhz;
        [NonSerialized]
        public Byte[] serbyte_qfblb;
        /// <summary>
        /// 序列化调增数据
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_dezc;
        /// <summary>
        /// 序列化工程量清单数据
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_gcljss;
        /// <summary>
        /// 序列化人材机汇总protobuf-net
        /// </summary>
        [NonSerialized]
        public Byte[] serbyte_rcjhz_protobuf;

        [OptionalField(VersionAdded = 17)]
        public List<ExpandModel> ExpandObjList;//设置在分部分项的实体模型20190304
        /// <summary>
        /// 操作历史，增加一次操作说明一次15w-1 20150325，目前在项目属性，和工程属性，（分部分项，和人材机部分有记录）
        /// </summary>
        [OptionalField(VersionAdded = 1)]
        public List<String> OpHistory; //操作历史 20150325

        public string privateGuid;//唯一标志，用于matc甩料表区分，工程v1,云v2

        public Dictionary<string, List<_Property>> DicProperty;//属性类型字段
        [OptionalField(VersionAdded = 11)]
        public List<CostParameter> DicZalremex;//费用明细  20161021

        [OptionalField(VersionAdded = 12)]
        public string OriginalJsfs;//结锁方式标记，用于金额造价用.20170628


        //20180201,增加云平台2.0的工程信息类,用于筛选现存的所有云平台工程.
        [OptionalField(VersionAdded = 12)]
        public BriraLin.GclZaojiaAPIV2.DB.ProjectInfo ProInfoSLV2;
        [OptionalField(VersionAdded = 17)]
        public BriraLin.GclZaojiaAPIV3.DB.ProjectInfo ProInfoSLV3;

        public SlProInfo SlProInfo;//工程设备信息，目前用于另存为后，上传数据时获取数据.20180417

        public List<BillItem2> listLjdj;//记录工程的零基单价总数.20180404

        [OptionalField(VersionAdded = 13)]
        public List<CostBill> firstRecord;  //记录云组价最初的清单20180304
        [OptionalField(VersionAdded = 13)]
        public List<CostBill> lastRecord; //记录云组价最终的清单20180304

        [PrintSource("工程名称", "Mc", 2, 0)]
        public string Mc { get { return this._Mc; } set { _Mc = value; RaisePropertyChanged("Mc"); } }
        [PrintSource("工程造价", "Zzj", 2, 0)]
        public decimal Zzj
        {
            get { return _zzj; }
            set { _zzj = value; RaisePropertyChanged("Zzj"); }
        }

        /// <summary>
        /// 分部分项合计(含暂估价)
        /// </summary>
        [PrintSource("分部分项合计", "FbfxHj", 2, 0)]
        [Browsable(false)]
        public decimal FbfxHj
        { get { return _FbfxHj; } set { _FbfxHj = value; RaisePropertyChanged("FbfxHj"); } }

        [Browsable(false)]
        [PrintSource("措施项目项合计", "CsxmHj", 2, 0)]
        public decimal CsxmHj
        { get { return _CsxmHj; } set { _CsxmHj = value; RaisePropertyChanged("CsxmHj"); } }


        [PrintSource("单价措施项目合计", "DjCsxmHj", 2, 0)]
        [Browsable(false)]
        public decimal DjCsxmHj
        { get { return _DjCsxmHj; } set { _DjCsxmHj = value; RaisePropertyChanged("DjCsxmHj"); } }

        [PrintSource("其他项目合计", "QtxmHj", 2, 0)]
        [Browsable(false)]
        public decimal QtxmHj
        { get { return _QtxmHj; } set { _QtxmHj = value; RaisePropertyChanged("QtxmHj"); } }
        [Browsable(false)]
        [PrintSource("暂估价", "Zgj", 2, 0)]
        public decimal Zgj
        { get { return _Zgj; } set { _Zgj = value; RaisePropertyChanged("Zgj"); } }
        [Browsable(false)]
        [PrintSource("甲供费", "Jgf", 2, 0)]
        public decimal Jgf
        { get { return _Jgf; } set { _Jgf = value; RaisePropertyChanged("Jgf"); } }
        [Browsable(false)]
        [PrintSource("安全文明施工费", "Aqwm", 2, 0)]
        public decimal Aqwm
        { get { return _Aqwm; } set { _Aqwm = value; RaisePropertyChanged("Aqwm"); } }
        [Browsable(false)]
        [PrintSource("规费合计", "GfHj", 2, 0)]
        public decimal GfHj
        { get { return _GfHj; } set { _GfHj = value; RaisePropertyChanged("GfHj"); } }
        [Browsable(false)]
        [PrintSource("税金合计", "SjHj", 2, 0)]
        public decimal SjHj
        { get { return _SjHj; } set { _SjHj = value; RaisePropertyChanged("SjHj"); } }
        public decimal GlfProp
        { get { return Glf; } set { Glf = value; RaisePropertyChanged("GlfProp"); } }
        public decimal LrProp
        { get { return Lr; } set { Lr = value; RaisePropertyChanged("LrProp"); } }
        public decimal FxfProp
        { get { return Fxf; } set { Fxf = value; RaisePropertyChanged("FxfProp"); } }





        #region 估算指标

        /// <summary>
        /// 取费基数
        /// </summary>
        public decimal Jaf
        {
            get { return _Jaf; }
            set
            {
                _Jaf = value;
                RaisePropertyChanged("Jaf");
            }
        }




        /// <summary>
        /// 直接费
        /// </summary>
        [PrintSource("直接费", "Zjf", 2, 0)]
        public decimal Zjf
        {
            get { return _Zjf; }
            set
            {
                _Zjf = value;
                RaisePropertyChanged("Zjf");
            }
        }

        /// <summary>
        /// 总价措施项目合计
        /// </summary>
        [PrintSource("总价措施项目合计", "ZjCsxmHj", 2, 0)]
        public decimal ZjCsxmHj
        {
            get { return _ZjCsxmHj; }
            set
            {
                _ZjCsxmHj = value;
                RaisePropertyChanged("ZjCsxmHj");
            }
        }


        /// <summary>
        /// 纯分部分项+措施项目费 ，分部分项和措施项目合计
        /// </summary>
        public decimal FjsHj
        {
            get { return _FjsHj; }
            set
            {
                _FjsHj = value;
                RaisePropertyChanged("FjsHj");
            }
        }



        /// <summary>
        /// 审核增加费
        /// </summary>
        public decimal Shbxf
        {
            get { return _Shbxf; }
            set
            {
                _Shbxf = value;
                RaisePropertyChanged("Shbxf");
            }
        }


        /// <summary>
        /// 费用和利润合计
        /// </summary>
        public decimal FyhlrHj
        {
            get { return _FyhlrHj; }
            set
            {
                _FyhlrHj = value;
                RaisePropertyChanged("FyhlrHj");
            }
        }




        /// <summary>
        /// 税标费
        /// </summary>
        public decimal Sbf
        {
            get { return _Sbf; }
            set
            {
                _Sbf = value;
                RaisePropertyChanged("Sbf");
            }
        }

        #endregion


        [PrintSource("项目面积", "Xmmj", 2, 0)]
        [Browsable(false)]
        public decimal Xmmj
        {
            get { return _Xmmj; }
            set { _Xmmj = value; RaisePropertyChanged("Xmmj"); }
        }
        [PrintSource("单方造价", "Dfzj", 2, 0)]
        [Browsable(false)]
        public decimal Dfzj
        {
            get { return _Dfzj; }
            set
            {
                _Dfzj = value;
                Xmmj = Models.mix(dwgc_data.GetXmmj());
                RaisePropertyChanged("Dfzj");
            }
        }
        public string Czzt { get { return StaticFunction.getActionStatus(0); } }

        public int Jjff
        {
            get
            {
                if (dwgc_data != null)
                    return dwgc_data.Jjff;
                else
                    return 0;
            }
        }



        [Browsable(false)]
        public decimal Bl
        {
            get { return _Bl; }
            set { _Bl = value; RaisePropertyChanged("Bl"); }
        }

        [Browsable(false)]
        public bool IsDis
        {
            get { return _IsDis; }
            set { _IsDis = value; RaisePropertyChanged("IsDis"); }
        }
        [Browsable(false)]
        public decimal Zbkzj//分部分项合计(含暂估价)
        {
            get { return _Zbkzj; }
            set
            {
                _Zbkzj = value; RaisePropertyChanged("Zbkzj");
            }
        }

        public List<CostNote> Zsm
        {
            get { return _Zsm; }
            set
            {
                _Zsm = value;
                RaisePropertyChanged("Zsm");
            }
        }

        public ZaoJia_Property Parent
        {
            get { return _parent; }
            set { _parent = value; RaisePropertyChanged("Parent"); }
        }

        [PrintSource("下属工程信息", "Items", 1, 0, Available = new int[] { 6, 6, 6, 48, 48 })]
        public List<ZaoJia_Property> Items
        {
            get { return _Items; }
            set { _Items = value; RaisePropertyChanged("Items"); }
        }
        public List<ZaoJia_Property> GetChildGcByLb(int lb)
        {
            List<ZaoJia_Property> lst_return = new List<ZaoJia_Property>();

            if (this.Items != null && this.Items.Count > 0)
            {
                foreach (var item in this.Items)
                {
                    Getgc(item, lst_return, lb);
                }
            }

            return lst_return;
        }
        private void Getgc(ZaoJia_Property gc, List<ZaoJia_Property> lst, int lb)
        {
            if (gc.Lb == lb)
                lst.Add(gc);

            if (gc.Items != null && gc.Items.Count > 0)
            {
                foreach (var item in gc.Items)
                {
                    Getgc(item, lst, lb);
                }
            }

        }

        public int Cch { get { return cch; } }//增加下层个数,顺便在属性列表里显示下，默认为隐藏 20180104

        [Browsable(false)]
        public object property { get { return this; } set { } }
        [Browsable(false)]
        public int Width { get { return _width; } set { _width = value; } }
        [Browsable(false)]
        public int Count { get { return this.Items == null ? 0 : this.Items.Count; } set { } }
        [Browsable(false)]
        public bool IsExpand
        {
            get { return _isexpand; }
            set
            {
                _isexpand = value;
                RaisePropertyChanged("IsExpand");
            }
        }
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {

        }
        public bool IsVisible
        {
            get { return _isvisible; }
            set
            {
                _isvisible = value;
                RaisePropertyChanged("IsVisible");
                RaisePropertyChanged("Visibility");
            }
        }

        private bool IsTokenOK(byte[] Token)
        {
            return true;
        }

        [PrintSource("工程数据", "dwgcdata", 3, 0, Available = new int[] { 1, 1, 1, 15, 15 })]
        public Dwgc_Data dwgc_data
        {
            get
            {
                if (this._dwgc_data != null)
                {
                    if ((this._dwgc_data.Jjff == 10 || MainFrame.BBGC) && this.Lb == 3)
                    {
                        bool isTrue = this.IsTokenOK(FeeHelper.feeToken_temp);
                        if (!isTrue)
                        {
                            CCMessageBox.Show("温馨提示", "非常抱歉，您使用的证书暂不支持该工程类型！\r详询4000000000。");
                            FeeHelper.feeToken_temp = Encoding.UTF8.GetBytes("0");
                        }
                    }
                }

                return _dwgc_data;
            }
            set
            {
                _dwgc_data = value;
            }
        }

        /// <summary>
        /// 投标阶段数据 20170601
        /// </summary>
        [PrintSource("工程投标数据", "dwgcdatatb", 3, 0, Available = new int[] { 0, 0, 0, 8, 8 })]
        public Dwgc_Data dwgc_data_tb
        {
            get { return _dwgc_data_tb; }
            set
            {
                _dwgc_data_tb = value;
            }
        }
        /// <summary>
        /// 结算阶段数据 20170601
        /// </summary>
        [PrintSource("工程结算数据", "dwgcdatatb", 3, 0, Available = new int[] { 0, 0, 0, 0, 15 })]
        public Dwgc_Data dwgc_data_js
        {
            get { return _dwgc_data_js; }
            set
            {
                _dwgc_data_js = value;
            }
        }

        [NonSerialized]
        string _tagguid;
        public string tagGuid { get { return _tagguid; } set { _tagguid = value; } }

        public string GetValue(string key, string bm)
        {
            string value = string.Empty;
            if (this.Lb != 1 && this.Lb != 3)
            {
                value = this.GetType().InvokeMember(key, System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, this, null) + "";
            }
            else
            {
                switch (bm)
                {
                    case Sheets.Gcxx:
                    case Sheets.Xmxx:
                        value = this.GetType().InvokeMember(key, System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, this, null) + "";
                        break;
                    case Sheets.Sbgz:
                        value = this.dwgc_data.GetValue(key) + "";
                        break;
                    case Sheets.Cskz:
                    case Sheets.Qtsfy:
                    case Sheets.Wzxn:
                        value = this.Zsm.Find(o => o.Bm == bm).GetValue(key) + "";
                        break;
                    case Sheets.Zalremex:
                        value = this.DicZalremex.Find(o => o.Bm == bm).GetValue(key) + "";
                        break;
                    case Sheets.Sgcs:
                        ConventionProperty tiaojiayinsu = new ConventionProperty();
                        tiaojiayinsu.Copy(this.DicProperty.FindFirst(s => s.Key == Sheets.Qtsfy).Value.FindFirst(s => s.Bm == "SFXWD011"), false);
                        tiaojiayinsu.GetCopyProperty(this);
                        value = "" + tiaojiayinsu.GetType().InvokeMember(key, System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, tiaojiayinsu, null);
                        break;
                    default:
                        value = this.DicProperty.FindFirst(sh => sh.Key == bm).Value.FindFirst(s => s.Bm == key).Value + "";
                        break;
                }
            }
            return value;
        }

        public bool SetValue(string key, string bm, string value)
        {
            if (this.Lb != 1 && this.Lb != 3)
            {
                var propertyinfo = this.GetType().GetProperty(key);
                if (propertyinfo == null)
                {
                    return false;
                }
                if ((key == "Gsj" || key == "Sbsfyxrjf") && value.ToDecimal().Between(0, 100))
                {
                    decimal old_value = (decimal)propertyinfo.GetValue(this, null);
                    propertyinfo.SetValue(this, value.ToDecimal(), null);
                    if (this.ur.BatchPropertyTime > 10)
                        this.ur.Do(key, propertyinfo, old_value, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);
                }
                if (key == "ProjectType")
                {
                    propertyinfo.SetValue(this, value, null);
                }

            }
            else if (this.Lb == 1)
            {
                switch (bm)
                {
                    case Sheets.Gcxx:

                        #region 工程信息

                        var propertyinfo = this.GetType().GetProperty(key);
                        if (propertyinfo == null)
                        {
                            return false;
                        }

                        #region EnumSet

                        if (key == "SolsatiaLb")//结算公式类别
                        {
                            var oldvalue = (EnumSolsatiaLb)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumSolsatiaLb>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        if (key == "Hbjs")//后备金计算
                        {
                            var oldvalue = (EnumHbj)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumHbj>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);; return true;
                        }
                        if (key == "Jsfs")//结算方式 
                        {
                            var oldvalue = (EnumJsfs)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumJsfs>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);; return true;
                        }
                        if (key == "JsyeFs")//结算余额方式 
                        {
                            var oldvalue = (EnumJsyeFs)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumJsyeFs>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);; return true;
                        }
                        if (key == "YsFs")//预收方式 
                        {
                            var oldvalue = (EnumYsFs)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumYsFs>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);; return true;
                        }
                        if (key == "JsbjLb")//结算方式 //20201210,增加结算标准类别 
                        {
                            var oldvalue = (EnumJsbjLb)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToEnum<EnumJsbjLb>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);; return true;
                        }

                        #endregion

                        if (propertyinfo.PropertyType == typeof(decimal))
                        {
                            if (Checker.IsDecimal(value))
                            {
                                decimal oldvalue = (decimal)propertyinfo.GetValue(this, null);
                                propertyinfo.SetValue(this, value.ToDecimal(), null);
                                if (this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (propertyinfo.PropertyType == typeof(long))
                        { 
                            long oldvalue = (long)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToLong(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        else
                        {
                            string oldvalue = (string)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value, null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;

                        }
                        #endregion
                        break;
                    case Sheets.Xmxx:
                        #region 项目信息
                        propertyinfo = this.GetType().GetProperty(key);
                        if (propertyinfo == null)
                        {
                            return false;
                        }
                        if (propertyinfo.PropertyType == typeof(decimal))
                        {
                            if (Checker.IsDecimal(value))
                            {
                                decimal oldvalue = (decimal)propertyinfo.GetValue(this, null);
                                propertyinfo.SetValue(this, value.ToDecimal(), null);
                                if (this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (propertyinfo.PropertyType == typeof(long))
                        {
                            long oldvalue = (long)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value.ToLong(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                        }
                        else
                        {
                            string oldvalue = (string)propertyinfo.GetValue(this, null);
                            propertyinfo.SetValue(this, value, null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                        }

                        return true;
                        #endregion
                    case Sheets.Sbgz:
                        #region 属性工作部分

                        propertyinfo = this.dwgc_data.GetType().GetProperty(key);
                        if (propertyinfo == null)
                        {
                            return false;
                        }

                        #region EnumSet
                        if (key == "Vat")//增值税计征方式
                        {
                            var oldvalue = (EnumVat)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumVat>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;

                        }
                        if (key == "Zgjjsbfl")//暂估价和设备费的计取费率
                        {
                            var oldvalue = (EnumZgjjsbfl)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumZgjjsbfl>(), null);

                            if (value == "EquipmentDepared")
                            {
                                decimal rate = dwgc_data.Sbfrate;
                                dwgc_data.Sbfrate = dwgc_data.Sbfrate;
                                if (rate != dwgc_data.Sbfrate && this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@accurateSet@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            }
                            else if (value == "Zero")
                            {
                                decimal rate = dwgc_data.Sbfrate;
                                dwgc_data.Sbfrate = 0;
                                if (rate != dwgc_data.Sbfrate && this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@accurateSet@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            }
                            return true;

                        }
                        if (key == "Fwfsbz")//甩算方法
                        {
                            var oldvalue = (EnumFwfsbz)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumFwfsbz>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;

                        }
                        if (key == "Fwffprfw")//防尘防爆选项 
                        {
                            var oldvalue = (EnumFwffprfw)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumFwffprfw>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        if (key == "Jhcs")
                        {
                            var oldvalue = (EnumJhcs)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumJhcs>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        if (key == "SfXsHgbzSDBZ")
                        {
                            var oldvalue = (EnumSfXsHgbzSDBZ)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToEnum<EnumSfXsHgbzSDBZ>(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }


                        #endregion


                        if (propertyinfo.PropertyType == typeof(decimal))
                        {
                            if (Checker.IsDecimal(value))
                            {
                                decimal oldvalue = (decimal)propertyinfo.GetValue(this.dwgc_data, null);
                                propertyinfo.SetValue(this.dwgc_data, value.ToDecimal(), null);
                                if (this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (propertyinfo.PropertyType == typeof(long))
                        {
                            long oldvalue = (long)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value.ToLong(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        else
                        {

                            string oldvalue = (string)propertyinfo.GetValue(this.dwgc_data, null);
                            propertyinfo.SetValue(this.dwgc_data, value, null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            return true;
                        }
                        #endregion
                    case Sheets.Cskz:
                    case Sheets.Qtsfy:
                    case Sheets.Wzxn:
                        #region Zsm 措施项目 其他费用 物质消耗
                        var b = (this.Zsm.Find(o => o.Bm == bm));//_Zsm
                        propertyinfo = b.GetType().GetProperty(key);
                        CostNote ZsmNow = b as CostNote;
                        object oldvalueObj = propertyinfo.GetValue(ZsmNow, null);
                        if (key == "Gbhj") //区分钢筋型材和其他
                        {
                            if (b.Bm == "SFXWD025")  //20210508，物质消耗出现问题，重算按钮累加 钢板数量算出问题与其有关，怀疑异常计算，加的测试接口
                            {
                                if (ProjectDataFactory.ProDataWorker.ProjectInfoAttachID == "4789429101487294148" ||
                            ProjectDataFactory.ProDataWorker.ProjectInfoAttachID == "4789429101487300420")
                                {
                                    DebugHelper.DebugProperty2(key, propertyinfo, (decimal)oldvalueObj, value,
                                        key + "@@" + "@@" + GetType().Name + "@@" + privateGuid);
                                }
                            }

                            if (value == "")
                            {
                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).Init();
                            }
                            else
                            {
                                string number = b.SQGCLHJ;//工程量合计
                                string hrate = (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).SJRate;

                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).Init(value);
                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).SQGCLHJ = number;//传入工程量

                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).SetType(hrate);
                            }

                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalueObj, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            ZsmNow.OnPropertyChanged(key);
                            return true;
                        }
                        if (key == "HGJSlx")
                        {
                            if (value == "")
                            {
                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).InitListSource();
                            }
                            else
                            {
                                (propertyinfo.GetValue(ZsmNow, null) as WZXHGB).InitListSource(value);
                            }
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalueObj, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            ZsmNow.OnPropertyChanged(key);
                            return true;
                        }
                        if (propertyinfo.PropertyType == typeof(decimal))
                        {
                            if (Checker.IsDecimal(value))
                            {
                                decimal oldvalue2 = (decimal)propertyinfo.GetValue(ZsmNow, null);

                                propertyinfo.SetValue(ZsmNow, value.ToDecimal(), null);
                                if (this.ur.BatchPropertyTime > 10)
                                    this.ur.Do(key, propertyinfo, oldvalue2, value,
                                           key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                                b.OnPropertyChanged(key);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (propertyinfo.PropertyType == typeof(long))
                        {
                            long oldvalue1 = (long)propertyinfo.GetValue(ZsmNow, null);
                            propertyinfo.SetValue(ZsmNow, value.ToLong(), null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue1, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                        }
                        else
                        {
                            string oldvalue2 = (string)propertyinfo.GetValue(ZsmNow, null);
                            propertyinfo.SetValue(ZsmNow, value, null);
                            if (this.ur.BatchPropertyTime > 10)
                                this.ur.Do(key, propertyinfo, oldvalue2, value, key + "@@" + "@@" + this.GetType().Name + "@@" + this.privateGuid);;
                            b.OnPropertyChanged(key);
                        }
                        return true;
                        #endregion
                    case Sheets.Zalremex:
                        #region DicZalremex

                        CostParameter ZsmZalremex = this.DicZalremex.Find(o => o.Bm == bm);

                        if (key == "Bfb" || key == "Je")
                        {

                            foreach (var item in bm)
                            {
                                if (item != '1' && item != '2' && item != '3' && item != '4' && item != '5' && item != '6' && item != '7' && item != '8' && item != '9' && item != '0')
                                {
                                    return false;
                                }
                            }
                            DicZalremex = StaticFunction.ListSort(DicZalremex);
                            CostParameter gz_zalremex = DicZalremex.FindFirst(s => s.Bm == bm && s.Lb == 1);

                            if (gz_zalremex != null)
                            {
                                return true;
                            }

                            foreach (var item in DicZalremex.Where(s => s.Bm == bm))
                            {
                                if (gz_zalremex != null)
                                    return true;

                                gz_zalremex = DicZalremex.Find(s => s.Bm == bm && s.SortIndex == item.SortIndex - 1 && s.Lb == 1);

                            }

                            if (gz_zalremex == null)
                            {
                                return false;
                            }

                            CostParameter zalremex_Target = ZsmZalremex;
                            if (key == "Bfb" && zalremex_Target.Bfb == CostParameter.HSJ)
                                return false;
                            if (ZsmZalremex.Lb == 5 && ZsmZalremex.Bm == "SOLSATIA008" && key == "Bfb")
                                return false;

                            var propertyinfobfb = zalremex_Target.GetType().GetProperty(key);
                            decimal oldbfbvalue = (decimal)propertyinfobfb.GetValue(zalremex_Target, null);

                            if (Checker.IsDecimal(value))
                            {
                                propertyinfobfb.SetValue(zalremex_Target, value.ToDecimal(), null);
                            }
                            else
                            {
                                propertyinfobfb.SetValue(zalremex_Target, 0.ToDecimal(), null);
                            }

                            //下个费用明细的基数是本费用明细，在这传递过去
                            foreach (var item in DicZalremex.Where(s => s.Bm == bm))
                            {
                                CostParameter zalremex_Next = this.DicZalremex.Find(s => s.Bm == bm && s.SortIndex == item.SortIndex + 1);
                                if (gz_zalremex != null)
                                    break;

                                if (zalremex_Next != null)
                                {
                                    zalremex_Next.Jsfyjs = "#44#" + (zalremex_Target.Je - zalremex_Target.Jsmjgz).Round(2);
                                    zalremex_Next.Je = 0;
                                }
                            }

                            if (ur.BatchPropertyTime > 10)
                                ur.Do(key, propertyinfobfb, oldbfbvalue, value,
                                    key + "@@" + "@@" + GetType().Name + "@@" + privateGuid);
                        }

                        #endregion
                        break;

                    default:
                        #region DicProperty

                        List<_Property> _dicProperty = this.DicProperty.FindFirst(sh => sh.Key == bm).Value;
                        _Property prop = _dicProperty.FindFirst(s => s.Bm == key);
                        if (prop.IsDataStyle)
                        {

                            foreach (var item in value) //检查不能输入的因素
                            {
                                if (item != '1' && item != '2' && item != '3' && item != '4' && item != '5' &&
                                    item != '6' && item != '7' && item != '8' && item != '9' && item != '0')
                                {
                                    return false;
                                }
                            }
                            _dicProperty = _dicProperty.ListSort();

                            //首行不能选
                            _Property gz_cSheets = _dicProperty.FindFirst(s => s.Bm == "1" && s.Level == 1);
                            if (gz_cSheets != null)
                            {
                                return true;
                            }
                            //20200624增加规则,当序列不切断非首行序列时，会导致没有公式，于是直接在这修正.
                            {
                                _Property _cSheets =
                                    _dicProperty.FindFirst(s => s.Bm == "1");
                                if (_cSheets != null)
                                { 
                                    _cSheets.Level = 1;
                                    _cSheets.IsDataStyle = false; 
                                

                                }

                            }

                            if (gz_cSheets == null)
                            {
                                return false;
                            }

                            _Property c_Target = prop;

                            var oldvalue = (string)c_Target.Value;
                            c_Target.Value = value;

                            if (ur.BatchPropertyTime > 10)
                                ur.Do(key, typeof(_Property).GetProperty("Value"), oldvalue, value,
                                    key + "@@valuewholerownoeditor@@" + GetType().Name + "@@" + privateGuid);

                        }

                        #endregion
                        break;
                }
            }
            return true;
        }

        public ZaoJia_Property(int _lb = 1)
        {
            this.OriginalJsfs = string.Empty;   //调整后类浅拷贝,原始结废方式后面的代码获取其判断要返回空，否则会出异常
            Lb = _lb;

            if (this.dwgc_data == null)
                dwgc_data = new Dwgc_Data();

            if (Zsm == null)
                Zsm = new List<CostNote>();
            if (this.Items == null)
            {
                this.Items = new List<ZaoJia_Property>();
            }

            if (this.ur == null)
            {
                this.ur = new UndoRedo();
            }
            //工程情况到这里

            this.GcGuid = System.Guid.NewGuid().ToString();
            this.privateGuid = System.Guid.NewGuid().FormatGuid();

            if (DicProperty == null)
            {
                DicProperty = new Dictionary<string, List<_Property>>();
                List<_Property> qcdic_s = new List<_Property>();

                qcdic_s.Add(new _Property("0", false, "约定"));
                qcdic_s.Add(new _Property("1", false, "总预算"));
                qcdic_s.Add(new _Property("2", false, "暂估价"));
                qcdic_s.Add(new _Property("3", false, "固定总价"));
                qcdic_s.Add(new _Property("4", false, "费用明细"));
                qcdic_s.Add(new _Property("5", false, "实时"));
                qcdic_s.Add(new _Property("7", false, "总包服务费"));
                qcdic_s.Add(new _Property("9", false, "安全文明施工费"));
                qcdic_s.Add(new _Property("15", false, "云计价"));

                DicProperty.Add("结算方式", qcdic_s);

                List<_Property> qtfyByfrominit2 = new List<_Property>();
                //单价法高级设置 20200624增加规则,当序列不切断非首行序列时，会导致没有公式，于是直接补充在这.
                qtfyByfrominit2.Add(new _Property("1", false) { IsDataStyle = false, Level = 1 });
                qtfyByfrominit2.Add(new _Property("D", true, "分部分项清单项目费"));
                qtfyByfrominit2.Add(new _Property("A", true, "分部分项费")); 
                qtfyByfrominit2.Add(new _Property("B", true, "定额措施费"));
                qtfyByfrominit2.Add(new _Property("M", true, "单价措施费"));
                qtfyByfrominit2.Add(new _Property("X", true, "其他项目费"));
                qtfyByfrominit2.Add(new _Property("Y", true, "材料价差"));
                qtfyByfrominit2.Add(new _Property("C", true, "远征费"));
                qtfyByfrominit2.Add(new _Property("h", true, "措施项目费"));
                qtfyByfrominit2.Add(new _Property("R", true, "人工费"));
                qtfyByfrominit2.Add(new _Property("W", true, "物候消耗"));
                qtfyByfrominit2.Add(new _Property("D", true, "单方造价"));
                qtfyByfrominit2.Add(new _Property("i", true, "基数"));
                qtfyByfrominit2.Add(new _Property("F", true, "下限标准价"));
                qtfyByfrominit2.Add(new _Property("G", true, "上限标准价"));
                qtfyByfrominit2.Add(new _Property("H", true, "人工费+施工机械费"));
                qtfyByfrominit2.Add(new _Property("q", true, "定额直接费"));
                qtfyByfrominit2.Add(new _Property("S", true, "暂估价材料费"));
                qtfyByfrominit2.Add(new _Property("T", true, "上期应收工程款"));
                qtfyByfrominit2.Add(new _Property("P", true, "折价率"));

                DicProperty.Add("单价法高级设置", qtfyByfrominit2);

            }
        }
        /// <summary>
        /// 费用明细克隆方法
        /// </summary>
        /// <returns></returns>
        public ZaoJia_Property Clone(bool needdwgcdata = true)
        {
            var model_new = new ZaoJia_Property();
            model_new.Copy(this, needdwgcdata);
            return model_new;
        }

        private ZaoJia_Property(SerializationInfo info, StreamingContext stream)
        {
            foreach (SerializationEntry entry in info)
            {
                try
                {
                    BaseSerialize.SetValue(this, entry.Name, entry.Value);
                }
                catch
                {
                    this.GetType().InvokeMember(entry.Name, System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, this, new object[] { entry.Value });
                }
            }
        }
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        {
            var h = this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.FieldInfo item in h)
            {
                if (!item.IsNotSerialized)
                {
                    if (item.IsPublic)
                    {
                        info.AddValue(item.Name, item.GetValue(this));
                    }
                    else
                    {
                        info.AddValue(item.Name, item.GetValue(this));
                    }


                }
            }

        }

        public void Dispose()
        {

            this.Items = null;
            this.Parent = null;
            if (DicProperty != null)
                foreach (var item in DicProperty)
                {
                    item.Value.Clear();
                }
            DicProperty = null;
            if (Zsm!= null)
            {
                foreach (var item in Zsm)
                {
                    item.Zsmc = null;
                    if (item.Bm.StartsWith("SFNZD01"))
                    {
                        (item as ZaoJia_Property_WzxnGGH).Wzxhgb.Dispose();
                    }
                    if (item.Zalremex != null)
                        item.Zalremex.Clear();
                    if (item.Tzmxb != null)
                        item.Tzmxb.Clear();
                }
                Zsm.Clear();

            }


            if (this._dwgc_data != null)
            {
                if (this._dwgc_data.Dwgc_FbfxData != null)
                {
                    if (this._dwgc_data.Dwgc_FbfxData.Data != null)
                        foreach (var item in this._dwgc_data.Dwgc_FbfxData.Data)
                        {
                            item.Items = null;
                            item.Parent = null;
                            item.RefParent = null;
                            var il_g = item as ILabel_ListLabel_Memix;
                            if (il_g != null)
                            {
                                il_g.Items = null;
                            }

                            var il_m = item as IMemix_Memix;
                            if (il_m != null)
                            {
                                il_m.Items = null;
                            }

                            var il_l = item as ILabel_ListLabel;
                            if (il_l != null)
                            {
                                il_l.Items = null;
                            }
                        }

                }
                if (this._dwgc_data.Dwgc_RcjhzData != null)
                    this._dwgc_data.Dwgc_RcjhzData.Dispose();

                if (this._dwgc_data.Dwgc_FbfxData != null)
                    this._dwgc_data.Dwgc_FbfxData.Data.Clear();

                if (this._dwgc_data.Dwgc_RcjhzData != null)
                    this._dwgc_data.Dwgc_RcjhzData.Data.Clear();


                foreach (var item in this._dwgc_data.Items)
                {
                    item.Dispose();
                }
                if (this._dwgc_data.Items != null)
                    this._dwgc_data.Items.Clear();


                if (this._dwgc_data.Hzjcb != null)
                {
                    foreach (var item in this._dwgc_data.Hzjcb)
                    {
                        item.Current = null;
                    }

                    this._dwgc_data.Hzjcb.Clear();
                }


            }

            if (this._dwgc_data_js != null)
            {
                if (this._dwgc_data_js.Dwgc_FbfxData != null)
                {
                    if (this._dwgc_data_js.Dwgc_FbfxData.Data != null)
                        foreach (var item in this._dwgc_data_js.Dwgc_FbfxData.Data)
                        {
                            item.Items = null;
                            item.Parent = null;
                            item.RefParent = null;
                            var il_g = item as ILabel_ListLabel_Memix;
                            if (il_g != null)
                            {
                                il_g.ExpandObjList = null;
                                il_g.Items = null;
                            }

                            var il_m = item as IMemix_Memix;
                            if (il_m != null)
                            {
                                il_m.Items = null;
                            }

                            var il_l = item as ILabel_ListLabel;
                            if (il_l != null)
                            {
                                il_l.ExpandObjList = null;
                                il_l.Items = null;
                            }
                        }

                }
                if (this._dwgc_data_js.Dwgc_RcjhzData != null)
                    this._dwgc_data_js.Dwgc_RcjhzData.Dispose();

                if (this._dwgc_data_js.Dwgc_FbfxData != null)
                    this._dwgc_data_js.Dwgc_FbfxData.Data.Clear();

                if (this._dwgc_data_js.Dwgc_RcjhzData != null)
                    this._dwgc_data_js.Dwgc_RcjhzData.Data.Clear();


                foreach (var item in this._dwgc_data_js.Items)
                {
                    item.Dispose();
                }
                if (this._dwgc_data_js.Items != null)
                    this._dwgc_data_js.Items.Clear();


                if (this._dwgc_data_js.Hzjcb != null)
                {
                    foreach (var item in this._dwgc_data_js.Hzjcb)
                    {
                        item.Current = null;
                    }

                    this._dwgc_data_js.Hzjcb.Clear();
                }


            }

            if (this._dwgc_data_tb != null)
            {
                if (this._dwgc_data_tb.Dwgc_FbfxData != null)
                {
                    if (this._dwgc_data_tb.Dwgc_FbfxData.Data != null)
                        foreach (var item in this._dwgc_data_tb.Dwgc_FbfxData.Data)
                        {
                            item.Items = null;
                            item.Parent = null;
                            item.RefParent = null;
                            var il_g = item as ILabel_ListLabel_Memix;
                            if (il_g != null)
                            {
                                il_g.Items = null;
                            }

                            var il_m = item as IMemix_Memix;
                            if (il_m != null)
                            {
                                il_m.Items = null;
                            }

                            var il_l = item as ILabel_ListLabel;
                            if (il_l != null)
                            {
                                il_l.Items = null;
                            }
                        }

                }
                if (this._dwgc_data_tb.Dwgc_RcjhzData != null)
                    this._dwgc_data_tb.Dwgc_RcjhzData.Dispose();

                if (this._dwgc_data_tb.Dwgc_FbfxData != null)
                    this._dwgc_data_tb.Dwgc_FbfxData.Data.Clear();

                if (this._dwgc_data_tb.Dwgc_RcjhzData != null)
                    this._dwgc_data_tb.Dwgc_RcjhzData.Data.Clear();


                foreach (var item in this._dwgc_data_tb.Items)
                {
                    item.Dispose();
                }
                if (this._dwgc_data_tb.Items != null)
                    this._dwgc_data_tb.Items.Clear();


                if (this._dwgc_data_tb.Hzjcb != null)
                {
                    foreach (var item in this._dwgc_data_tb.Hzjcb)
                    {
                        item.Current = null;
                    }

                    this._dwgc_data_tb.Hzjcb.Clear();
                }

            }

            if (this.ur != null && this.ur.Stack != null && this.ur.Stack.Count > 0)
                this.ur.Stack.Clear();
            if (this.serbyte_dwgc != null)
                Array.Clear(this.serbyte_dwgc, 0, this.serbyte_dwgc.Length);

            if (this.serbyte_fbfx != null)
                Array.Clear(this.serbyte_fbfx, 0, this.serbyte_fbfx.Length);

            if (this.serbyte_rcjhz != null)
                Array.Clear(this.serbyte_rcjhz, 0, this.serbyte_rcjhz.Length);

            if (this.serbyte_qfblb != null)
                Array.Clear(this.serbyte_qfblb, 0, this.serbyte_qfblb.Length);

            if (this.serbyte_dezc != null)
                Array.Clear(this.serbyte_dezc, 0, this.serbyte_dezc.Length);

            if (this.serbyte_gcljss != null)
                Array.Clear(this.serbyte_gcljss, 0, this.serbyte_gcljss.Length);

            if (this.serbyte_rcjhz_protobuf != null)
                Array.Clear(this.serbyte_rcjhz_protobuf, 0, this.serbyte_rcjhz_protobuf.Length);

            if (this.listLjdj != null)
                this.listLjdj.Clear();

        }
    }
}
