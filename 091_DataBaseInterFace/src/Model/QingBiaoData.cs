/*
 * Represents one node of checked bid data as a tree. Parent and Children link the levels, ListRcj
 * and OtherChildren hold further node lists, and ClRef points at another node. Every field value
 * is stored as a string in DicData, and the typed getters read it by the DicDataKey names. The
 * decimal getters parse the text once through Convert2Dec, store the number in DicDecData, and
 * serve the cached number afterwards. A changed string is therefore not seen until its DicDecData
 * entry is removed. protobuf-net serializes the node by reference and skips the constructor, and
 * the lazy getters cover lists left null after reading.
 */
namespace DataBaseInterFace.Model
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(AsReferenceDefault = true, SkipConstructor = true)]
    public partial class QingBiaoData : ModelBase, IDicData
    {
        /// <summary>
        /// The ProtoMember numbers 1 to 10 are part of the serialized layout; renumbering or
        /// reusing one changes how stored bytes map back to fields.
        /// </summary>
        [ProtoBuf.ProtoMember(3, AsReference = true)]
        List<QingBiaoData> _children;
        [ProtoBuf.ProtoMember(4, AsReference = true)]
        List<QingBiaoData> _listrcj;
        /// <summary>
        /// MatchCount carries no ProtoMember attribute, so it is not serialized and reads zero
        /// after deserialization.
        /// </summary>
        public int MatchCount;
        [ProtoBuf.ProtoMember(10, AsReference = true)]
        List<QingBiaoData> _otherchildren;
        [ProtoBuf.ProtoMember(7)]
        QingBiaoData clref;

        /// <summary>
        /// Both _dic and _dicdec are serialized, so a deserialized node returns with its cache of
        /// parsed numbers already filled.
        /// </summary>
        [ProtoBuf.ProtoMember(8)]
        Dictionary<string, string> _dic;

        [ProtoBuf.ProtoMember(9)]
        Dictionary<string, decimal> _dicdec;

        /// <summary>
        /// An optional parser that Convert2Dec uses in place of decimal.TryParse; it is not
        /// serialized, so it must be set again after deserialization whenever custom conversion is
        /// wanted.
        /// </summary>
        public Func<string, decimal> str2decimal;
        /// <summary>
        /// 类型
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public EnumDataType DataType { set; get; }
        /// <summary>
        /// 层次
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int Level { set; get; }

        /// <summary>
        /// 子元素
        /// </summary>
        public List<QingBiaoData> Children
        {
            get
            {
                // Children, ListRcj and OtherChildren are each created on first access, so these
                // getters never return null.
                if (_children == null) { _children = new List<QingBiaoData>(); }
                return _children;
            }
        }

        /// <summary>
        /// 人材机列表
        /// </summary>
        public List<QingBiaoData> ListRcj
        {
            get
            {
                if (_listrcj == null) { _listrcj = new List<QingBiaoData>(); }
                return _listrcj;
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public string Xh
        {
            get
            {
                // Xh, Bh, Mc and Dw return null, not an empty string, when the key is missing; the
                // ErrorRecord constructor copies these values unchanged.
                if (DicData.ContainsKey(DicDataKey.XH))
                {
                    return DicData[DicDataKey.XH];
                }
                return null;
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string Bh
        {
            get
            {
                if (DicData.ContainsKey(DicDataKey.BH))
                {
                    return DicData[DicDataKey.BH];
                }
                return null;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Mc
        {
            get
            {
                if (DicData.ContainsKey(DicDataKey.MC))
                {
                    return DicData[DicDataKey.MC];
                }
                return null;
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Dw
        {
            get
            {
                if (DicData.ContainsKey(DicDataKey.DW))
                {
                    return DicData[DicDataKey.DW];
                }
                return null;
            }
        }

        /// <summary>
        /// 总部费率
        /// </summary>
        public decimal ZbFl
        {
            get
            {
                // Parses DicData["ZbFl"] on the first read and caches the number. A missing key
                // throws KeyNotFoundException, and unparsable text throws from Convert2Dec;
                // neither case caches anything. GlfFl and LrFl below follow the same flow.
                decimal fl = 0;
                if (!DicDecData.ContainsKey(DicDataKey.ZBFL))
                {
                    fl = Convert2Dec(DicData[DicDataKey.ZBFL]);
                    DicDecData.Add(DicDataKey.ZBFL, fl);
                }
                return DicDecData[DicDataKey.ZBFL];
            }
        }
        /// <summary>
        /// 管理费率
        /// </summary>
        public decimal GlfFl
        {
            get
            {
                decimal fl = 0;
                if (!DicDecData.ContainsKey(DicDataKey.GLFFL))
                {
                    fl = Convert2Dec(DicData[DicDataKey.GLFFL]);
                    DicDecData.Add(DicDataKey.GLFFL, fl);
                }
                return DicDecData[DicDataKey.GLFFL];
            }
            set
            {

            }
        }
        /// <summary>
        /// 利润费率
        /// </summary>
        public decimal LrFl
        {
            get
            {
                decimal fl = 0;
                if (!DicDecData.ContainsKey(DicDataKey.LRFL))
                {
                    fl = Convert2Dec(DicData[DicDataKey.LRFL]);
                    DicDecData.Add(DicDataKey.LRFL, fl);
                }
                return DicDecData[DicDataKey.LRFL];
            }
            set
            {

            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Sl
        {
            get
            {
                // Example: with DicData["Sl"] = "12.50", the first read returns 12.50. If
                // DicData["Sl"] is later set to "8", Sl still returns 12.50, because the cached
                // entry wins.
                if (!DicDecData.ContainsKey(DicDataKey.SL))
                {
                    var str = Convert2Dec(DicData[DicDataKey.SL]);
                    DicDecData.Add(DicDataKey.SL, str);
                }

                return DicDecData[DicDataKey.SL];
            }
        }



        /// <summary>
        /// 父节点数量
        /// </summary>
        public decimal ParentSl
        {
            get
            {
                // ParentSl uses a literal key that DicDataKey does not define, and follows the
                // same parse-once rule.
                if (!DicDecData.ContainsKey("ParentSl"))
                {
                    var str = Convert2Dec(DicData["ParentSl"]);
                    DicDecData.Add("ParentSl", str);
                }
                return DicDecData["ParentSl"];
            }
        }
        /// <summary>
        /// 单耗数量
        /// </summary>
        public decimal DeSl
        {
            get
            {
                // DeSl and ParentSl are cached under separate keys, and neither is multiplied by
                // the other here.
                if (!DicDecData.ContainsKey(DicDataKey.DESL))
                {
                    var str = Convert2Dec(DicData[DicDataKey.DESL]);
                    DicDecData.Add(DicDataKey.DESL, str);
                }
                return DicDecData[DicDataKey.DESL];
            }
        }
        /// <summary>
        /// 合价
        /// </summary>
        public decimal Hj
        {
            // Like every decimal getter here, Hj throws on a missing "Hj" key instead of returning
            // zero, so it only suits rows that carry the field.
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.HJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.HJ]);
                    DicDecData.Add(DicDataKey.HJ, str);
                }
                return DicDecData[DicDataKey.HJ];
            }
        }

        /// <summary>
        /// 限制价
        /// </summary>
        public decimal Xxj
        {
            get
            {
                // Xxj reads "Xxj", while XHj further down reads "XHj"; the two are separate
                // entries and separate cached values.
                if (!DicDecData.ContainsKey(DicDataKey.XXJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.XXJ]);
                    DicDecData.Add(DicDataKey.XXJ, str);
                }
                return DicDecData[DicDataKey.XXJ];
            }
        }

        /// <summary>
        /// 基送基础
        /// </summary>
        public decimal Jsjc
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.JSJC))
                {
                    var str = Convert2Dec(DicData[DicDataKey.JSJC]);
                    DicDecData.Add(DicDataKey.JSJC, str);
                }
                return DicDecData[DicDataKey.JSJC];
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Dj
        {
            get
            {
                // Dj is read as stored text and is not derived from Hj or Sl.
                if (!DicDecData.ContainsKey(DicDataKey.DJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.DJ]);
                    DicDecData.Add(DicDataKey.DJ, str);
                }
                return DicDecData[DicDataKey.DJ];
            }
        }
        /// <summary>
        /// 限额价
        /// </summary>
        public decimal XHj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.XHJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.XHJ]);
                    DicDecData.Add(DicDataKey.XHJ, str);
                }
                return DicDecData[DicDataKey.XHJ];
            }
        }

        /// <summary>
        /// 基础参数项，一般措施项存在
        /// </summary>
        public string JjcxId
        {
            get
            {
                // JjcxId, QfID and Fylb return null when their key is absent, whereas Xmlb, Xmtz,
                // Fbcch and the other plain string getters index DicData directly.
                if (DicData.ContainsKey("JjcxId"))
                {
                    return DicData["JjcxId"];
                }
                return null;
            }
        }

        /// <summary>
        /// 取费ID
        /// </summary>
        public string QfID
        {
            get
            {
                if (DicData.ContainsKey("QfID"))
                {
                    return DicData["QfID"];
                }
                return null;
            }
        }

        /// <summary>
        /// 其他子节点
        /// </summary>
        public List<QingBiaoData> OtherChildren
        {
            get
            {
                // OtherChildren is serialized as member 10 and is kept separate from Children.
                if (_otherchildren == null) { _otherchildren = new List<QingBiaoData>(); }
                return _otherchildren;
            }
        }

        /// <summary>
        /// 措施类别
        /// </summary>
        [ProtoBuf.ProtoMember(5)]
        public int Cslb { set; get; }

        /// <summary>
        /// 二维的措施类别
        /// </summary>
        public int Sublb { set; get; }

        /// <summary>
        /// 项目类别
        /// </summary>
        public string Xmlb
        {
            // Xmlb, Xmtz and Fbcch throw KeyNotFoundException for a row without the key instead of
            // returning null.
            get { return DicData["Xmlb"]; }
        }

        /// <summary>
        /// 项目特征
        /// </summary>
        public string Xmtz
        {
            get { return DicData["Xmtz"]; }
        }

        /// <summary>
        /// 发包承包属性
        /// </summary>
        public string Fbcch
        {
            get { return DicData["Fbcch"]; }
        }

        /// <summary>
        /// 基数
        /// </summary>
        public decimal Js
        {
            // Js caches under the JS constant, while Fl below uses a literal "Fl"; both strings
            // match what DicDataKey defines.
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.JS))
                {
                    var str = Convert2Dec(DicData[DicDataKey.JS]);
                    DicDecData.Add(DicDataKey.JS, str);
                }

                return DicDecData[DicDataKey.JS];
            }
        }
        /// <summary>
        /// 费率
        /// </summary>
        public decimal Fl
        {
            get
            {
                // Example: DicData["Fl"] = "3" caches 3. The value is taken as written; nothing
                // here divides it by 100.
                if (!DicDecData.ContainsKey("Fl"))
                {
                    var str = Convert2Dec(DicData["Fl"]);
                    DicDecData.Add("Fl", str);
                }

                return DicDecData["Fl"];
            }
        }

        /// <summary>
        /// 清单数量
        /// </summary>
        public decimal Sl_Qd
        {
            get
            {
                // Reads "Sl_Qd" through the CYNONEX constant and caches it apart from Sl, so the
                // two values never overwrite each other.
                if (!DicDecData.ContainsKey(DicDataKey.CYNONEX))
                {
                    var str = Convert2Dec(DicData[DicDataKey.CYNONEX]);
                    DicDecData.Add(DicDataKey.CYNONEX, str);
                }

                return DicDecData[DicDataKey.CYNONEX];
            }
        }

        /// <summary>
        /// 人工费
        /// </summary>
        public decimal Rgf
        {
            get
            {
                // Each decimal getter parses and caches only its own key, so reading Rgf does not
                // touch Clf or Jxf.
                if (!DicDecData.ContainsKey(DicDataKey.RGF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.RGF]);
                    DicDecData.Add(DicDataKey.RGF, str);
                }

                return DicDecData[DicDataKey.RGF];
            }
        }

        /// <summary>
        /// 材料费
        /// </summary>
        public decimal Clf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.CLF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.CLF]);
                    DicDecData.Add(DicDataKey.CLF, str);
                }

                return DicDecData[DicDataKey.CLF];
            }
        }

        /// <summary>
        /// 机械费
        /// </summary>
        public decimal Jxf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.JXF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.JXF]);
                    DicDecData.Add(DicDataKey.JXF, str);
                }

                return DicDecData[DicDataKey.JXF];
            }
        }

        /// <summary>
        /// 综合价
        /// </summary>
        public decimal Zgj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.ZGJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.ZGJ]);
                    DicDecData.Add(DicDataKey.ZGJ, str);
                }

                return DicDecData[DicDataKey.ZGJ];
            }
        }

        /// <summary>
        /// 管理费
        /// </summary>
        public decimal Glf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.GLF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.GLF]);
                    DicDecData.Add(DicDataKey.GLF, str);
                }

                return DicDecData[DicDataKey.GLF];
            }
        }

        /// <summary>
        /// 利润
        /// </summary>
        public decimal Lr
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.LR))
                {
                    var str = Convert2Dec(DicData[DicDataKey.LR]);
                    DicDecData.Add(DicDataKey.LR, str);
                }

                return DicDecData[DicDataKey.LR];
            }
        }

        /// <summary>
        /// 管理费(含利润)
        /// </summary>
        public decimal GlfLr
        {
            get
            {
                // GlfLr is its own stored value and is not computed here as Glf plus Lr.
                if (!DicDecData.ContainsKey(DicDataKey.GLFLR))
                {
                    var str = Convert2Dec(DicData[DicDataKey.GLFLR]);
                    DicDecData.Add(DicDataKey.GLFLR, str);
                }

                return DicDecData[DicDataKey.GLFLR];
            }
        }

        /// <summary>
        /// 非现场经费
        /// </summary>
        public decimal Fxf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.FXF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.FXF]);
                    DicDecData.Add(DicDataKey.FXF, str);
                }

                return DicDecData[DicDataKey.FXF];
            }
        }

        /// <summary>
        /// 非首次措施费
        /// </summary>
        public decimal Fcf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.FCF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.FCF]);
                    DicDecData.Add(DicDataKey.FCF, str);
                }

                return DicDecData[DicDataKey.FCF];
            }
        }

        /// <summary>
        /// 总承包服务措施费
        /// </summary>
        public decimal Zcf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.ZCF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.ZCF]);
                    DicDecData.Add(DicDataKey.ZCF, str);
                }

                return DicDecData[DicDataKey.ZCF];
            }
        }

        /// <summary>
        /// 失地保费
        /// </summary>
        public decimal Sbf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.SBF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.SBF]);
                    DicDecData.Add(DicDataKey.SBF, str);
                }

                return DicDecData[DicDataKey.SBF];
            }
        }

        /// <summary>
        /// 安置费
        /// </summary>
        public decimal Azf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.AZF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.AZF]);
                    DicDecData.Add(DicDataKey.AZF, str);
                }

                return DicDecData[DicDataKey.AZF];
            }
        }

        /// <summary>
        /// 失地保费合计
        /// </summary>
        public decimal Sbfhj
        {
            get
            {
                // Sbfhj and Azfhj come from their own keys; they are not summed from Sbf, Azf or
                // child nodes.
                if (!DicDecData.ContainsKey(DicDataKey.SBFHJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.SBFHJ]);
                    DicDecData.Add(DicDataKey.SBFHJ, str);
                }

                return DicDecData[DicDataKey.SBFHJ];
            }
        }

        /// <summary>
        /// 安置费合计
        /// </summary>
        public decimal Azfhj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.AZFHJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.AZFHJ]);
                    DicDecData.Add(DicDataKey.AZFHJ, str);
                }

                return DicDecData[DicDataKey.AZFHJ];
            }
        }

        /// <summary>
        /// 动力燃料费建材
        /// </summary>
        public decimal Rldlfjc
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.RLDLFJC))
                {
                    var str = Convert2Dec(DicData[DicDataKey.RLDLFJC]);
                    DicDecData.Add(DicDataKey.RLDLFJC, str);
                }

                return DicDecData[DicDataKey.RLDLFJC];
            }
        }

        /// <summary>
        /// 增耗费
        /// </summary>
        public decimal Zhf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.ZHF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.ZHF]);
                    DicDecData.Add(DicDataKey.ZHF, str);
                }

                return DicDecData[DicDataKey.ZHF];
            }
        }

        /// <summary>
        /// 人工机价
        /// </summary>
        public decimal Rgjj
        {
            get
            {
                // Rgjj, Fcjj, Zcjj, Sbjj, Jxjj and Cljj each cache under their own key. A stored
                // "" fails decimal.TryParse and throws, unless str2decimal is set and handles it.
                if (!DicDecData.ContainsKey(DicDataKey.RGJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.RGJJ]);
                    DicDecData.Add(DicDataKey.RGJJ, str);
                }

                return DicDecData[DicDataKey.RGJJ];
            }
        }

        /// <summary>
        /// 非工机价
        /// </summary>
        public decimal Fcjj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.FCJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.FCJJ]);
                    DicDecData.Add(DicDataKey.FCJJ, str);
                }

                return DicDecData[DicDataKey.FCJJ];
            }
        }

        /// <summary>
        /// 主工机价
        /// </summary>
        public decimal Zcjj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.ZCJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.ZCJJ]);
                    DicDecData.Add(DicDataKey.ZCJJ, str);
                }

                return DicDecData[DicDataKey.ZCJJ];
            }
        }

        /// <summary>
        /// 施保机价
        /// </summary>
        public decimal Sbjj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.SBJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.SBJJ]);
                    DicDecData.Add(DicDataKey.SBJJ, str);
                }

                return DicDecData[DicDataKey.SBJJ];
            }
        }

        /// <summary>
        /// 基础材
        /// </summary>
        public decimal Jxjj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.JXJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.JXJJ]);
                    DicDecData.Add(DicDataKey.JXJJ, str);
                }

                return DicDecData[DicDataKey.JXJJ];
            }
        }

        /// <summary>
        /// 材料
        /// </summary>
        public decimal Cljj
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.CLJJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.CLJJ]);
                    DicDecData.Add(DicDataKey.CLJJ, str);
                }

                return DicDecData[DicDataKey.CLJJ];
            }
        }

        /// <summary>
        /// 费用
        /// </summary>
        public decimal Fy
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.FY))
                {
                    var str = Convert2Dec(DicData[DicDataKey.FY]);
                    DicDecData.Add(DicDataKey.FY, str);
                }

                return DicDecData[DicDataKey.FY];
            }
        }

        /// <summary>
        /// 税金
        /// </summary>
        public decimal Sj
        {
            get
            {
                // Sj and Gf are read as stored amounts; they are not computed from Fl and Js.
                if (!DicDecData.ContainsKey(DicDataKey.SJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.SJ]);
                    DicDecData.Add(DicDataKey.SJ, str);
                }

                return DicDecData[DicDataKey.SJ];
            }
        }

        /// <summary>
        /// 规费
        /// </summary>
        public decimal Gf
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.GF))
                {
                    var str = Convert2Dec(DicData[DicDataKey.GF]);
                    DicDecData.Add(DicDataKey.GF, str);
                }

                return DicDecData[DicDataKey.GF];
            }
        }

        /// <summary>
        /// 总价措施
        /// </summary>
        public decimal Zjcs
        {
            get
            {
                // A failed parse adds no DicDecData entry, so every later read of Zjcs retries the
                // conversion and throws again.
                if (!DicDecData.ContainsKey(DicDataKey.ZJCS))
                {
                    var str = Convert2Dec(DicData[DicDataKey.ZJCS]);
                    DicDecData.Add(DicDataKey.ZJCS, str);
                }

                return DicDecData[DicDataKey.ZJCS];
            }
        }

        /// <summary>
        /// 专业类型
        /// </summary>
        public string Zylx
        {
            // Zylx, Lb, Htbh, RcjId, RcjLbMx, Pblb, Rcjlb, IsChaiFen, Fydm and QfZy index DicData
            // directly and throw KeyNotFoundException when the key is missing. Among the string
            // getters from here down, only Fylb falls back to null.
            get
            {
                return DicData["Zylx"];
            }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        [ProtoBuf.ProtoMember(6, AsReference = true)]
        public QingBiaoData Parent { set; get; }

        /// <summary>
        /// 类别
        /// </summary>
        public string Lb
        {
            get { return DicData["Lb"]; }
        }

        /// <summary>
        /// 合同编号
        /// </summary>
        public string Htbh
        {
            get { return DicData["Htbh"]; }
        }

        /// <summary>
        /// 定额合价
        /// </summary>
        public decimal Dehj
        {
            get
            {
                // Dehj and Dej are cached separately, and neither is derived from Dj or ListRcj
                // here.
                if (!DicDecData.ContainsKey(DicDataKey.DEHJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.DEHJ]);
                    DicDecData.Add(DicDataKey.DEHJ, str);
                }

                return DicDecData[DicDataKey.DEHJ];
            }
        }

        /// <summary>
        /// 定额价
        /// </summary>
        public decimal Dej
        {
            get
            {
                if (!DicDecData.ContainsKey(DicDataKey.DEJ))
                {
                    var str = Convert2Dec(DicData[DicDataKey.DEJ]);
                    DicDecData.Add(DicDataKey.DEJ, str);
                }

                return DicDecData[DicDataKey.DEJ];
            }
        }

        /// <summary>
        /// 人材机Id
        /// </summary>
        public string RcjId
        {
            get { return DicData["RcjId"]; }
        }

        /// <summary>
        /// 人材机类别名称
        /// </summary>
        public string RcjLbMx
        {
            get { return DicData["RcjLbMx"]; }
        }

        /// <summary>
        /// 配比类别
        /// </summary>
        public string Pblb
        {
            get { return DicData["Pblb"]; }
        }

        /// <summary>
        /// 人材机类别
        /// </summary>
        public string Rcjlb
        {
            get { return DicData["Rcjlb"]; }
        }

        /// <summary>
        /// 是否参与分摊
        /// </summary>
        public string IsChaiFen
        {
            // Returned as raw text, not converted to bool, so callers must compare the stored
            // string themselves.
            get { return DicData["IsChaiFen"]; }
        }

        /// <summary>
        /// 引用Id
        /// </summary>
        public QingBiaoData ClRef
        {
            // A plain wrapper over clref that raises no PropertyChanged. ErrorRecord reads
            // ClRef.Bh and ClRef.Mc to fill a missing DataBh or DataMc.
            get { return clref; }
            set { clref = value; }
        }

        /// <summary>
        /// 费用类别
        /// </summary>
        public string Fylb
        {
            get
            {
                if (DicData.ContainsKey("Fylb"))
                {
                    return DicData["Fylb"];
                }
                return null;
            }
        }

        /// <summary>
        /// 费用代码
        /// </summary>
        public string Fydm
        {
            get { return DicData["Fydm"]; }
        }

        /// <summary>
        /// 取费专业
        /// </summary>
        public string QfZy
        {
            get { return DicData["QfZy"]; }
        }

        /// <summary>
        /// 所有的数据
        /// </summary>
        public Dictionary<String, string> DicData
        {
            // The setter replaces the whole string store but leaves DicDecData untouched, so
            // cached decimals from the old dictionary are still returned for keys already read.
            get
            {
                if (_dic == null) { _dic = new Dictionary<string, string>(); }
                return _dic;
            }
            set
            {
                _dic = value;
            }
        }

        /// <summary>
        /// A cache of parsed numbers keyed like DicData. It has no setter, but callers can add,
        /// remove or clear entries through the returned dictionary, and the decimal getters trust
        /// those entries over DicData.
        /// </summary>
        public Dictionary<String, decimal> DicDecData
        {
            get
            {
                if (_dicdec == null) { _dicdec = new Dictionary<string, decimal>(); }
                return _dicdec;
            }
        }

        /// <summary>
        /// Sets only DataType, which defaults to Null. protobuf-net skips this constructor, so
        /// after deserialization DataType comes from the stored data instead.
        /// </summary>
        public QingBiaoData(EnumDataType dt = EnumDataType.Null)
        {
            DataType = dt;
        }

        /// <summary>
        /// Converts stored text to decimal. It uses the str2decimal delegate when one is set;
        /// otherwise decimal.TryParse, under the current culture, must succeed or an Exception that
        /// includes the text is thrown. Example: "3.5" gives 3.5, while null, "" or "abc" throws.
        /// </summary>
        decimal Convert2Dec(string str)
        {
            decimal fl = 0;
            // The delegate's result is used as returned, even for null or empty text, and any
            // exception it raises propagates to the getter.
            if (str2decimal != null)
            {
                fl = str2decimal(str);
            }
            else
            {
                // TryParse sets fl to 0 on failure, but the throw ensures that zero is never
                // returned for bad text.
                if (!decimal.TryParse(str, out fl))
                {
                    throw new Exception("数值转化失败" + str);
                }
            }
            return fl;
        }
    }
}
