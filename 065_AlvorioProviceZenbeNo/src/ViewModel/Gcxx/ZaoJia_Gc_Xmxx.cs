// BS: the value store is ParameterHelperHN (as SetValue's #else); no CS database helper is built here.
#define BS
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Linq;
using System.Data;
using System.ComponentModel;
using Resources.Sorting;
using ActiproSoftware.Windows.Controls.PropertyGrid.Editors;
using System.Log;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    [CategorySortOrder("项目概况", 1)]
    [CategorySortOrder("招标信息", 2)]
    [CategorySortOrder("招标控制信息", 3)]
    [CategorySortOrder("投标信息", 4)]
    [CategorySortOrder("结算信息", 5)]
    [CategorySortOrder("招投标信息", 6)]
    public class ZaoJia_Gc_Xmxx : ModelBase
    {

        public String GetValue(String key, String bm)
        {
            DataTable dt;
#if CS
            using (IDbHelper Helper = DbFactory.GetDbHelper())
            {
                String Sql = DbFactory.Builder.Selete("tb_Gc_Xmxx").Column(key).Where(bm).ToSqlString();
                dt = Helper.ExecuteDataTable(Sql);
            }
#elif BS
            dt=ParameterHelperHN.GetValue(key);
#endif
            String str = "";
            if (dt != null && dt.Rows.Count > 0)
                str = dt.Rows[0].ItemArray[0].ToString();
            if (dt != null)
                dt.Dispose();
            return str;

        }

        public bool SetValue(string key, string bm, string value)
        {

            string sql = "select " + key + " from tb_Gc_Xmxx where Bm="+bm;
#if CS
            using (var dbHelper = DbFactory.GetDbHelper())
            {
                var data = dbHelper.ExecuteDataTable(sql);
                if (data != null && data.Rows.Count > 0)
                {
                    if (value != null)
                    {
					if (data.Rows[0][key] != null && value.ToString().Equals(data.Rows[0][key].ToString()))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (data.Rows[0][key] == null || "".Equals(data.Rows[0][key].ToString()))
                        {
                            return true;
                        }
                    }
                }
                string escapedValue = value == null ? null : value.Replace("'", "''");
                sql = "update tb_Gc_Xmxx set " + key + "='" + escapedValue + "' where Bm=" + bm;
                return dbHelper.ExecuteNonQuery(sql) == 1;
            }
#else
	    return ParameterHelperHN.SetValue(key,value).Result;
#endif

        }


        #region 项目概况
        [Category("项目概况")]
        [DisplayName("项目编号")]
        [Description(@"项目编号必须填写，不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(1)]
        public String XmBh
        {
            get { return GetValue("xmbh","1"); }
            set {
                SetValue("xmbh", "1", value);
                OnPropertyChanged("XmBh");
        }
       }
        [Category("项目概况")]
        [DisplayName("项目名称")]
        [Description(@"项目名称必须填写，不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(3)]
        public String XmMc
        {
            get { return GetValue("xmmc","1"); }
            set 
            {
                SetValue("xmmc", "1", value);
                OnPropertyChanged("XmMc");
            }
        }
        [Category("项目概况")]
        [DisplayName("建设单位")]
        [Description(@"建设单位不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(5)]
        public String Jsdw
        {
            get { return GetValue("jsdw", "1"); }
            set
            {
                SetValue("jsdw", "1", value);
                OnPropertyChanged("Jsdw");
            }
        }
        [Category("项目概况")]
        [DisplayName("建筑面积（m2）")]
        [Description("建筑面积数值范围：0~999999999999.99")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(7)]
        public double Jzmj
        {
            get { return MathHelper.StringToDouble(GetValue("jzmj", "1"), 0); }
            set
            {
                SetValue("jzmj", "1", value.MoneyDBString());
                OnPropertyChanged("Jzmj");
            }
        }

        [Category("项目概况")]
        [DisplayName("计价方法")]
        [Description("计价方法不可修改")]
        [SortOrder(9)]
        public MyEnumJJFF Jjff
        {
            get { return (MyEnumJJFF)Enum.Parse(typeof(MyEnumJJFF), GetValue("jjff","1")); }
            set
            {
                SetValue("jjff", "1",((Int32)value) +"");
                OnPropertyChanged("Jjff");
            }
        }
		
        [Category("项目概况")]
        [DisplayName("操作状态")]
        [ReadOnly(true)]
        [Description("操作状态不可修改")]
        [SortOrder(10)]
        public EnumCzzt ReadOnlyCzzt
        {
            get { return (EnumCzzt)(int)MathHelper.StringToDouble(GetValue("czzt", "1"), 0); }
            set
            {
                SetValue("czzt", "1",  ((Int32)value) + "");
                OnPropertyChanged("ReadOnlyCzzt");
            }
        }

        [Category("项目概况")]
        [DisplayName("操作状态")]
        [Description("操作状态")]
        [SortOrder(11)]
        public MyEnumCzzt Czzt
        {
            get { return (MyEnumCzzt)(int)MathHelper.StringToDouble(GetValue("czzt", "1"), 0); }
            set
            {
                SetValue("czzt", "1", ((Int32)value).MoneyDBString());
                OnPropertyChanged("Czzt");
            }
        }


        [Category("项目概况")]
        [DisplayName("计税方式")]
        [ReadOnly(true)]
        [Description("计税方式不可修改")]
        [SortOrder(12)]
        public MyEnumYgzJsfs YgzJsfs
        {
            get { return (MyEnumYgzJsfs)(int)MathHelper.StringToDouble(GetValue("Ygz_JsFs", "1"), 0); }
            set
            {
                SetValue("Ygz_JsFs", "1", ((Int32)value).MoneyDBString());
                OnPropertyChanged("YgzJsfs");
            }
        }

        [Category("项目概况")]
        [DisplayName("全费用模式")]
        [ReadOnly(true)]
        [Description("全费用模式不可修改")]
        [SortOrder(13)]
        public string Qfyms
        {
            get { return GetValue("Qwf_Rgjqfy","1"); }
            set
            {
                SetValue("Qwf_Rgjqfy", "1", value);
                OnPropertyChanged("Qfyms");
            }
        }

        [Category("项目概况")]
        [DisplayName("计算方式")]
        [Description("计算方式")]
        [SortOrder(13)]
        public MyEnumCalMode CalMode
        {
            get { return (MyEnumCalMode)(int)MathHelper.StringToDouble(GetValue("Sgz_JSFF", "1"), 1); }
            set
            {
                SetValue("Sgz_JSFF", "1", ((Int32)value).MoneyDBString());
                OnPropertyChanged("CalMode");
            }
        }

        [Category("项目概况")]
        [DisplayName("税改文件")]
        [Description(@"[2019]47号文:销项税额9%、材料税率12.95%
[2018]101号文:销项税额10%、材料税率15.93%
[2018]101号文前:销项税额11%、材料税率16.93%")]
        [SortOrder(13)]
        public string Sg_Hn
        {
            get {
                
                return GetValue("HN_TaxFlag","1"); }
            set
            {
                SetValue("HN_TaxFlag", "1", value);
                OnPropertyChanged("Sg_Hn");
            }
        }
        [Category("项目概况")]
        [DisplayName("暂估材料价格方式")]
        [Description("暂估材料价格方式")]
        [SortOrder(14)]
        public String ZgclJgFs
        {
            get { return GetValue("Zgcljgfs","1"); }
            set
            {
                SetValue("Zgcljgfs", "1", value);
                OnPropertyChanged("ZgclJgFs");
            }
        }

        [Category("项目概况")]
		[DisplayName("重点评审材料价格方式")]
        [Description("重点评审材料价格方式")]
        [SortOrder(14)]
        public string JpclJgFs
        {
            get
            {
                return GetValue("jpcljgfs", "1");
            }
            set
            {
                SetValue("jpcljgfs", "1", value);
                OnPropertyChanged("JpclJgFs");
            }
        }
        [Category("项目概况")]
        [DisplayName("建设规模")]
        [Description("建设规模数值范围：0~999999999999.99")]
        [SortOrder(18)]
        public double Jsgm
        {
            get { return MathHelper.StringToDouble(GetValue("jsgm","1"), 0); }
            set
            {
                SetValue("jsgm", "1", value.MoneyDBString());
                OnPropertyChanged("Jsgm");
            }
        }

        [Category("项目概况")]
        [DisplayName("建设规模单位")]
        [Description(@"房建工程：m2；市政工程（道路工程：km；桥涵工程：m2（桥面面积）；隧道工程：m；管网工程：m；水处理工程：t（产能）；垃圾处理工程：t（产能）；路灯工程：套）；轨道交通（车站工程：m2，区间工程 km，车辆段：hm2）。")]
        [SortOrder(19)]
        public string Jsgmdw
        {
            get { return GetValue("jsgmdw","1"); }
            set
            {
                SetValue("jsgmdw", "1", value);
                OnPropertyChanged("Jsgmdw");
            }
        }
        [Category("项目概况")]
        [DisplayName("材料价格时间")]
        [Description("材料价格时间")]
        [SortOrder(20)]
        public DateTime CLJGSJ
        {
            get { return TypeConvertExtention.ToDate(GetValue("cljgsj","1"),DateTime.Now); }
            set
            {
                SetValue("cljgsj", "1", value + "");
                OnPropertyChanged("CLJGSJ");
            }
        }

        [Category("项目概况")]
        [DisplayName("纳税地区")]
        [Description("纳税地区")]
        [SortOrder(21)]
        public MyEnumNsdq Nsdq
        {
            get { return (MyEnumNsdq)(int)MathHelper.StringToDouble(GetValue("NSDQ","1"), 0); }
            set
            {
                SetValue("NSDQ", "1", ((Int32)value)+"");
                OnPropertyChanged("Nsdq");
            }
        }

        [Category("项目概况")]
        [DisplayName("控制价下限（%）")]
        [Description("控制价下限设置范围：0~100")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(22)]
        public double Kzjxx
        {
            get { return MathHelper.StringToDouble(GetValue("Kzjxx", "1"),0); }
            set
            {
                SetValue("Kzjxx", "1", value.MoneyDBString());
                OnPropertyChanged("Kzjxx");
            }
        }

        [Category("项目概况")]
        [DisplayName("校审状态")]
        [ReadOnly(true)]
        [Description("校审状态")]
        [SortOrder(15)]
        public String IsJiaoshen
        {
            get
            {
                return GetValue("IsJiaoshen","1");
            }
            set
            {
                SetValue("IsJiaoshen", "1", value);
                OnPropertyChanged("IsJiaoshen");
            }
        }

        [Category("项目概况")]
        [DisplayName("校审意见")]
        [Description("校审意见")]
        [SortOrder(17)]
        public String JiaoshenXx
        {
            get
            {
                return GetValue("JiaoshenXx","1");
            }
            set
            {
                SetValue("JiaoshenXx", "1", value);
                OnPropertyChanged("JiaoshenXx");
            }
        }

        [Category("项目概况")]
        [DisplayName("总说明")]
        [Description(@"总说明")]
        [SortOrder(19)]
        public String Zsm
        {
            get { return GetValue("zsm","1"); }
            set
            {
                SetValue("zsm", "1", value);
                OnPropertyChanged("Zsm");
            }
        }
        #endregion

        #region 招标信息
        [Category("招标信息")]
        [DisplayName("招标人")]
        [Description(@"招标人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(1)]
        public String Zb_Zbr
        {
            get { return GetValue("Zb_Zbr","1"); }
            set
            {
                SetValue("Zb_Zbr", "1", value);
                OnPropertyChanged("Zb_Zbr");
            }
        }
        [Category("招标信息")]
        [DisplayName("招标人法定代表人或其授权人")]
        [Description(@"招标人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(3)]
        public String Zb_ZbrDb
        {
            get { return GetValue("Zb_ZbrDb","1"); }
            set
            {
                SetValue("Zb_ZbrDb", "1", value);
                OnPropertyChanged("Zb_ZbrDb");
            }
        }
        [Category("招标信息")]
        [DisplayName("咨询人")]
        [Description(@"咨询人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(5)]
        public String Zb_Zxr
        {
            get { return GetValue("Zb_Zxr","1"); }
            set
            {
                SetValue("Zb_Zxr", "1", value);
                OnPropertyChanged("Zb_Zxr");
            }
        }
        [Category("招标信息")]
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description(@"咨询人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(7)]
        public String Zb_ZxrDb
        {
            get { return GetValue("Zb_ZxrDb","1"); }
            set
            {
                SetValue("Zb_ZxrDb", "1", value);
                OnPropertyChanged("Zb_ZxrDb");
            }
        }
        [Category("招标信息")]
        [DisplayName("编制人")]
        [Description(@"编制人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(9)]
        public String Zb_Bzr
        {
            get { return GetValue("Zb_Bzr","1"); }
            set
            {
                SetValue("Zb_Bzr", "1", value);
                OnPropertyChanged("Zb_Bzr");
            }
        }
        [Category("招标信息")]
        [DisplayName("复核人")]
        [Description(@"复核人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(11)]
        public String Zb_Fhr
        {
            get { return GetValue("Zb_Fhr","1"); }
            set
            {
                SetValue("Zb_Fhr", "1", value);
                OnPropertyChanged("Zb_Fhr");
            }
        }
        [Category("招标信息")]
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [SortOrder(13)]
        public DateTime Zb_BzRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Zb_BzRq","1"),DateTime.Now); }
            set
            {
                SetValue("Zb_BzRq", "1", value + "");
                OnPropertyChanged("Zb_BzRq");
            }
        }
        [Category("招标信息")]
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [SortOrder(15)]
        public DateTime Zb_FhRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Zb_FhRq","1"),DateTime.Now); }
            set
            {
                SetValue("Zb_FhRq", "1", value + "");
                OnPropertyChanged("Zb_FhRq");
            }
        }
        #endregion

        #region 招标控制信息
        [Category("招标控制信息")]
        [DisplayName("招标人")]
        [Description(@"招标人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(1)]
        public String Zbkz_Zbr
        {
            get { return GetValue("Zbkz_Zbr","1"); }
            set
            {
                SetValue("Zbkz_Zbr", "1", value);
                OnPropertyChanged("Zbkz_Zbr");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("招标人法定代表人或其授权人")]
        [Description(@"招标人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(3)]
        public String Zbkz_ZbrDb
        {
            get { return GetValue("Zbkz_ZbrDb","1"); }
            set
            {
                SetValue("Zbkz_ZbrDb", "1", value);
                OnPropertyChanged("Zbkz_ZbrDb");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("咨询人")]
        [Description(@"咨询人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(5)]
        public String Zbkz_Zxr
        {
            get { return GetValue("Zbkz_Zxr","1"); }
            set
            {
                SetValue("Zbkz_Zxr", "1", value);
                OnPropertyChanged("Zbkz_Zxr");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description(@"咨询人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(7)]
        public String Zbkz_ZxrDb
        {
            get { return GetValue("Zbkz_ZxrDb","1"); }
            set
            {
                SetValue("Zbkz_ZxrDb", "1", value);
                OnPropertyChanged("Zbkz_ZxrDb");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("编制人")]
        [Description(@"编制人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(9)]
        public String Zbkz_Bzr
        {
            get { return GetValue("Zbkz_Bzr","1"); }
            set
            {
                SetValue("Zbkz_Bzr", "1", value);
                OnPropertyChanged("Zbkz_Bzr");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("复核人")]
        [Description(@"复核人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(11)]
        public String Zbkz_Fhr
        {
            get { return GetValue("Zbkz_Fhr","1"); }
            set
            {
                SetValue("Zbkz_Fhr", "1", value);
                OnPropertyChanged("Zbkz_Fhr");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [SortOrder(13)]
        public DateTime Zbkz_BzRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Zbkz_BzRq","1"),DateTime.Now); }
            set
            {
                SetValue("Zbkz_BzRq", "1", value + "");
                OnPropertyChanged("Zbkz_BzRq");
            }
        }
        [Category("招标控制信息")]
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [SortOrder(15)]
        public DateTime Zbkz_FhRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Zbkz_FhRq","1"),DateTime.Now); }
            set
            {
                SetValue("Zbkz_FhRq", "1", value + "");
                OnPropertyChanged("Zbkz_FhRq");
            }
        }
        #endregion

        #region 投标信息
        [Category("投标信息")]
        [DisplayName("招标人")]
        [Description(@"招标人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(1)]
        public String Tb_Zbr
        {
            get { return GetValue("Tb_Zbr","1"); }
            set
            {
                SetValue("Tb_Zbr", "1", value);
                OnPropertyChanged("Tb_Zbr");
            }
        }
        [Category("投标信息")]
        [DisplayName("投标人")]
        [Description(@"投标人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(3)]
        public String Tbr
        {
            get { return GetValue("Tbr","1"); }
            set
            {
                SetValue("Tbr", "1", value);
                OnPropertyChanged("Tbr");
            }
        }
        [Category("投标信息")]
        [DisplayName("投标人法定代表人或其授权人")]
        [Description(@"投标人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(5)]
        public String TbrDb
        {
            get { return GetValue("TbrDb","1"); }
            set
            {
                SetValue("TbrDb", "1", value);
                OnPropertyChanged("TbrDb");
            }
        }
        [Category("投标信息")]
        [DisplayName("编制人")]
        [Description(@"编制人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(7)]
        public String Tb_Bzr
        {
            get { return GetValue("Tb_Bzr","1"); }
            set
            {
                SetValue("Tb_Bzr", "1", value);
                OnPropertyChanged("Tb_Bzr");
            }
        }
        [Category("投标信息")]
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [SortOrder(9)]
        public DateTime Tb_BzRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Tb_BzRq","1"),DateTime.Now); }
            set
            {
                SetValue("Tb_BzRq", "1", value + "");
                OnPropertyChanged("Tb_BzRq");
            }
        }
        [Category("投标信息")]
        [DisplayName("招标代理费")]
        [Description("招标代理费数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(11)]
        public double Tb_Zbdlf
        {
            get { return MathHelper.StringToDouble(GetValue("Tb_Zbdlf","1"), 0); }
            set
            {
                SetValue("Tb_Zbdlf", "1", value.MoneyDBString());
                OnPropertyChanged("Tb_Zbdlf");
            }
        }
        #endregion

        #region 结算信息
        [Category("结算信息")]
        [DisplayName("中标价")]
        [Description("中标价")]
        [ReadOnly(true)]
        [SortOrder(1)]
        public double Zbj
        {
            get { return MathHelper.StringToDouble(GetValue("Zbj","1"), 0); }
            set
            {
                SetValue("Zbj", "1", value.MoneyDBString());
                OnPropertyChanged("Zbj");
            }
        }
        [Category("结算信息")]
        [DisplayName("结算价")]
        [Description("结算价")]
        [ReadOnly(true)]
        [SortOrder(3)]
        public double Jsj
        {
            get { return MathHelper.StringToDouble(GetValue("Jsj","1"), 0); }
            set
            {
                SetValue("Jsj", "1", value.MoneyDBString());
                OnPropertyChanged("Jsj");
            }
        }
        [Category("结算信息")]
        [DisplayName("招标控制价")]
        [Description("招标控制价数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(4)]
        public double Zbkzj
        {
            get { return MathHelper.StringToDouble(GetValue("Zbkzj","1"), 0); }
            set
            {
                SetValue("Zbkzj", "1", value.MoneyDBString());
                OnPropertyChanged("Zbkzj");
            }
        }
        [Category("结算信息")]
        [DisplayName("工程质量")]
        [Description(@"工程质量不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(7)]
        public String Gczl
        {
            get { return GetValue("Gczl","1"); }
            set
            {
                SetValue("Gczl", "1", value);
                OnPropertyChanged("Gczl");
            }
        }
        [Category("结算信息")]
        [DisplayName("工程质保金")]
        [Description("工程质保金数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(9)]
        public double Gczbj
        {
            get { return MathHelper.StringToDouble(GetValue("Gczbj","1"), 0); }
            set
            {
                SetValue("Gczbj", "1", value.MoneyDBString());
                OnPropertyChanged("Gczbj");
            }
        }
        [Category("结算信息")]
        [DisplayName("工期（天）")]
        [Description("工期数值范围：0~999999999")]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        [SortOrder(11)]
        public int Js_Gq
        {
            get { return (int)MathHelper.StringToDouble(GetValue("Js_Gq","1"), 0); }
            set
            {
                SetValue("Js_Gq", "1", value.MoneyDBString());
                OnPropertyChanged("Js_Gq");
            }
        }
        [Category("结算信息")]
        [DisplayName("发包人")]
        [Description(@"发包人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(13)]
        public String Fbr
        {
            get { return GetValue("Fbr","1"); }
            set
            {
                SetValue("Fbr", "1", value);
                OnPropertyChanged("Fbr");
            }
        }
        [Category("结算信息")]
        [DisplayName("发包人法定代表人或其授权人")]
        [Description(@"发包人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(15)]
        public String FbrDb
        {
            get { return GetValue("FbrDb","1"); }
            set
            {
                SetValue("FbrDb", "1", value);
                OnPropertyChanged("FbrDb");
            }
        }
        [Category("结算信息")]
        [DisplayName("咨询人")]
        [Description(@"咨询人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(17)]
        public String Js_Zxr
        {
            get { return GetValue("Js_Zxr","1"); }
            set
            {
                SetValue("Js_Zxr", "1", value);
                OnPropertyChanged("Js_Zxr");
            }
        }
        [Category("结算信息")]
        [DisplayName("咨询人法定代表人或其授权人")]
        [Description(@"咨询人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(19)]
        public String Js_ZxrDb
        {
            get { return GetValue("Js_ZxrDb","1"); }
            set
            {
                SetValue("Js_ZxrDb", "1", value);
                OnPropertyChanged("Js_ZxrDb");
            }
        }
        [Category("结算信息")]
        [DisplayName("承包人")]
        [Description(@"承包人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(21)]
        public String Cbr
        {
            get { return GetValue("Cbr","1"); }
            set
            {
                SetValue("Cbr", "1", value);
                OnPropertyChanged("Cbr");
            }
        }
        [Category("结算信息")]
        [DisplayName("承包人法定代表人或其授权人")]
        [Description(@"承包人法定代表人或其授权人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(23)]
        public String CbrDb
        {
            get { return GetValue("CbrDb","1"); }
            set
            {
                SetValue("CbrDb", "1", value);
                OnPropertyChanged("CbrDb");
            }
        }
        [Category("结算信息")]
        [DisplayName("编制人")]
        [Description(@"编制人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(25)]
        public String Js_Bzr
        {
            get { return GetValue("Js_Bzr","1"); }
            set
            {
                SetValue("Js_Bzr", "1", value);
                OnPropertyChanged("Js_Bzr");
            }
        }
        [Category("结算信息")]
        [DisplayName("复核人")]
        [Description(@"复核人不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(27)]
        public String Js_Fhr
        {
            get { return GetValue("Js_Fhr","1"); }
            set
            {
                SetValue("Js_Fhr", "1", value);
                OnPropertyChanged("Js_Fhr");
            }
        }
        [Category("结算信息")]
        [DisplayName("编制日期")]
        [Description("编制日期")]
        [SortOrder(29)]
        public DateTime Js_BzRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Js_BzRq","1"),DateTime.Now); }
            set
            {
                SetValue("Js_BzRq", "1", value + "");
                OnPropertyChanged("Js_BzRq");
            }
        }
        [Category("结算信息")]
        [DisplayName("复核日期")]
        [Description("复核日期")]
        [SortOrder(31)]
        public DateTime Js_FhRq
        {
            get { return TypeConvertExtention.ToDate(GetValue("Js_FhRq","1"),DateTime.Now); }
            set
            {
                SetValue("Js_FhRq", "1", value + "");
                OnPropertyChanged("Js_FhRq");
            }
        }
        #endregion
        #region 招投标信息
        [Category("招投标信息")]
        [DisplayName("工期")]
        [Description("工期数值范围：0~999999999")]
        [Editor(typeof(MyInt32PropertyEditor), typeof(PropertyEditor))]
        [SortOrder(1)]
        public int Gq
        {
            get { return (int)MathHelper.StringToDouble(GetValue("Gq","1"), 0); }
            set
            {
                SetValue("Gq", "1", value.MoneyDBString());
                OnPropertyChanged("Gq");
            }
        }
        [Category("招投标信息")]
        [DisplayName("质量承诺")]
        [Description(@"质量承诺不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(3)]
        public String Zlcn
        {
            get { return GetValue("Zlcn","1"); }
            set
            {
                SetValue("Zlcn", "1", value);
                OnPropertyChanged("Zlcn");
            }
        }
        [Category("招投标信息")]
        [DisplayName("保证金")]
        [Description("保证金数值范围：0~999999999999.999")]
        [Editor(typeof(MyDoublePropertyEditor), typeof(PropertyEditor))]
        [SortOrder(5)]
        public double Bzj
        {
            get { return MathHelper.StringToDouble(GetValue("Bzj","1"), 0); }
            set
            {
                SetValue("Bzj", "1", value.MoneyDBString());
                OnPropertyChanged("Bzj");
            }
        }
        [Category("招投标信息")]
        [DisplayName("担保类型")]
        [Description(@"担保类型不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(7)]
        public String Dblx
        {
            get { return GetValue("Dblx","1"); }
            set
            {
                SetValue("Dblx", "1", value);
                OnPropertyChanged("Dblx");
            }
        }
        [Category("招投标信息")]
        [DisplayName("项目经理")]
        [Description(@"项目经理不能包含  \ / : * ? "" < > | '  等特殊字符")]
        [SortOrder(9)]
        public String Xmjl
		{
            get { return GetValue("Xmjl", "1"); }
            set
            {
                SetValue("Xmjl", "1", value);
                OnPropertyChanged("Xmjl");
            }
        }

        #endregion
    }
}
