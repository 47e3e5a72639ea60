/*
 * Exposes a flat set of public methods that each build a new service object of one of seven types
 * (JYZJService, JYZWService, JYZXService, JYIDPService, CommonService, JYYQService, LLMService),
 * pass the argument through untouched and return that service's MinonorRentarenSObject unchanged.
 * The class declares no fields, so nothing is shared between calls here and every call gets its
 * own service instance. Some methods share a request type, such as checkPDFAsync and
 * getAsyncPDFResult, or calFormualData and getFormualData, which lets one request object serve
 * both calls. No method checks its argument or catches exceptions, so a null request is handed on
 * as is and any exception from a service propagates to the caller.
 */
using System.Collections.Generic;

using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;

using Alvorio.Minonor.Api.MinonorSaas.impl;

namespace Alvorio.Minonor.Api.MinonorSaas
{
    /// <summary>
    /// Derives from DCBaseApi and declares no fields of its own, so an instance carries no state
    /// beyond what the base class holds.
    /// </summary>
    public class MinonorRentarenSClient : Api.MinonorSaas.Base.DCBaseApi
    {

        /// <summary>
        /// Calls the parameterless base constructor and does nothing else; service objects are
        /// created later, one per method call, not here.
        /// </summary>
        public MinonorRentarenSClient() : base() { }

        /// <summary>
        /// (提取公告相关)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject ExtractAnBiaoYaoQiu(ExtractAnBiaoYaoQiuRequest request)
        {
            // Builds a fresh JYZJService for this single call and returns its result as received;
            // the request is passed on without a null check.
            return new JYZJService().ExtractAnBiaoYaoQiu(request);
        }


        /// <summary>
        /// (工程项目施工概况表)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getPBBFChildXML(PBBFChildXmlRequest request)
        {
            // Takes PBBFChildXmlRequest, a different type from the PBBFXmlRequest of getPBBFXML
            // further down, even though both methods carry the same summary; both go to
            // JYZJService.
            return new JYZJService().getPBBFChildXML(request);
        }

        /// <summary>
        /// (敏感词的结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkSensitive(SensitiveRequest request)
        {
            // Shares SensitiveRequest with getSensitiveList and GetModelTempList, so one request
            // object fits all three calls.
            return new JYZJService().checkSensitive(request);
        }

        /// <summary>
        /// (敏感词明细的内容)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getSensitiveList(SensitiveRequest request)
        {
            // Same request type as checkSensitive; the two differ only in which JYZJService method
            // receives the request.
            return new JYZJService().getSensitiveList(request);
        }
        
        /// <summary>
        /// (否定词对象)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getNegativeInfo(NegativeRequest request)
        {
            // First of five methods that take NegativeRequest, so one request object can drive the
            // info, check and list calls alike.
            return new JYZJService().getNegativeInfo(request);
        }

        /// <summary>
        /// (一般否定词检查)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkNegative(NegativeRequest request)
        {
            // Forwards to JYZJService.checkNegative on a new instance; the returned object is
            // passed back without inspection.
            return new JYZJService().checkNegative(request);
        }

        /// <summary>
        /// (一般否定词明细)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getNegativeList(NegativeRequest request)
        {
            // Linked to checkNegative only through the shared NegativeRequest type; nothing in
            // this class requires checkNegative to run first.
            return new JYZJService().getNegativeList(request);
        }

        /// <summary>
        /// (英审会否定词检查)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkYSHJNegative(NegativeRequest request)
        {
            // The YSHJ variant reaches its own JYZJService method but takes the same
            // NegativeRequest as the general negative-word calls.
            return new JYZJService().checkYSHJNegative(request);
        }

        /// <summary>
        /// (英审会否定词明细)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getYSHJNegativeList(NegativeRequest request)
        {
            // List counterpart to checkYSHJNegative, again with NegativeRequest and a fresh
            // JYZJService.
            return new JYZJService().getYSHJNegativeList(request);
        }

        /// <summary>
        /// (模板文件--检测是否有问题)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject CheckModelTemp(ModelTempRequest request)
        {
            // Takes ModelTempRequest, while GetModelTempList below takes SensitiveRequest, so
            // these two calls need separate request objects.
            return new JYZJService().CheckModelTemp(request);
        }

        /// <summary>
        /// (模板文件问题数量)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject GetModelTempList(SensitiveRequest request)
        {
            // Accepts SensitiveRequest, the same type used by checkSensitive and getSensitiveList,
            // and forwards it to JYZJService.GetModelTempList.
            return new JYZJService().GetModelTempList(request);
        }
        
        /// <summary>
        /// (图片中文字的核实情况（图片OCR验证）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkOcr(OcrCheckRequest request)
        {
            // Passes an OcrCheckRequest to a new JYZJService and returns its result object as is.
            return new JYZJService().checkOcr(request);
        }

