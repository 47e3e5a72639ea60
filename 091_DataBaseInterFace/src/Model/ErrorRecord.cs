/*
 * Builds one check finding from a project (Dwgc), a checked data row and the rule that flagged it,
 * and flattens them into display strings. The constructor first copies identity fields. It then
 * pulls extra values out of the row's DicData, using property names that the rule's DicEleName
 * supplies. Finally it picks a check type label and a property expression from the rule's Filter
 * setting. A null gc or data turns most fields into empty strings, but config must not be null.
 */
using System;


namespace DataBaseInterFace.Model
{
    public class ErrorRecord : ModelBase
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gc">工程</param>
        /// <param name="data">对应的数据</param>
        /// <param name="config">配置文件</param>
        /// <param name="summary">总结语</param>
        /// <param name="right">正确值</param>
        /// <param name="error">错误值</param>

        public ErrorRecord(Dwgc gc, QingBiaoData data, ConfigData_QingBiao config, string summary, string right,
            string error, decimal subvalue = 0m)
        {
            GcBh = gc == null ? "" : gc.Bh;
            GcMc = gc == null ? "" : gc.Mc;
            DataXh = data == null ? "" : data.Xh;
            DataBh = data == null ? "" : data.Bh;
            // With data null this reads gc.Mc unguarded, so passing both gc and data as null
            // throws NullReferenceException.
            DataMc = (data == null) ? gc.Mc : data.Mc;
            Summary = summary;
            StrRight = right;
            StrError = error;
            // A rule without ErrorType gives an empty ErrorCode rather than null.
            ErrorCode = config.DicEleName.ContainsKey("ErrorType") ? config.DicEleName["ErrorType"] : "";
            SubValue = subvalue;
            isOK = 0; //默认是未修改状态

            // NumA and NumB stay null when the rule names neither NumABProp nor PropCal, or when
            // the named text does not split into exactly two names.
            SetNumAB(data, config);

            // GetCheckType also sets propStr as a side effect. Running it before the CheckType and
            // Key lookups lets explicit rule entries win over the defaults derived from Filter.
            CheckType = GetCheckType(config);
            if (config.DicEleName.ContainsKey("CheckType"))
            {
                CheckType = config.DicEleName["CheckType"];
            }

            if (config.DicEleName.ContainsKey("Key"))
            {
                propStr = config.DicEleName["Key"];
            }

            string tmpnodename = null;
            // TryGetValue sets tmpnodename to null when BzProp is absent, and GetPropValue turns
            // that into an empty Bz.
            config.DicEleName.TryGetValue("BzProp", out tmpnodename);
            Bz = GetPropValue(data, tmpnodename);

            // The variable is reused, but TryGetValue always overwrites it, so a missing Bz2Prop
            // does not inherit the BzProp name.
            config.DicEleName.TryGetValue("Bz2Prop", out tmpnodename);
            Bz2 = GetPropValue(data, tmpnodename);

            // Values from the referenced row fill DataBh and DataMc only when the row's own value
            // is null or empty, so the row's own values win.
            if (data != null && data.ClRef != null)
            {
                if (string.IsNullOrEmpty(DataBh))
                {
                    DataBh = data.ClRef.Bh;
                }
                if (string.IsNullOrEmpty(DataMc))
                {
                    DataMc = data.ClRef.Mc;
                }
            }
        }

        /// <summary>
        /// Reads the two property names for NumA and NumB from NumABProp, or from PropCal when
        /// NumABProp is absent, splitting on '*' or ','. Example: "Sl*Dj" gives NumA =
        /// DicData["Sl"] and NumB = DicData["Dj"]. "Sl" alone, or "A*B*C", splits into a count
        /// other than two and leaves both unset. NumABProp takes precedence even when its split
        /// fails; PropCal is then not tried.
        /// </summary>
        private void SetNumAB(QingBiaoData data, ConfigData_QingBiao config)
        {
            if (config.DicEleName.ContainsKey("NumABProp"))
            {

                var vs = config.DicEleName["NumABProp"].Split(new char[] { '*', ',' });
                if (vs.Length == 2)
                {
                    NumA = GetPropValue(data, vs[0]);
                    NumB = GetPropValue(data, vs[1]);
                }
            }
            else if (config.DicEleName.ContainsKey("PropCal"))
            {
                var vs = config.DicEleName["PropCal"].Split(new char[] { '*', ',' });
                if (vs.Length == 2)
                {
                    NumA = GetPropValue(data, vs[0]);
                    NumB = GetPropValue(data, vs[1]);
                }
            }

        }

        /// <summary>
        /// Returns an empty string, never null, when data is null, prop is null or empty, or the
        /// row lacks that key.
        /// </summary>
        private string GetPropValue(QingBiaoData data, string prop)
        {
            if (data == null || string.IsNullOrEmpty(prop))
            {
                return "";
            }
            string ret = "";
            if (data.DicData.ContainsKey(prop))
            {
                ret = data.DicData[prop];
            }
            return ret;
        }

