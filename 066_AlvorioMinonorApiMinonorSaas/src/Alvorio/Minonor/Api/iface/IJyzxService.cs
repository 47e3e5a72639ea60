/*
 * Declares the contract for a service in which every operation takes a single request object and
 * returns a MinonorRentarenSObject, so callers receive every result through one shared type. The
 * operations fall into two regions: chain-tracing queries, which also cover adding and deleting
 * attachments, and an enterprise management platform. Enterprise reads take an EnterpriseRequest
 * and enterprise writes take a SetEnterpriseRequest. Announcement tracing comes in pairs: a list
 * form takes a ChainAnnRequest and a matching detail form takes a ChainAnnDetailRequest. The
 * interface holds no state and fixes no order of calls, so any sequencing between these operations
 * is up to implementers and callers.
 */
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;

namespace Alvorio.Minonor.Api.iface
{
    /// <summary>
    /// Every implementing class must supply all of these members, so adding a member here breaks
    /// each implementation until it adds that member too. Because every member returns the same
    /// MinonorRentarenSObject type, the signatures do not say what data comes back, and callers
    /// must know the expected shape for each call. Most enterprise members pair a getter and a
    /// setter with the same suffix, such as getYeJiInfo and setYeJiInfo. The three Extend getters,
    /// however, are declared before their setters, and getAverageJiaoyiTime is the only member that
    /// takes an AverageJiaoyiRequest and has no setter. Chain members whose names end in Detail
    /// mirror the announcement query of the same stem, swapping ChainAnnRequest for
    /// ChainAnnDetailRequest.
    /// </summary>
    public interface IJYZXService
    {
        #region 区块链溯源接口
        /// <summary>
        /// 溯源单位下节点列表
        /// </summary>
        MinonorRentarenSObject GetChainDanWei(ChainRequest request);

        /// <summary>
        /// 溯源工程建设中标公示
        /// </summary>
        MinonorRentarenSObject getChainJSGCZhongBiao(ChainRequest request);

        /// <summary>
        /// 溯源工程建设合同公示
        /// </summary>
        MinonorRentarenSObject getChainJSGCContract(ChainRequest request);

        /// <summary>
        /// 溯源政府采购结果公告
        /// </summary>
        MinonorRentarenSObject getChainZFCGZhongBiao(ChainRequest request);

        /// <summary>
        /// 添加附件信息
        /// </summary>
        MinonorRentarenSObject addAttachInfo(AddSpaceAttachRequest request);

        /// <summary>
        /// 删除附件信息
        /// </summary>
        MinonorRentarenSObject delAttachInfo(DelSpaceAttachRequest request);

        /// <summary>
        /// 溯源数据来源
        /// </summary>
        MinonorRentarenSObject getTracingSource(TracingSourceRequest request);
        #endregion

        #region 建设工程法人管理平台
        /// <summary>
        /// 获取单位基本信息
        /// </summary>
        MinonorRentarenSObject getDanWeiBasicInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存单位基本信息
        /// </summary>
        MinonorRentarenSObject setDanWeiBasicInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取资质情况
        /// </summary>
        MinonorRentarenSObject getZiZhiInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取职业资格情况
        /// </summary>
        MinonorRentarenSObject getZhiYeZiGeInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取财务报表信息
        /// </summary>
        MinonorRentarenSObject getCaiWuReportInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取变更申请
        /// </summary>
        MinonorRentarenSObject getBianGengSQInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存变更申请
        /// </summary>
        MinonorRentarenSObject setBianGengSQInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取企业评价
        /// </summary>
        MinonorRentarenSObject getEvaluateInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存企业评价
        /// </summary>
        MinonorRentarenSObject setEvaluateInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取个人不良行为
        /// </summary>
        MinonorRentarenSObject getPeopleBlackInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存个人不良行为
        /// </summary>
        MinonorRentarenSObject setPeopleBlackInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取政府证书
        /// </summary>
        MinonorRentarenSObject getZhengShuInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存政府证书
        /// </summary>
        MinonorRentarenSObject setZhengShuInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取企业黑名单
        /// </summary>
        MinonorRentarenSObject getBlackList(EnterpriseRequest request);

        /// <summary>
        /// 保存企业黑名单
        /// </summary>
        MinonorRentarenSObject setBlackList(SetEnterpriseRequest request);

        /// <summary>
        /// 获取企业不良行为
        /// </summary>
        MinonorRentarenSObject getUnitBlackInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存企业不良行为
        /// </summary>
        MinonorRentarenSObject setUnitBlackInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取工程业绩
        /// </summary>
        MinonorRentarenSObject getYeJiInfo(EnterpriseRequest request);