        /// <summary>
        /// (检测PDF中是否存在指定的内容)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkPDF(PDFCheckRequest request)
        {
            // Takes the same PDFCheckRequest as checkPDFAsync and getAsyncPDFResult but reaches
            // JYZJService.checkPDF.
            return new JYZJService().checkPDF(request);
        }

        /// <summary>
        /// (检测PDF中是否存在指定的内容-二版)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkPDFAsync(PDFCheckRequest request)
        {
            // Despite the name, this returns an MinonorRentarenSObject and not a Task, so the call blocks
            // until the service method returns. Collecting the later result is a separate call to
            // getAsyncPDFResult with a PDFCheckRequest.
            return new JYZJService().checkPDFAsync(request);
        }

        /// <summary>
        /// (检测PDF中是否存在指定的内容批量接口)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkPDFBatchAsync(List<PDFCheckRequest> request)
        {
            // The only method here whose argument is a list; the whole List<PDFCheckRequest> goes
            // to the service in one call, and an empty or null list is handed on unchanged.
            return new JYZJService().checkPDFBatchAsync(request);
        }

        /// <summary>
        /// (检测PDF中是否存在指定的内容-二版结果获取)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getAsyncPDFResult(PDFCheckRequest request)
        {
            // Takes the same PDFCheckRequest type as checkPDFAsync, so the request used to start
            // that check can be passed again here.
            return new JYZJService().getAsyncPDFResult(request);
        }

        /// <summary>
        /// (相似性对比)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject checkBatchSimilarity(SimilarityBatchRequest request)
        {
            // Hands a SimilarityBatchRequest to JYZJService; the batch is a single request object,
            // unlike checkPDFBatchAsync, which takes a list.
            return new JYZJService().checkBatchSimilarity(request);
        }

        /// <summary>
        /// (获取相似文件的簇类)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getClusterNumber(ClusterRequest request)
        {
            // Forwards a ClusterRequest to a new JYZJService and returns the result untouched.
            return new JYZJService().getClusterNumber(request);
        }

        /// <summary>
        /// (工程项目施工概况表)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getPBBFXML(PBBFXmlRequest request)
        {
            // Takes PBBFXmlRequest, distinct from the PBBFChildXmlRequest of getPBBFChildXML, so
            // the request type decides which of the two methods applies.
            return new JYZJService().getPBBFXML(request);
        }

        /// <summary>
        /// (投标文件核查-上传文件核查)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject tbFileCheck(TBFileCheckApplyRequest request)
        {
            // tbFileCheck and getTBFileCheckList share TBFileCheckApplyRequest, while the
            // point-list and result calls each take their own request type.
            return new JYZJService().tbFileCheck(request);
        }

        /// <summary>
        /// (投标文件核查-获取核查申请列表)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getTBFileCheckList(TBFileCheckApplyRequest request)
        {
            // Same request type as tbFileCheck, forwarded to a different JYZJService method.
            return new JYZJService().getTBFileCheckList(request);
        }

        /// <summary>
        /// (投标文件核查-核查结果整体概况)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getTBFileCheckPointList(TBFileCheckPointRequest request)
        {
            // Uses TBFileCheckPointRequest, so it cannot be called with the apply request used by
            // tbFileCheck.
            return new JYZJService().getTBFileCheckPointList(request);
        }

        /// <summary>
        /// (投标文件核查-核查结果明细)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getTBFileCheckResult(TBFileCheckResultRequest request)
        {
            // Takes TBFileCheckResultRequest and returns the JYZJService result without changes.
            return new JYZJService().getTBFileCheckResult(request);
        }

        /// <summary>
        /// (申请并获取法人认证信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject compareFace(CompareFaceRequest request)
        {
            // Passes a CompareFaceRequest straight to JYZJService; any exception raised there
            // propagates out of this method.
            return new JYZJService().compareFace(request);
        }

        /// <summary>
        /// (公式评分法-获取初始信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getPFDInfo(TPAssistBidPFDRequest request)
        {
            // Takes TPAssistBidPFDRequest, a different type from the TPAssistBidCalRequest used by
            // calFormualData and getFormualData.
            return new JYZJService().getPFDInfo(request);
        }

        /// <summary>
        /// (公式评分法-开始计算)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject calFormualData(TPAssistBidCalRequest request)
        {
            // Shares TPAssistBidCalRequest with getFormualData, so one request object can be sent
            // to both calls.
            return new JYZJService().calFormualData(request);
        }

        /// <summary>
        /// (公式评分法-异步获取计算结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getFormualData(TPAssistBidCalRequest request)
        {
            // Same request type as calFormualData; this class keeps nothing between the two calls,
            // so any link between them is carried by the request or the service.
            return new JYZJService().getFormualData(request);
        }