        /// <summary>
        /// 获得弹出窗口的类型
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        private string GetCheckType(ConfigData_QingBiao config)
        {
            string ret = "";
            string keyValue = "";
            EnumDataType ek = EnumDataType.Null;
            // Filter is used, with FilterSum as the fallback; only the first comma-separated part
            // counts, so "QingDan,2" selects QingDan.
            bool tmp = config.DicEleName.TryGetValue("Filter", out keyValue);
            if (!tmp)
            {
                tmp = config.DicEleName.TryGetValue("FilterSum", out keyValue);
            }

            if (tmp)
            {
                keyValue = keyValue.Split(new[] { ',' })[0];
                // Plain "1", "2" or "3" returns null rather than an empty string and leaves
                // propStr untouched. Without this check, Enum.TryParse would accept these digits
                // as member numbers; "2", for example, would become QingDan.
                if (keyValue == "1" || keyValue =="2"||keyValue=="3")
                {
                    return null;
                }

                // An unknown name makes TryParse set ek to its default, Null, which matches no
                // case, so ret stays empty and propStr keeps its value.
                Enum.TryParse(keyValue, out ek);
            }
            // Each case sets a display label that becomes CheckType and a property expression in
            // propStr; Aqwmf, for example, gives "Xmlb+Mc". Members without a case return an empty
            // label.
            switch (ek)
            {

                case EnumDataType.QingDan:
                    ret = "清单";
                    propStr = "Bh";
                    break;
                case EnumDataType.Cs:
                    ret = "总价措施";
                    propStr = "Bh";
                    break;
                case EnumDataType.Aqwmf:
                    ret = "安全文明费";
                    propStr = "Xmlb+Mc";
                    break;
                case EnumDataType.Cs2:
                    ret = "单价措施";
                    propStr = "Bh";
                    break;
                case EnumDataType.De:
                    ret = "定额费用";
                    propStr = "Bh";
                    break;
                case EnumDataType.DeRcj:
                    ret = "定额下人材机";
                    propStr = "RcjId";
                    break;
                case EnumDataType.Qtxm:
                    ret = "其他项目";
                    propStr = "Xmlb";
                    break;
                case EnumDataType.Zlje:
                    ret = "暂列金额";
                    propStr = "Xh";
                    break;
                case EnumDataType.Clzg:
                    ret = "暂估材料";
                    propStr = "RcjId";
                    break;
                case EnumDataType.Zygczg:
                    ret = "专业工程暂估";
                    propStr = "Xh";
                    break;
                case EnumDataType.Jrg:
                    ret = "计日工";
                    propStr = "Xh";
                    break;
                case EnumDataType.Zcbfwf:
                    ret = "总承包服务费";
                    propStr = "Xh";
                    break;
                case EnumDataType.FaBaoRenCl:
                    ret = "发包人材料";
                    propStr = "RcjId";
                    break;
                case EnumDataType.ChengBaoRenZsCl:
                    ret = "指数材料";
                    propStr = "RcjId";
                    break;
                case EnumDataType.ChengBaoRenCeCl:
                    ret = "差额材料";
                    propStr = "RcjId";
                    break;
                case EnumDataType.Dwhz:
                    ret = "单位工程费汇总表";
                    propStr = "Fylb";
                    break;
                case EnumDataType.JrgMx:
                    ret = "计日工明细";
                    // The escaped quotes make propStr the text Parent.Lb+"."+Xh; it is stored as
                    // written and not evaluated here.
                    propStr = "Parent.Lb+\".\"+Xh";
                    break;
                case EnumDataType.Gfsj:
                    ret = "规费税金";
                    propStr = "Fylb";
                    break;
                case EnumDataType.Rcjhz:
                    ret = "人材机汇总";
                    propStr = "RcjId";
                    break;
                // Pbzc sets only the label, so propStr stays null unless the rule's Key entry
                // fills it afterwards.
                case EnumDataType.Pbzc:
                    ret = "配比材料";
                    break;
                case EnumDataType.QdRcj:
                    ret = "清单下人材机";
                    propStr = "RcjId";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 工程编号
        /// </summary>
        public string GcBh { get; set; }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string GcMc { get; set; }

        /// <summary>
        /// 数据序号
        /// </summary>
        public string DataXh { get; set; }

        /// <summary>
        /// 数据编号
        /// </summary>
        public string DataBh { get; set; }

        /// <summary>
        /// 数据名称
        /// </summary>
        public string DataMc { get; set; }

        /// <summary>
        /// 相关属性
        /// </summary>
        public string propStr;

        /// <summary>
        /// 错误提醒规则
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// 正确的值
        /// </summary>
        public string StrRight { get; set; }

        /// <summary>
        /// 校审数据
        /// </summary>
        public string StrError { get; set; }

        /// <summary>
        /// 差值
        /// </summary>
        public decimal SubValue { get; set; }

        /// <summary>
        /// 错误类型，提醒分类（强制改错，一般提醒...等）
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 检查类型（人材机汇总，取费表...等等）
        /// </summary>
        public string CheckType { get; set; }

        /// <summary>
        /// 是否修改，0未修改，1已修改，2已修改待检验
        /// </summary>
        public int isOK { get; set; }

        /// <summary>
        /// A
        /// </summary>
        public string NumA { get; set; }

        /// <summary>
        /// B
        /// </summary>
        public string NumB { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public string Bz2 { get; set; }
    }
}
