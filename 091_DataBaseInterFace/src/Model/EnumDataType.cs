namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Members have implicit values counting up from Null = 0, so each value depends on its
    /// position. protobuf-net stores QingBiaoData.DataType by this number. ErrorRecord.GetCheckType
    /// passes config text to Enum.TryParse, which accepts both names and numbers. Inserting,
    /// removing or reordering a member therefore changes what stored data and numeric config
    /// entries mean, so new members belong at the end. Renaming a member breaks config entries that
    /// use its name, because the parse matches names exactly, including case. Filter values "1",
    /// "2" and "3" are intercepted before parsing, so there they never map to FenBu, QingDan or Cs.
    /// Null is the default type given by the QingBiaoData constructor and also what a failed parse
    /// yields. Some members share the same summary text, such as Jzgcqd and Azgcqd; the code tells
    /// them apart only by name and value.
    /// </summary>
    public enum EnumDataType
    {
        /// <summary>
        /// 对应当前对象
        /// </summary>
        Null,

        /// <summary>
        /// 分部分项
        /// </summary>
        FenBu,

        /// <summary>
        /// 清单
        /// </summary>
        QingDan,

        /// <summary>
        /// 措施
        /// </summary>
        Cs,


        /// <summary>
        /// 安全文明费
        /// </summary>
        Aqwmf,

        /// <summary>
        /// 单价措施
        /// </summary>
        Cs2,

        /// <summary>
        /// 定额项目
        /// </summary>
        De,

        /// <summary>
        /// 人材机归属
        /// </summary>
        DeRcj,

        /// <summary>
        /// 其他项目
        /// </summary>
        Qtxm,

        /// <summary>
        /// 暂列金额
        /// </summary>
        Zlje,

        /// <summary>
        /// 暂估材料
        /// </summary>
        Clzg,

        /// <summary>
        /// 专业工程暂估
        /// </summary>
        Zygczg,

        /// <summary>
        /// 特殊项目暂估
        /// </summary>
        Tsxmzg,

        /// <summary>
        /// 计日工
        /// </summary>
        Jrg,

        /// <summary>
        /// 采购保管费
        /// </summary>
        Cgbgf,

        /// <summary>
        /// 其他竣工项目
        /// </summary>
        Qtjysyf,

        /// <summary>
        /// 总承包服务费
        /// </summary>
        Zcbfwf,

        /// <summary>
        /// 合同编号
        /// </summary>
        ZcbfwfBt,

        /// <summary>
        /// 总承包服务费中的其他费用qtfy
        /// </summary>
        QtxmQtfy,

        /// <summary>
        /// 发包方材料
        /// </summary>
        FaBaoRenCl,

        /// <summary>
        /// 承包方指数材料
        /// </summary>
        ChengBaoRenZsCl,

        /// <summary>
        /// 承包方差额材料
        /// </summary>
        ChengBaoRenCeCl,

        /// <summary>
        /// 设计费汇总二级
        /// </summary>
        ZjxmjdkzffjMx,

        /// <summary>
        /// 设计费分级三级,四级
        /// </summary>
        ZjfjMx,

        /// <summary>
        /// 单位工程费汇总
        /// </summary>
        Dwhz,
        /// <summary>
        /// 计日工明细
        /// </summary>
        JrgMx,
        /// <summary>
        /// 规费税金
        /// </summary>
        Gfsj,
        /// <summary>
        /// 人材机汇总
        /// </summary>
        Rcjhz,
        /// <summary>
        /// 经济措施
        /// </summary>
        Jjcx,
        /// <summary>
        /// 经济措施明细
        /// </summary>
        JjcxMx,
        /// <summary>
        /// 配比材料
        /// </summary>
        Pbzc,
        /// <summary>
        /// 甲供工程设施
        /// </summary>
        Zbgyss,
        /// <summary>
        /// 甲供工程机械
        /// </summary>
        Zbgyjx,
        /// <summary>
        /// 甲供工程材料
        /// </summary>
        Zbgycl,
        /// <summary>
        /// 自身建设回转
        /// </summary>
        Zszb,
        /// <summary>
        /// 清单下人材机
        /// </summary>
        QdRcj,
        /// <summary>
        /// 企业管理费独立费之一更多护安费
        /// </summary>
        Pscl,
        /// <summary>
        /// 清单计算功能
        /// </summary>
        Qdtz,
        /// <summary>
        /// 高级功能中的自定义工作内容
        /// </summary>
        Gznr,
        /// <summary>
        /// 规费税金的affix，采用保险费
        /// </summary>
        GfsjEx,
        /// <summary>
        /// 示范清单查询时候特有的，就是对齐
        /// </summary>
        Spqz,
        /// <summary>
        /// 取费表的属性
        /// </summary>
        Qtlx,
        /// <summary>
        /// 回填的clzg gc数据
        /// </summary>
        Gc,
        /// <summary>
        /// 配比材料明细
        /// </summary>
        PbclMx,
        /// <summary>
        /// 评估工程——పσ经济指标分析——投标价经济指标分析表
        /// </summary>
        TbjcdjMx,
        /// <summary>
        /// 评估工程——పσ经济指标分析——投标商混凝土构件（材料）价格
        /// </summary>
        TbhntclMx,
        /// <summary>
        /// 评估工程——పσ综合单价指标分析
        /// </summary>
        ZhdjZcMx,
        /// <summary>
        /// 评估工程——పσ材料价格
        /// </summary>
        CldjMx,
        /// <summary>
        /// 分析报告汇总
        /// </summary>
        Fxbjhlx,
        /// <summary>
        /// 评估工程——పσ投标综合指标分析表的评估工程相关
        /// </summary>
        Tbzbjx,
        /// <summary>
        /// 预结报告——工程类型
        /// </summary>
        Yjbg,
        /// <summary>
        /// 定额屠费明细
        /// </summary>
        DeQuFeiMx,
        /// <summary>
        /// 主要材料数量表
        /// </summary>
        Zyclsb,
        /// <summary>
        /// 暂时设施汇总表
        /// </summary>
        Zzsjxshzb,
        /// <summary>
        /// 人工单价
        /// </summary>
        Rgdj,
        /// <summary>
        /// 人工单价明细
        /// </summary>
        RgdjMx,
        /// <summary>
        /// 建筑定价汇总
        /// </summary>
        Jzdjhz,
        /// <summary>
        /// 安装定价汇总
        /// </summary>
        Azdjhz,
        /// <summary>
        /// 人工费材料费机械台班最低价汇总
        /// </summary>
        Rgysdjhz,
        /// <summary>
        /// 投标主要材料
        /// </summary>
        Tbzycl,
        /// <summary>
        /// 投标其他材料
        /// </summary>
        Tbqtcl,
        /// <summary>
        /// 投标机械费用
        /// </summary>
        Tbgyjx,
        /// <summary>
        /// 总承包服务费---专业工程发包
        /// </summary>
        Jzgcqd,
        /// <summary>
        /// 总承包服务费---专业工程发包
        /// </summary>
        Azgcqd,
        /// <summary>
        /// 总承包服务费---专业工程定价
        /// </summary>
        Jzgcdj,
        /// <summary>
        /// 总承包服务费---专业工程定价
        /// </summary>
        Azgcdj,

        // Members of 071's copy of this enum that the region importers name, added at the end so
        // the numbers above stay as stored (071 numbers them differently).
        ZjCs,
        TypeA,
        TypeB,
        TypeC,
        TypeE,

        // Record kinds the CreatePdf plug-in's report writers (079) filter by, under names this model does not
        // hold and whose counterpart nothing in the repo tells (the kinds the same writers name and that the
        // model does hold are joined in 079's files). Added at the end; no import makes records of these kinds.
        Anzwsgcas, ByJeFlag, CSCLF, ChaifenQT, DanGeGongCheng, DataType_OtherGLF,
        Decimal, DwgcQtxm, Excel, FaChengBaoJiaTable, FengBuFenXiang, Ffstcslist,
        FjQtxmSjjflist, FjQtxmZjfylist, JDGCF, Jzs, Normal3, One,
        QTZJ, QiTa_QingDan, QiTa_SuiDao, Qtfei, Qtfy, RuChangRenGongFei,
        TotalDataType, Two, TypeSum1QtxmEx, WorType, XmType, Yj,
        Ysbz, ZaoJiaYG_QTXM, Zgj, 其他项, 分部工程小计, 单价措施项目,
        单位工程_其他项目, 单位工程其他项目, 备注项, 子目, 小计, 承包人材料,
        措施_补充清单列表, 措施费汇总表, 措施费用, 暂, 清单差异项目, 表格分类,
        货品, 费用调整,

        // Members of the newer model's enum that 043's report writers (built into the CreatePdf plug-in) name,
        // added at the end so the numbers above stay as stored; no import makes records of these kinds.
        AllData, ChangJiaTuZhi, Child, Data, Detail, DingE,
        EnumSFPostFdlb, FBFX, Fb, Fbfx, FeiYongZu, FengBu,
        Formula, HbTable, Info, Jggs, Jgng, Jgnl,
        Jgqk, Jgtz, Jgys, LegendPicture, PartData, Picture,
        Project, QD, Qd, Qr, Rcj, Rows,
        Section, Table, Text, Title, Tjdx, Toc,
        UnitBlock, XiangMuJi, int_string, long_string, url, 中文星期,
        主键, 分项, 单元格, 国标中文大小写, 工程, 工程量,
        建设项目, 开启, 措施项目, 数值型, 数字, 整型,
        日期, 标准数字, 清标数据, 积分符号, 精确数字, 表头,
        表格, 设备购置费, 输入控件标记, 输出控件标记, 邮箱, 附图附表,
        CurrentTable, Dot, Fbfxhj, Item, ParentTable, Row,
        SbSection, Signature, Type, Width, dwgc, 大类,
        小类, csxm, gga,
        Unit, 前端区域, FirstDw, 子标题, String, Message,
        NoParent, 分部工程, 汇总, 细表, LeftRight, GongCheng,
        ItemGroup, SBFX, Gcl, SieSum, XmSum, 清单章,
        清单项, Cpgclmx, Zcl, GCL, Type1, Type2,
        SubSection, Work, CSXM, DWGC, DWGC_CHILD_ITEM, CATALOG,
        COMMON, 一级工程指标, 经济指标, 配置
    }
}