        /// <summary>
        /// (光速核查-上传文件核查)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject fidCheckFile(FidCheckFileRequest request)
        {
            // Forwards a FidCheckFileRequest to a new JYZJService and returns what it produces.
            return new JYZJService().fidCheckFile(request);
        }

        /// <summary>
        /// (转码)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject sendGuid(GuidRequest request)
        {
            // The only method routed to JYZWService; that service is built per call, like the
            // others.
            return new JYZWService().sendGuid(request);
        }

        /// <summary>
        /// (公共资源-今颐智信)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject GetChainDanWei(ChainRequest request)
        {
            // From here to getAverageJiaoyiTime the calls go to JYZXService; this and the next
            // three take ChainRequest.
            return new JYZXService().GetChainDanWei(request);
        }

        /// <summary>
        /// (工程建设中标信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainJSGCZhongBiao(ChainRequest request)
        {
            // Same ChainRequest type as GetChainDanWei, sent to a different JYZXService method.
            return new JYZXService().getChainJSGCZhongBiao(request);
        }

        /// <summary>
        /// (工程建设合同信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainJSGCContract(ChainRequest request)
        {
            // Uses ChainRequest again, so one request object can feed this and the other three
            // ChainRequest calls.
            return new JYZXService().getChainJSGCContract(request);
        }

        /// <summary>
        /// (政府采购中标)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainZFCGZhongBiao(ChainRequest request)
        {
            // Last of the ChainRequest calls; a new JYZXService is created for it, as for every
            // other call.
            return new JYZXService().getChainZFCGZhongBiao(request);
        }

        /// <summary>
        /// (添加空间附件信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject addAttachInfo(AddSpaceAttachRequest request)
        {
            // Adding and deleting attachments use separate request types, AddSpaceAttachRequest
            // here and DelSpaceAttachRequest in delAttachInfo.
            return new JYZXService().addAttachInfo(request);
        }

        /// <summary>
        /// (删除空间附件信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject delAttachInfo(DelSpaceAttachRequest request)
        {
            // Takes DelSpaceAttachRequest and forwards it with no check in this class that the
            // attachment exists.
            return new JYZXService().delAttachInfo(request);
        }

        /// <summary>
        /// (溯源公共资源)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getTracingSource(TracingSourceRequest request)
        {
            // Forwards a TracingSourceRequest to JYZXService and returns the result as is.
            return new JYZXService().getTracingSource(request);
        }

        /// <summary>
        /// (单位基本信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getDanWeiBasicInfo(EnterpriseRequest request)
        {
            // Opens the get/set pairs: each get in this run takes EnterpriseRequest and each
            // matching set takes SetEnterpriseRequest, and each goes to the JYZXService method of
            // the same name.
            return new JYZXService().getDanWeiBasicInfo(request);
        }

        /// <summary>
        /// ((保存)单位基本信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setDanWeiBasicInfo(SetEnterpriseRequest request)
        {
            // Write side of getDanWeiBasicInfo; the result object from JYZXService is returned
            // without checking it.
            return new JYZXService().setDanWeiBasicInfo(request);
        }

        /// <summary>
        /// (单位法人营业执照-资质信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZiZhiInfo(EnterpriseRequest request)
        {
            // Read call with EnterpriseRequest, matched by setZiZhiInfo below.
            return new JYZXService().getZiZhiInfo(request);
        }

        /// <summary>
        /// (保存单位法人营业执照-资质信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setZiZhiInfo(SetEnterpriseRequest request)
        {
            // Write call paired with getZiZhiInfo, using SetEnterpriseRequest.
            return new JYZXService().setZiZhiInfo(request);
        }

        /// <summary>
        /// (单位执业资格信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZhiYeZiGeInfo(EnterpriseRequest request)
        {
            // Reads through JYZXService.getZhiYeZiGeInfo with an EnterpriseRequest.
            return new JYZXService().getZhiYeZiGeInfo(request);
        }

        /// <summary>
        /// (保存单位执业资格信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setZhiYeZiGeInfo(SetEnterpriseRequest request)
        {
            // Saves through JYZXService.setZhiYeZiGeInfo; nothing here reads back the saved data.
            return new JYZXService().setZhiYeZiGeInfo(request);
        }

        /// <summary>
        /// (单位财务信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getCaiWuReportInfo(EnterpriseRequest request)
        {
            // Read side of the CaiWuReport pair, forwarded with a fresh JYZXService.
            return new JYZXService().getCaiWuReportInfo(request);
        }

        /// <summary>
        /// (保存单位财务信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setCaiWuReportInfo(SetEnterpriseRequest request)
        {
            // Write side of getCaiWuReportInfo, taking SetEnterpriseRequest.
            return new JYZXService().setCaiWuReportInfo(request);
        }

        /// <summary>
        /// (单位变更备案信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getBianGengSQInfo(EnterpriseRequest request)
        {
            // Read call for the BianGengSQ data, with EnterpriseRequest.
            return new JYZXService().getBianGengSQInfo(request);
        }