        /// <summary>
        /// 保存工程业绩
        /// </summary>
        MinonorRentarenSObject setYeJiInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 获取招标人扩展信息
        /// </summary>
        MinonorRentarenSObject getZbrExtendInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取投标人扩展信息
        /// </summary>
        MinonorRentarenSObject getTbrExtendInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取招标代理扩展信息
        /// </summary>
        MinonorRentarenSObject getZbdlExtendInfo(EnterpriseRequest request);

        /// <summary>
        /// 获取单位新项目平均交易时间
        /// </summary>
        MinonorRentarenSObject getAverageJiaoyiTime(AverageJiaoyiRequest request);

        /// <summary>
        /// 保存招标人扩展信息
        /// </summary>
        MinonorRentarenSObject setZbrExtendInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 保存投标人扩展信息
        /// </summary>
        MinonorRentarenSObject setTbrExtendInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 保存代理机构扩展信息
        /// </summary>
        MinonorRentarenSObject setZbdlExtendInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 保存资质
        /// </summary>
        MinonorRentarenSObject setZiZhiInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 保存职业资格
        /// </summary>
        MinonorRentarenSObject setZhiYeZiGeInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 保存财务报表信息
        /// </summary>
        MinonorRentarenSObject setCaiWuReportInfo(SetEnterpriseRequest request);

        /// <summary>
        /// 溯源资格预审公告
        /// </summary>
        MinonorRentarenSObject getChainTenderAnnQuaInqueryAnn(ChainAnnRequest request);

        /// <summary>
        /// 溯源中标结果公告
        /// </summary>
        MinonorRentarenSObject getChainWinResultAnn(ChainAnnRequest request);

        /// <summary>
        /// 溯源政府采购资格预审公告
        /// </summary>
        MinonorRentarenSObject getChainPurchaseQualiInqueryAnn(ChainAnnRequest request);

        /// <summary>
        /// 溯源中标(成交)结果公告
        /// </summary>
        MinonorRentarenSObject getChainBidDealAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源建设工程变更公告
        /// </summary>
        MinonorRentarenSObject getChainJsgcAnnChange(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源政府采购变更公告
        /// </summary>
        MinonorRentarenSObject getChainZfcgAnnChange(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源中标候选人公示
        /// </summary>
        MinonorRentarenSObject getChainTenderCandidateAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源产权交易公告
        /// </summary>
        MinonorRentarenSObject getChainCqTradeAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源产权交易澄清公告
        /// </summary>
        MinonorRentarenSObject getChainCqClarifyAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源产权交易结果公告
        /// </summary>
        MinonorRentarenSObject getChainCqWinAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源国土公告
        /// </summary>
        MinonorRentarenSObject getChainGtAnn(ChainAnnRequest request);

        /// <summary>
        /// 溯源国土变更公告
        /// </summary>
        MinonorRentarenSObject getChainGtBgAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源国土结果公告
        /// </summary>
        MinonorRentarenSObject getChainGtWinAnn(
            ChainAnnRequest
                request);

        /// <summary>
        /// 溯源资格预审公告-详情
        /// </summary>
        MinonorRentarenSObject getChainTenderAnnQuaInqueryAnnDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源中标结果公告-详情
        /// </summary>
        MinonorRentarenSObject getChainWinResultAnnDetail(ChainAnnDetailRequest request);

        /// <summary>
        /// 溯源政府采购资格预审公告-详情
        /// </summary>
        MinonorRentarenSObject getChainPurchaseQualiInqueryAnnDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源中标(成交)结果公告-详情
        /// </summary>
        MinonorRentarenSObject getChainBidDealAnnDetail(ChainAnnDetailRequest request);

        /// <summary>
        /// 溯源建设工程变更公告-详情
        /// </summary>
        MinonorRentarenSObject getChainJsgcAnnChangeDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源政府采购变更公告-详情
        /// </summary>
        MinonorRentarenSObject getChainZfcgAnnChangeDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源中标候选人公示-详情
        /// </summary>
        MinonorRentarenSObject getChainTenderCandidateAnnDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源产权交易公告-详情
        /// </summary>
        MinonorRentarenSObject getChainCqTradeAnnDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源产权交易澄清公告-详情
        /// </summary>
        MinonorRentarenSObject getChainCqClarifyAnnDetail(
            ChainAnnDetailRequest
                request);

        /// <summary>
        /// 溯源产权交易结果公告-详情
        /// </summary>
        MinonorRentarenSObject getChainCqWinAnnDetail(ChainAnnDetailRequest request);

        /// <summary>
        /// 溯源国土公告-详情
        /// </summary>
        MinonorRentarenSObject getChainGtAnnDetail(ChainAnnDetailRequest request);

        /// <summary>
        /// 溯源国土变更公告-详情
        /// </summary>
        MinonorRentarenSObject getChainGtBgAnnDetail(ChainAnnDetailRequest request);

        /// <summary>
        /// 溯源国土结果公告-详情
        /// </summary>
        MinonorRentarenSObject getChainGtWinAnnDetail(ChainAnnDetailRequest request);
        #endregion
    }
}
