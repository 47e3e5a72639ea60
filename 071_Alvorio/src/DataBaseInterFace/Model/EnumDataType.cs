namespace DataBaseInterFace.Model
{
    /// <summary>
    /// The values are implicit, counting up from Null = 0, so inserting a member in the middle
    /// shifts every value after it. Append new members only, unless the values are never stored.
    /// </summary>
    public enum EnumDataType
    {
        Null,
        /// <summary>分部名称与序号</summary>
        FenBu,
        /// <summary>清单有规费和税金0279</summary>
        QingDan,
        /// <summary>措施项目0280</summary>
        Cs,
        /// <summary>安全文明施工费0281</summary>
        Aqwmf,
        /// <summary> 措施项目安徽专用，有简单计算标准</summary>
        Cs2,
        /// <summary>修饰项目0283</summary>
        De,
        /// <summary>人材机0282</summary>
        DeRcj,
        /// <summary>其他项目0284</summary>
        Qtxm,
        /// <summary>造零价格</summary>
        Zlje,
        /// <summary>材料价格</summary>
        Clzg,
        /// <summary>总运杂卸ZYZG</summary>
        Zygczg,
        /// <summary>特殊项目</summary>
        Tsxmzg,
        /// <summary>自定义不含税价ZDYBHSJ</summary>
        Jrg,
        /// <summary>超高部分费用</summary>
        Cgbgf,
        /// <summary>其他检验试验项目</summary>
        Qtjysyf,
        /// <summary>暂列金额0327</summary>
        Zcbfwf,
        /// <summary>暂列金额logo</summary>
        ZcbfwfBt,
        /// <summary>其他项目-其他金额</summary>
        QtxmQtfy,
        /// <summary>法保金额</summary>
        FaBaoRenCl,
        /// <summary>计税方式</summary>
        Jgsb,
        /// <summary>暂估设备和专业工程暂估价表标题</summary>
        ZgsbBt,
        /// <summary>暂估设备和专业工程暂估价表合计</summary>
        ZgsbHj,
        /// <summary>专业暂估材料</summary>
        Zyzgcl,
        /// <summary>专业暂估材料标题</summary>
        ZyzgclBt,
        /// <summary>工程量清单表标题</summary>
        GclQdBt,
        /// <summary>工程量清单表</summary>
        GclQd,
        /// <summary>甲供合同小</summary>
        Lhtxx,
        /// <summary>甲供合同大</summary>
        LhtxxMx,
        /// <summary>专业暂估材料 合计</summary>
        ZyzgclHj,
        /// <summary>专业暂估设备与创新查询用=》暂估设备</summary>
        Zgsb,
        /// <summary>价格材料标题</summary>
        JgclBt,
        /// <summary>价格设备标题</summary>
        JgsbBt,
        /// <summary>价格材料</summary>
        JgclHj,
        /// <summary>价格设备</summary>
        JgsbHj,
        /// <summary>清单满意度检测用清单明细</summary>
        Qdmxbc,
        /// <summary>待选人材机列表页标题</summary>
        DxhzBt,
        /// <summary>待选人材机列表</summary>
        Dxhz,
        /// <summary> 承包人-材料 </summary>
        ChengBaoRenZsCl,
        /// <summary> 承包人-材料 </summary>
        ChengBaoRenCeCl,
        /// <summary>暂时材料价格</summary>
        ZjxmjdkzffjMx,
        /// <summary>暂估价类织绣属性</summary>
        ZjfjMx,
        /// <summary>选中的人材机</summary>
        Dwhz,
        /// <summary>暂估价类材料</summary>
        JrgMx,
        /// <summary>规费税金</summary>
        Gfsj,
        /// <summary>安徽特有：人材机汇总</summary>
        Rcjhz,
        /// <summary>机械设备台班对应人</summary>
        Jjcx,
        /// <summary>机械设备台班重要参数</summary>
        JjcxMx,
        /// <summary>保函附录详情</summary>
        Pbzc,
        /// <summary>招标工艺价格基期表 数量 安装</summary>
        Zbgyss,
        /// <summary>招标工艺价格基期表 数量 加玺</summary>
        Zbgyjx,
        /// <summary>招标工艺价格基期表 材料</summary>
        Zbgycl,
        /// <summary>招标工艺价格基期表</summary>
        Zszb,
        /// <summary>人材机-清单</summary>
        QdRcj,
        /// <summary>批师材率比</summary>
        Pscl,
        /// <summary>前端调整</summary>
        Qdtz,
        /// <summary>工作内容</summary>
        Gznr,
        /// <summary>
        /// The members without doc comments are still table kinds, and their position fixes their
        /// value just as for the others.
        /// </summary>
        GfsjEx,
        Spqz,
        Qtlx,
        /// <summary>工程量</summary>
        Gc,//安徽
        #region 评标部分
        /// <summary>评标材料</summary>
        PbclMx,/*特殊材料，材料/设备的*/
        /// <summary>
        /// The 评标 region is for tables used in bid evaluation. It does not restart the numbering;
        /// the count simply continues.
        /// </summary>
        TbjcdjMx,/*计差单价*/
        TbhntclMx,/*混凝土材料*/
        ZhdjZcMx,/*增补定额*/
        CldjMx,/*材料单价*/
        Fxbjhlx,/*风险（报价浑浊）*/
        Tbzbjx,/*投标资标价详*/
        Yjbg,/*研究报告*/
        DeQuFeiMx,/*定额装饰明细*/
        #endregion
        /// <summary>自主清审=》自主清审修正说明</summary>
        Zyclsb,
        /// <summary>自主清审样表</summary>
        Zzsjxshzb,
        /// <summary>措施项目列表新增需求</summary>
        Csxm,
        /// <summary>分部分项</summary>
        FenBuFenX,
        /// <summary>直接措施</summary>
        ZjCs,
        /// <summary>单价措施</summary>
        DjCs,
        /// <summary>人工定价</summary>
        Rgdj,
        /// <summary>人工定价明细</summary>
        RgdjMx,
        /// <summary>建筑定价汇总</summary>
        Jzdjhz,
        /// <summary>安装定价合计</summary>
        Azdjhz,
        /// <summary>人工优势定价合计</summary>
        Rgysdjhz,   
        /// <summary>保安、太原 台账材料</summary>
        Tbzycl,
        /// <summary>保安、太原 台账其他材料</summary>
        Tbqtcl,
        /// <summary>保安、太原 台账工艺价格表</summary>
        Tbgyjx,
        /// <summary>保安、太原 建筑工程清单</summary>
        Jzgcqd,
        /// <summary>保安、太原 安装工程清单</summary>
        Azgcqd,
        /// <summary>保安、太原 建筑工程定价</summary>
        Jzgcdj,
        /// <summary>保安、太原 安装工程定价</summary>
        Azgcdj,
        /// <summary>官方文件指标计算-动力费</summary>
        DlfyMx,
        //官方文件指标计算
        TypeA,
        /// <summary>
        /// TypeA through Fyf belong to the official document indicator group marked by the comments
        /// around them.
        /// </summary>
        TypeB,
        TypeC,
        TypeD,
        TypeE,
        DeQtxmEx,
        Fyf,
        //官方文件指标计算 END

        // 工程量清单单价分析表
        GclQddjfxb,
        // 自有人材机 校审修正明细表
        ZyRcjXhMx,
        // 月份资金材料表中的资金材料明细
        YfZcMx,
        /// <summary>投往挂靖胜废标管理</summary>
        TwgssfBt,
        /// <summary>投往挂靖胜废标管理</summary>
        TwgssfMx,
        //价格设备新版
        JrgMxEx,
        //说明Bt
        CsBt,
        // 清单页面多增加标题
        SecondQdBt,
        /// <summary>
        /// Bt members are the title rows and Mt or Mx members are the detail rows of the same
        /// table.
        /// </summary>
        SecondCsBt,
        //其他项目Bt
        QtxmBt,
        //组成要素
        ZcxtzBt,
        /// <summary>
        /// The detail-row member for the 组成要素 table, which pairs with ZcxtzBt.
        /// </summary>
        ZcxtzMt,
        //工程变更费
        GcbgfBt,
        /// <summary>
        /// The detail-row member for the 工程变更费 table, which pairs with GcbgfBt.
        /// </summary>
        GcbgfMt,
        //工程索赔费
        GcspfBt,
        /// <summary>
        /// The detail-row member for the 工程索赔费 table, which pairs with GcspfBt.
        /// </summary>
        GcspfMt,
        /// <summary>
        /// This is currently the last member and so has the highest value.
        /// </summary>
        ChengBaoRenZsQz,
    }
}