        /// <summary>
        /// (保存单位变更备案信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setBianGengSQInfo(SetEnterpriseRequest request)
        {
            // Write call paired with getBianGengSQInfo.
            return new JYZXService().setBianGengSQInfo(request);
        }

        /// <summary>
        /// (单位绩效评价信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getEvaluateInfo(EnterpriseRequest request)
        {
            // Read side forwarded to JYZXService.getEvaluateInfo.
            return new JYZXService().getEvaluateInfo(request);
        }

        /// <summary>
        /// (保存单位绩效评价信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setEvaluateInfo(SetEnterpriseRequest request)
        {
            // Write side forwarded to JYZXService.setEvaluateInfo.
            return new JYZXService().setEvaluateInfo(request);
        }

        /// <summary>
        /// (单位认证黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getPeopleBlackInfo(EnterpriseRequest request)
        {
            // getPeopleBlackInfo, getBlackList and getUnitBlackInfo are three separate reads with
            // the same EnterpriseRequest type, each with its own set method.
            return new JYZXService().getPeopleBlackInfo(request);
        }

        /// <summary>
        /// (保存单位认证黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setPeopleBlackInfo(SetEnterpriseRequest request)
        {
            // Write counterpart of getPeopleBlackInfo.
            return new JYZXService().setPeopleBlackInfo(request);
        }

        /// <summary>
        /// (单位证书信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZhengShuInfo(EnterpriseRequest request)
        {
            // Read call to JYZXService.getZhengShuInfo.
            return new JYZXService().getZhengShuInfo(request);
        }

        /// <summary>
        /// (保存单位证书信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setZhengShuInfo(SetEnterpriseRequest request)
        {
            // Write call to JYZXService.setZhengShuInfo.
            return new JYZXService().setZhengShuInfo(request);
        }

        /// <summary>
        /// (单位拉黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getBlackList(EnterpriseRequest request)
        {
            // Second of the three black-list reads; it differs from the other two only in the
            // service method it reaches.
            return new JYZXService().getBlackList(request);
        }

        /// <summary>
        /// (保存单位拉黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setBlackList(SetEnterpriseRequest request)
        {
            // Write counterpart of getBlackList.
            return new JYZXService().setBlackList(request);
        }

        /// <summary>
        /// (单位投标黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getUnitBlackInfo(EnterpriseRequest request)
        {
            // Third black-list read, forwarded with EnterpriseRequest.
            return new JYZXService().getUnitBlackInfo(request);
        }

        /// <summary>
        /// (保存单位投标黑名单信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setUnitBlackInfo(SetEnterpriseRequest request)
        {
            // Write counterpart of getUnitBlackInfo.
            return new JYZXService().setUnitBlackInfo(request);
        }

        /// <summary>
        /// (单位业绩信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getYeJiInfo(EnterpriseRequest request)
        {
            // Read side of the YeJi pair.
            return new JYZXService().getYeJiInfo(request);
        }

        /// <summary>
        /// (保存单位业绩信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setYeJiInfo(SetEnterpriseRequest request)
        {
            // Write side of the YeJi pair.
            return new JYZXService().setYeJiInfo(request);
        }

        /// <summary>
        /// (中标人信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZbrExtendInfo(EnterpriseRequest request)
        {
            // First of three Extend pairs (Zbr, Zbdl, Tbr) that follow the same split of get and
            // set request types.
            return new JYZXService().getZbrExtendInfo(request);
        }

        /// <summary>
        /// (保存中标人信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setZbrExtendInfo(SetEnterpriseRequest request)
        {
            // Write call for the Zbr extend data.
            return new JYZXService().setZbrExtendInfo(request);
        }

        /// <summary>
        /// (招标代理信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZbdlExtendInfo(EnterpriseRequest request)
        {
            // Read call for the Zbdl extend data.
            return new JYZXService().getZbdlExtendInfo(request);
        }

        /// <summary>
        /// (保存招标代理信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setZbdlExtendInfo(SetEnterpriseRequest request)
        {
            // Write call for the Zbdl extend data.
            return new JYZXService().setZbdlExtendInfo(request);
        }

        /// <summary>
        /// (投标人信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getTbrExtendInfo(EnterpriseRequest request)
        {
            // Read call for the Tbr extend data.
            return new JYZXService().getTbrExtendInfo(request);
        }

        /// <summary>
        /// (保存投标人信息-附加)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject setTbrExtendInfo(SetEnterpriseRequest request)
        {
            // Write call for the Tbr extend data, the last get/set pair on JYZXService.
            return new JYZXService().setTbrExtendInfo(request);
        }

        /// <summary>
        /// (工程建设招标公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnn(ChainAnnRequest request)
        {
            // Starts the announcement calls: each list method takes ChainAnnRequest and each
            // matching Detail method takes ChainAnnDetailRequest, so going from a list to a detail
            // needs a second request object.
            return new JYZXService().getChainTenderAnnQuaInqueryAnn(request);
        }

        /// <summary>
        /// (工程建设招标公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainTenderAnnQuaInqueryAnn.
            return new JYZXService().getChainTenderAnnQuaInqueryAnnDetail(request);
        }

        /// <summary>
        /// (工程建设项目中标结果公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainWinResultAnn(ChainAnnRequest request)
        {
            // List call for win-result announcements, with ChainAnnRequest.
            return new JYZXService().getChainWinResultAnn(request);
        }

        /// <summary>
        /// (工程建设项目中标结果公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainWinResultAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainWinResultAnn.
            return new JYZXService().getChainWinResultAnnDetail(request);
        }

        /// <summary>
        /// (政府采购公告公示-采购公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainPurchaseQualiInqueryAnn(ChainAnnRequest request)
        {
            // List call for the purchase announcements, with ChainAnnRequest.
            return new JYZXService().getChainPurchaseQualiInqueryAnn(request);
        }

        /// <summary>
        /// (政府采购公告公示-采购公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainPurchaseQualiInqueryAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainPurchaseQualiInqueryAnn.
            return new JYZXService().getChainPurchaseQualiInqueryAnnDetail(request);
        }

        /// <summary>
        /// (政府采购公告公示-中标结果公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainBidDealAnn(ChainAnnRequest request)
        {
            // List call for bid-deal announcements.
            return new JYZXService().getChainBidDealAnn(request);
        }

        /// <summary>
        /// (政府采购公告公示-中标结果公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainBidDealAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainBidDealAnn.
            return new JYZXService().getChainBidDealAnnDetail(request);
        }

        /// <summary>
        /// (工程建设交易变更公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainJsgcAnnChange(ChainAnnRequest request)
        {
            // List call for Jsgc change announcements.
            return new JYZXService().getChainJsgcAnnChange(request);
        }

        /// <summary>
        /// (工程建设交易变更公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainJsgcAnnChangeDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainJsgcAnnChange.
            return new JYZXService().getChainJsgcAnnChangeDetail(request);
        }

        /// <summary>
        /// (工程建设中标候选人公示)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainTenderCandidateAnn(ChainAnnRequest request)
        {
            // List call for tender-candidate announcements.
            return new JYZXService().getChainTenderCandidateAnn(request);
        }

        /// <summary>
        /// (工程建设中标候选人公示详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainTenderCandidateAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainTenderCandidateAnn.
            return new JYZXService().getChainTenderCandidateAnnDetail(request);
        }

        /// <summary>
        /// (政府采购交易公告变更)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainZfcgAnnChange(ChainAnnRequest request)
        {
            // List call for Zfcg change announcements.
            return new JYZXService().getChainZfcgAnnChange(request);
        }

        /// <summary>
        /// (政府采购交易公告变更详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainZfcgAnnChangeDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainZfcgAnnChange.
            return new JYZXService().getChainZfcgAnnChangeDetail(request);
        }

        /// <summary>
        /// (市局产权交易公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqTradeAnn(ChainAnnRequest request)
        {
            // First of three Cq list calls (trade, clarify, win), each with its own detail method.
            return new JYZXService().getChainCqTradeAnn(request);
        }

        /// <summary>
        /// (市局产权交易公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqTradeAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainCqTradeAnn.
            return new JYZXService().getChainCqTradeAnnDetail(request);
        }

        /// <summary>
        /// (市局产权交易澄清变更公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqClarifyAnn(ChainAnnRequest request)
        {
            // Cq clarify list call, with ChainAnnRequest.
            return new JYZXService().getChainCqClarifyAnn(request);
        }

        /// <summary>
        /// (市局产权交易澄清变更公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqClarifyAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainCqClarifyAnn.
            return new JYZXService().getChainCqClarifyAnnDetail(request);
        }

        /// <summary>
        /// (市局产权交易结果公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqWinAnn(ChainAnnRequest request)
        {
            // Cq win list call, with ChainAnnRequest.
            return new JYZXService().getChainCqWinAnn(request);
        }

        /// <summary>
        /// (市局产权交易结果公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainCqWinAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainCqWinAnn.
            return new JYZXService().getChainCqWinAnnDetail(request);
        }

        /// <summary>
        /// (国推产权交易公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtAnn(ChainAnnRequest request)
        {
            // First of three Gt list calls (Ann, BgAnn, WinAnn), mirroring the Cq group.
            return new JYZXService().getChainGtAnn(request);
        }

        /// <summary>
        /// (国推产权交易公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainGtAnn.
            return new JYZXService().getChainGtAnnDetail(request);
        }

        /// <summary>
        /// (国推产权交易公告变更公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtBgAnn(ChainAnnRequest request)
        {
            // Gt change list call, with ChainAnnRequest.
            return new JYZXService().getChainGtBgAnn(request);
        }

        /// <summary>
        /// (国推产权交易变更公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtBgAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainGtBgAnn.
            return new JYZXService().getChainGtBgAnnDetail(request);
        }

        /// <summary>
        /// (国推产权交易结果公告)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtWinAnn(ChainAnnRequest request)
        {
            // Gt win list call, with ChainAnnRequest.
            return new JYZXService().getChainGtWinAnn(request);
        }

        /// <summary>
        /// (国推产权交易结果公告详情)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getChainGtWinAnnDetail(ChainAnnDetailRequest request)
        {
            // Detail counterpart of getChainGtWinAnn, the last announcement call.
            return new JYZXService().getChainGtWinAnnDetail(request);
        }

        /// <summary>
        /// (平均交易效率统计)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getAverageJiaoyiTime(AverageJiaoyiRequest request)
        {
            // Takes AverageJiaoyiRequest and is the last call routed to JYZXService.
            return new JYZXService().getAverageJiaoyiTime(request);
        }

        /// <summary>
        /// (交易效率查询工作日(全部类型))
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay(WorkingdayRequest request)
        {
            // From here to getEnterpriseinfo the calls go to JYIDPService; the three working-day
            // methods all take WorkingdayRequest and differ only in the service method reached.
            return new JYIDPService().getWorkingDay(request);
        }

        /// <summary>
        /// (交易效率查询工作日(整年整月类型平))
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay_Year(WorkingdayRequest request)
        {
            // Same WorkingdayRequest as getWorkingDay, forwarded to getWorkingDay_Year.
            return new JYIDPService().getWorkingDay_Year(request);
        }

        /// <summary>
        /// (交易效率查询工作日(整年月日类型))
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay_YearAndMonth(WorkingdayRequest request)
        {
            // Same WorkingdayRequest again, forwarded to getWorkingDay_YearAndMonth.
            return new JYIDPService().getWorkingDay_YearAndMonth(request);
        }

        /// <summary>
        /// (实时汇率)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getExchangeRate(ExchangeRateRequest request)
        {
            // Forwards an ExchangeRateRequest to a fresh JYIDPService.
            return new JYIDPService().getExchangeRate(request);
        }

        /// <summary>
        /// (获取手机号归属地)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getPhoneArea(IDPPhoneAreaRequest request)
        {
            // Passes an IDPPhoneAreaRequest through unchanged.
            return new JYIDPService().getPhoneArea(request);
        }

        /// <summary>
        /// (查询银行行号)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getBankHanghao(IDPBidinfoAwardinfoRequest request)
        {
            // Takes IDPBidinfoAwardinfoRequest and forwards it to JYIDPService.getBankHanghao.
            return new JYIDPService().getBankHanghao(request);
        }

        /// <summary>
        /// (获取统计分析结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getStatisticalRes(IDPStatisticsRequest request)
        {
            // Forwards an IDPStatisticsRequest and returns the service result as is.
            return new JYIDPService().getStatisticalRes(request);
        }

        /// <summary>
        /// (工商_实性化认证_通过企业名称获取企业信息)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getEnterpriseinfo(IDPQxbBasicinfoRequest request)
        {
            // Forwards an IDPQxbBasicinfoRequest; this is the last JYIDPService call.
            return new JYIDPService().getEnterpriseinfo(request);
        }

        /// <summary>
        /// (查看IP)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getIPAddress()
        {
            // The only public method without a parameter, and the only call routed to
            // CommonService.
            return new CommonService().getIPAddress();
        }

        /// <summary>
        /// (添加标段详细信息-全过程测试)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject AddBiaoDuanInfo(BiaoDuanInfoRequest request)
        {
            // From here to GetYqScore each call goes to JYYQService with its own request type.
            return new JYYQService().AddBiaoDuanInfo(request);
        }

        /// <summary>
        /// (添加勘标办录入信息-全过程测试)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject AddKpbResult(KpbResultRequest request)
        {
            // Forwards a KpbResultRequest to a fresh JYYQService.
            return new JYYQService().AddKpbResult(request);
        }

        /// <summary>
        /// (添加定标日期信息-全过程测试)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject AddDingBiaoDate(DingBiaoDateRequest request)
        {
            // Forwards a DingBiaoDateRequest to a fresh JYYQService.
            return new JYYQService().AddDingBiaoDate(request);
        }

        /// <summary>
        /// (添加标段指标数据-全过程测试)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject AddBiaoDuanIndex(BiaoDuanIndexRequest request)
        {
            // Forwards a BiaoDuanIndexRequest to a fresh JYYQService.
            return new JYYQService().AddBiaoDuanIndex(request);
        }

        /// <summary>
        /// (获取全过程分数)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject GetIndex(IndexRequest request)
        {
            // Takes IndexRequest, a different type from the YqScoreRequest of GetYqScore.
            return new JYYQService().GetIndex(request);
        }

        /// <summary>
        /// (获取全过程分数结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject GetYqScore(YqScoreRequest request)
        {
            // Takes YqScoreRequest and is the last JYYQService call.
            return new JYYQService().GetYqScore(request);
        }

        /// <summary>
        /// (PDF签章识别接口)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getSealByPDF(SealRequest request)
        {
            // Routes back to JYZJService with a SealRequest, creating a new instance as elsewhere.
            return new JYZJService().getSealByPDF(request);
        }
        
        /// <summary>
        /// (word和pdf相互转换)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject mutualConversionWithPDFAndWord(MutualConversionWithPDFAndWordRequest request)
        {
            // Shares MutualConversionWithPDFAndWordRequest with getConversionPDFOrWord, so one
            // request object fits both the conversion call and the retrieval call.
            return new JYZJService().mutualConversionWithPDFAndWord(request);
        }

        /// <summary>
        /// (通过ftpId获取PDF或者doc文件)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getConversionPDFOrWord(MutualConversionWithPDFAndWordRequest request)
        {
            // Same request type as mutualConversionWithPDFAndWord, forwarded to a different
            // JYZJService method.
            return new JYZJService().getConversionPDFOrWord(request);
        }

        /// <summary>
        /// (获取招标关键信息文件)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject getZbKeyInfoFile(BZExcelRequest request)
        {
            // Takes BZExcelRequest and forwards it to JYZJService.
            return new JYZJService().getZbKeyInfoFile(request);
        }

        /// <summary>
        /// (大模型招标文件自动生成)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject ztbFileUpload(ZtbFileUploadRequest request)
        {
            // The first call routed to LLMService; every remaining method in the class uses that
            // service.
            return new LLMService().ztbFileUpload(request);
        }


        /// <summary>
        /// (开标流程提取（同步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractKaiBiaoProcess(ExtractKaiBiaoProcessRequest request)
        {
            // Sync, apply and result triples follow, and each of the three takes its own request
            // type, so an apply request cannot be reused for the result call.
            return new LLMService().extractKaiBiaoProcess(request);
        }
        
        /// <summary>
        /// (开标流程提取（异步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractKaiBiaoProcessApply(ExtractKaiBiaoProcessApplyRequest request)
        {
            // Apply step of the KaiBiao extraction triple, with ExtractKaiBiaoProcessApplyRequest.
            return new LLMService().extractKaiBiaoProcessApply(request);
        }

        /// <summary>
        /// (开标流程提取（异步）获取结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractKaiBiaoProcessResult(ExtractKaiBiaoProcessResultRequest request)
        {
            // Result step of the KaiBiao extraction triple, with
            // ExtractKaiBiaoProcessResultRequest.
            return new LLMService().extractKaiBiaoProcessResult(request);
        }

        /// <summary>
        /// (评标流程提取（同步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractPingBiaoProcess(ExtractPingBiaoProcessRequest request)
        {
            // Sync member of the PingBiao extraction triple.
            return new LLMService().extractPingBiaoProcess(request);
        }

        /// <summary>
        /// (评标流程提取（异步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractPingBiaoProcessApply(ExtractPingBiaoProcessApplyRequest request)
        {
            // Apply step of the PingBiao extraction triple.
            return new LLMService().extractPingBiaoProcessApply(request);
        }

        /// <summary>
        /// (评标流程提取（异步）获取结果)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractPingBiaoProcessResult(ExtractPingBiaoProcessResultRequest request)
        {
            // Result step of the PingBiao extraction triple.
            return new LLMService().extractPingBiaoProcessResult(request);
        }

        /// <summary>
        /// (招标文件关键内容提取（同步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractZBFileInfo(ExtractZBFileInfoRequest request)
        {
            // Sync member of the ZBFileInfo extraction triple.
            return new LLMService().extractZBFileInfo(request);
        }

        /// <summary>
        /// (招标文件关键内容提取（异步）)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractZBFileInfoApply(ExtractZBFileInfoApplyRequest request)
        {
            // Apply step of the ZBFileInfo extraction triple.
            return new LLMService().extractZBFileInfoApply(request);
        }

        /// <summary>
        /// (招标文件关键内容提取（异步）获取模块)
        /// </summary>
        /// <returns></returns>
        public MinonorRentarenSObject extractZBFileInfoResult(ExtractZBFileInfoResultRequest request)
        {
            // Result step of the ZBFileInfo extraction triple.
            return new LLMService().extractZBFileInfoResult(request);
        }


        /// <summary>
        /// (开标流程格式化（异步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatKaiBiaoProcessApply(FormatKaiBiaoProcessApplyRequest request)
        {
            // In the format group the apply and result methods come before the sync one, but the
            // request types still follow the same per-step split.
            return new LLMService().formatKaiBiaoProcessApply(request);
        }

        /// <summary>
        /// (开标流程格式化（异步）获取结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatKaiBiaoProcessResult(FormatKaiBiaoProcessResultRequest request)
        {
            // Result step of the KaiBiao format triple.
            return new LLMService().formatKaiBiaoProcessResult(request);
        }

        /// <summary>
        /// (开标流程格式化（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatKaiBiaoProcess(FormatKaiBiaoProcessRequest request)
        {
            // Sync member of the KaiBiao format triple.
            return new LLMService().formatKaiBiaoProcess(request);
        }

        /// <summary>
        /// (评标流程格式化（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatPingBiaoProcess(FormatPingBiaoProcessRequest request)
        {
            // Sync member of the PingBiao format triple.
            return new LLMService().formatPingBiaoProcess(request);
        }

        /// <summary>
        /// (评标流程格式化（异步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatPingBiaoProcessApply(FormatPingBiaoProcessApplyRequest request)
        {
            // Apply step of the PingBiao format triple.
            return new LLMService().formatPingBiaoProcessApply(request);
        }

        /// <summary>
        /// (评标流程格式化（异步）获取结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject formatPingBiaoProcessResult(FormatPingBiaoProcessResultRequest request)
        {
            // Result step of the PingBiao format triple.
            return new LLMService().formatPingBiaoProcessResult(request);
        }

        /// <summary>
        /// (评审办法提取（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject extractPingShenItem(ExtractPingShenItemRequest request)
        {
            // Sync member of the PingShenItem extraction triple.
            return new LLMService().extractPingShenItem(request);
        }

        /// <summary>
        /// (评审办法提取（异步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject extractPingShenItemApply(ExtractPingShenItemApplyRequest request)
        {
            // Apply step of the PingShenItem extraction triple.
            return new LLMService().extractPingShenItemApply(request);
        }

        /// <summary>
        /// (评审办法提取（异步）获取结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject extractPingShenItemResult(ExtractPingShenItemResultRequest request)
        {
            // Result step of the PingShenItem extraction triple.
            return new LLMService().extractPingShenItemResult(request);
        }

        /// <summary>
        /// (评审办法关键条款公式提取（返回分数制定法）（异步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchPingShenItemApply(MatchPingShenItemApplyRequest request)
        {
            // Apply step of the matchPingShenItem triple, which is separate from the
            // extractPingShenItem methods above.
            return new LLMService().matchPingShenItemApply(request);
        }

        /// <summary>
        /// (评审办法关键条款公式提取（返回分数制定法）（异步）结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchPingShenItemResult(MatchPingShenItemResultRequest request)
        {
            // Result step of the matchPingShenItem triple.
            return new LLMService().matchPingShenItemResult(request);
        }

        /// <summary>
        /// (评审办法关键条款公式提取（返回分数制定法）（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchPingShenItem(MatchPingShenItemRequest request)
        {
            // Sync member of the matchPingShenItem triple.
            return new LLMService().matchPingShenItem(request);
        }

        /// <summary>
        /// (价格得分推导公式提取（异步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchGongShiApply(MatchGongShiApplyRequest request)
        {
            // Apply step of the GongShi triple, with MatchGongShiApplyRequest.
            return new LLMService().matchGongShiApply(request);
        }

        /// <summary>
        /// (价格得分推导公式提取（异步）结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchGongShiResult(MatchGongShiResultRequest request)
        {
            // Result step of the GongShi triple.
            return new LLMService().matchGongShiResult(request);
        }

        /// <summary>
        /// (价格得分推导公式提取（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject matchGongShi(MatchGongShiRequest request)
        {
            // Sync member of the GongShi triple.
            return new LLMService().matchGongShi(request);
        }

        /// <summary>
        /// (投标文件-投标内容提取（异步）申请)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject ExtractTBPartsApply(ExtractTBPartsApplyRequest request)
        {
            // The public name starts with a capital E while the LLMService method is
            // extractTBPartsApply; the mapping is written out here, so renaming either side means
            // editing this line.
            return new LLMService().extractTBPartsApply(request);
        }

        /// <summary>
        /// (投标文件-投标内容提取（异步）结果)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject ExtractTBPartsResult(ExtractTBPartsResultRequest request)
        {
            // Result step of the TBParts triple; the capitalised public name maps to
            // extractTBPartsResult.
            return new LLMService().extractTBPartsResult(request);
        }

        /// <summary>
        /// (投标文件-投标内容提取（同步）)
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>操作结果</returns>
        public MinonorRentarenSObject ExtractTBParts(ExtractTBPartsRequest request)
        {
            // Sync member of the TBParts triple, mapped to extractTBParts; like every method here
            // it returns the service object unchanged.
            return new LLMService().extractTBParts(request);
        }
    }
}
