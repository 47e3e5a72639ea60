/*
 * Exposes a single client class whose methods each take a typed request, pass it to a service
 * object from the impl namespace and hand back whatever that service returns. Control runs
 * straight from caller to client to a service instance that is built for that one call and then
 * dropped, so no service object is kept or shared between calls. The client has no fields and
 * gives the services nothing of its own, since every service is built with no arguments. Any setup
 * done by the DCBaseApi base constructor stays with the client. Nothing in this class enforces an
 * order of calls, so any sequence the services need is left to the caller.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.impl;
using Alvorio.Minonor.Api.MinonorSaas.model;

namespace Alvorio.Minonor.Api.MinonorSaas;

/// <summary>
/// Thin facade over the service classes. Every public method builds a new service object, forwards
/// the request and returns that service's MinonorRentarenSObject unchanged. This class adds no validation,
/// retries or error mapping, so any exception a service throws reaches the caller as it is. Methods
/// are grouped by target: JYZJService for document checks, seals and conversion; JYZWService for
/// sendGuid; JYZXService for the chain, enterprise and announcement calls; JYIDPService for working
/// days and exchange rates; and JYYQService for the index and score calls.
/// </summary>
public class MinonorRentarenSClient : DCBaseApi
{
    /// <summary>
    /// Every member here carries NoInlining, which stops the JIT from folding these one-line bodies
    /// into their callers. Each wrapper therefore keeps its own stack frame and shows up by name in
    /// stack traces and in any code that inspects the calling method. The constructor only runs the
    /// parameterless DCBaseApi constructor. It takes no settings, and nothing it sets up is passed
    /// to the services that later methods create.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSClient() : base()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getPBBFChildXML(PBBFChildXmlRequest request) 

    {
        // A null request is forwarded without any check, so the result on null depends entirely on
        // JYZJService. A new service is built here and in every other method, so two threads using
        // one client never share a service instance through this class.
        return new JYZJService().getPBBFChildXML(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkSensitive(SensitiveRequest request) 

    {
        // If the service returns null, this method returns null too; no default object replaces
        // it. The same holds for every forwarding method below.
        return new JYZJService().checkSensitive(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getSensitiveList(SensitiveRequest request) 

    {
        // Uses the same SensitiveRequest type as checkSensitive. Only the method called decides
        // whether the service runs a check or returns a list.
        return new JYZJService().getSensitiveList(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getNegativeInfo(NegativeRequest request) 

    {
        return new JYZJService().getNegativeInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkNegative(NegativeRequest request) 

    {
        // checkNegative, getNegativeInfo and getNegativeList all take a NegativeRequest. The
        // choice between info, check and list is made only by which service method is called, not
        // by anything in the request.
        return new JYZJService().checkNegative(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getNegativeList(NegativeRequest request) 

    {
        return new JYZJService().getNegativeList(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject CheckModelTemp(ModelTempRequest request) 

    {
        return new JYZJService().CheckModelTemp(request);
    }
    
    /// <summary>
    /// Takes a SensitiveRequest, the type used by checkSensitive and getSensitiveList, rather than
    /// the ModelTempRequest that CheckModelTemp takes. A caller moving between the two
    /// model-template calls therefore has to build a different request type for each.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject GetModelTempList(SensitiveRequest request) 

    {
        return new JYZJService().GetModelTempList(request);
    }
    
    /// <summary>
    /// checkOcr and checkPDF each have their own request type, OcrCheckRequest and PDFCheckRequest.
    /// Neither call shares a request object with the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkOcr(OcrCheckRequest request) 

    {
        return new JYZJService().checkOcr(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkPDF(PDFCheckRequest request) 

    {
        return new JYZJService().checkPDF(request);
    }
    
    /// <summary>
    /// The name says Async, but the method returns an MinonorRentarenSObject rather than a Task. It does
    /// not return until the service call does, so it ties up the calling thread for that long.
    /// getAsyncPDFResult takes the same PDFCheckRequest type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkPDFAsync(PDFCheckRequest request) 

    {
        return new JYZJService().checkPDFAsync(request);
    }
    
    /// <summary>
    /// The caller's list reference is handed to the service as it is. This method neither copies
    /// nor inspects the list, so an empty list, a null list or null entries are passed through
    /// unchanged for JYZJService to handle. The list is typed as PDFCheckRequest, the same element
    /// type the single-file checkPDF and checkPDFAsync calls take.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkPDFBatchAsync(List<PDFCheckRequest> request) 

    {
        return new JYZJService().checkPDFBatchAsync(request);
    }
    
    /// <summary>
    /// Nothing in this method ties it to an earlier checkPDFAsync or checkPDFBatchAsync call. Any
    /// link between a submitted check and the result fetched here has to come from the contents of
    /// the request and from the service.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getAsyncPDFResult(PDFCheckRequest request) 

    {
        return new JYZJService().getAsyncPDFResult(request);
    }
    
    /// <summary>
    /// checkBatchSimilarity and getClusterNumber each take a request type of their own and are
    /// forwarded like the rest, with no extra work before or after the service call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject checkBatchSimilarity(SimilarityBatchRequest request) 

    {
        return new JYZJService().checkBatchSimilarity(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getClusterNumber(ClusterRequest request) 

    {
        return new JYZJService().getClusterNumber(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getPBBFXML(PBBFXmlRequest request) 

    {
        return new JYZJService().getPBBFXML(request);
    }
    
    /// <summary>
    /// tbFileCheck and getTBFileCheckList share TBFileCheckApplyRequest. The point-list and result
    /// calls further down each take a separate request type, so a caller cannot reuse one request
    /// object across all four TB file calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject tbFileCheck(TBFileCheckApplyRequest request) 

    {
        return new JYZJService().tbFileCheck(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getTBFileCheckList(TBFileCheckApplyRequest request) 

    {
        return new JYZJService().getTBFileCheckList(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getTBFileCheckPointList(TBFileCheckPointRequest request) 

    {
        return new JYZJService().getTBFileCheckPointList(request);
    }
    
    /// <summary>
    /// Last of the JYZJService calls in this first group. The seal and conversion calls near the
    /// end of the class also go to JYZJService, each through a new instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getTBFileCheckResult(TBFileCheckResultRequest request) 

    {
        return new JYZJService().getTBFileCheckResult(request);
    }

    /// <summary>
    /// sendGuid is the only call routed to JYZWService. It is forwarded the same way as every other
    /// method, on a fresh service instance built for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject sendGuid(GuidRequest request) 

    {
        return new JYZWService().sendGuid(request);
    }

    /// <summary>
    /// GetChainDanWei and the three chain calls after it all take a ChainRequest. Which record set
    /// comes back depends only on the method called. GetChainDanWei is written with a capital G
    /// while the others start in lower case, and callers must use each name exactly as declared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject GetChainDanWei(ChainRequest request) 

    {
        return new JYZXService().GetChainDanWei(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainJSGCZhongBiao(ChainRequest request) 

    {
        return new JYZXService().getChainJSGCZhongBiao(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainJSGCContract(ChainRequest request) 

    {
        return new JYZXService().getChainJSGCContract(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainZFCGZhongBiao(ChainRequest request) 

    {
        return new JYZXService().getChainZFCGZhongBiao(request);
    }
    
    /// <summary>
    /// addAttachInfo and delAttachInfo take separate request types, AddSpaceAttachRequest and
    /// DelSpaceAttachRequest. This client does no pairing or bookkeeping between an add and a later
    /// delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject addAttachInfo(AddSpaceAttachRequest request) 

    {
        return new JYZXService().addAttachInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject delAttachInfo(DelSpaceAttachRequest request) 

    {
        return new JYZXService().delAttachInfo(request);
    }
    
    /// <summary>
    /// getTracingSource is forwarded to JYZXService on its own TracingSourceRequest type, with no
    /// shared state with the attach calls around it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getTracingSource(TracingSourceRequest request) 

    {
        return new JYZXService().getTracingSource(request);
    }
    
    /// <summary>
    /// From here the JYZXService methods come in get and set pairs. Every get takes an
    /// EnterpriseRequest and every set takes a SetEnterpriseRequest, so the request type never says
    /// which data set is read or written. Only the method name selects it. For example,
    /// getZiZhiInfo and getYeJiInfo accept the very same request type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getDanWeiBasicInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getDanWeiBasicInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setDanWeiBasicInfo(SetEnterpriseRequest request) 

    {
        // Like every set method here, this passes the SetEnterpriseRequest through without
        // validation. Any rule about which fields must be filled in is enforced only by the
        // service, if at all.
        return new JYZXService().setDanWeiBasicInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getZiZhiInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getZiZhiInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setZiZhiInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setZiZhiInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getZhiYeZiGeInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getZhiYeZiGeInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setZhiYeZiGeInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setZhiYeZiGeInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getCaiWuReportInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getCaiWuReportInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setCaiWuReportInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setCaiWuReportInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getBianGengSQInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getBianGengSQInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setBianGengSQInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setBianGengSQInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getEvaluateInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getEvaluateInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setEvaluateInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setEvaluateInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getPeopleBlackInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getPeopleBlackInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setPeopleBlackInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setPeopleBlackInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getZhengShuInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getZhengShuInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setZhengShuInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setZhengShuInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getBlackList(EnterpriseRequest request) 

    {
        // getBlackList and setBlackList follow the same get and set pattern as the pairs above.
        // Any link with the people and unit blacklist calls around them would come from the
        // service, not from this client.
        return new JYZXService().getBlackList(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setBlackList(SetEnterpriseRequest request) 

    {
        return new JYZXService().setBlackList(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getUnitBlackInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getUnitBlackInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setUnitBlackInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setUnitBlackInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getYeJiInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getYeJiInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setYeJiInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setYeJiInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getZbrExtendInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getZbrExtendInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setZbrExtendInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setZbrExtendInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getZbdlExtendInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getZbdlExtendInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setZbdlExtendInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setZbdlExtendInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getTbrExtendInfo(EnterpriseRequest request) 

    {
        return new JYZXService().getTbrExtendInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject setTbrExtendInfo(SetEnterpriseRequest request) 

    {
        return new JYZXService().setTbrExtendInfo(request);
    }
    
    /// <summary>
    /// Announcement calls come in list and detail pairs. Every list call takes a ChainAnnRequest
    /// and every detail call takes a ChainAnnDetailRequest. This client does not carry any key from
    /// a list reply into a detail request, so the caller must build the detail request from the
    /// list reply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainTenderAnnQuaInqueryAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainTenderAnnQuaInqueryAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainWinResultAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainWinResultAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainWinResultAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainWinResultAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainPurchaseQualiInqueryAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainPurchaseQualiInqueryAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainPurchaseQualiInqueryAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainPurchaseQualiInqueryAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainBidDealAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainBidDealAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainBidDealAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainBidDealAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainJsgcAnnChange(ChainAnnRequest request) 

    {
        return new JYZXService().getChainJsgcAnnChange(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainJsgcAnnChangeDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainJsgcAnnChangeDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainTenderCandidateAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainTenderCandidateAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainTenderCandidateAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainTenderCandidateAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainZfcgAnnChange(ChainAnnRequest request) 

    {
        return new JYZXService().getChainZfcgAnnChange(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainZfcgAnnChangeDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainZfcgAnnChangeDetail(request);
    }
    
    /// <summary>
    /// The Cq, Gt, GtBg and GtWin announcement pairs below follow the same list and detail pattern,
    /// each forwarded to a new JYZXService.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqTradeAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainCqTradeAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqTradeAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainCqTradeAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqClarifyAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainCqClarifyAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqClarifyAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainCqClarifyAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqWinAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainCqWinAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainCqWinAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainCqWinAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainGtAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainGtAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtBgAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainGtBgAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtBgAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainGtBgAnnDetail(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtWinAnn(ChainAnnRequest request) 

    {
        return new JYZXService().getChainGtWinAnn(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getChainGtWinAnnDetail(ChainAnnDetailRequest request) 

    {
        return new JYZXService().getChainGtWinAnnDetail(request);
    }
    
    /// <summary>
    /// getAverageJiaoyiTime is the last call routed to JYZXService. It takes its own
    /// AverageJiaoyiRequest rather than a chain or enterprise request type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getAverageJiaoyiTime(AverageJiaoyiRequest request) 

    {
        return new JYZXService().getAverageJiaoyiTime(request);
    }

    /// <summary>
    /// The domain prefix resolves relative to this file's namespace, so WorkingdayRequest comes
    /// from a domain namespace that has no using directive above. The three working-day methods
    /// share this type, and only the method called selects the plain, per-year or
    /// per-year-and-month variant on JYIDPService.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getWorkingDay(domain.WorkingdayRequest request) 

    {
        return new JYIDPService().getWorkingDay(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getWorkingDay_Year(domain.WorkingdayRequest request) 

    {
        return new JYIDPService().getWorkingDay_Year(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getWorkingDay_YearAndMonth(domain.WorkingdayRequest request) 

    {
        return new JYIDPService().getWorkingDay_YearAndMonth(request);
    }
    
    /// <summary>
    /// getExchangeRate also goes to JYIDPService but takes ExchangeRateRequest from the imported
    /// model namespace, unlike the working-day calls above it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getExchangeRate(ExchangeRateRequest request) 

    {
        return new JYIDPService().getExchangeRate(request);
    }

    #region 舆情查询
    /// <summary>
    /// Each JYYQService method takes its own request type. The Add calls and the Get calls are
    /// independent wrappers, so nothing here makes GetIndex or GetYqScore wait for or depend on an
    /// earlier AddBiaoDuanInfo, AddKpbResult, AddDingBiaoDate or AddBiaoDuanIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject AddBiaoDuanInfo(BiaoDuanInfoRequest request) 

    {
        return new JYYQService().AddBiaoDuanInfo(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject AddKpbResult(KpbResultRequest request) 

    {
        return new JYYQService().AddKpbResult(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject AddDingBiaoDate(DingBiaoDateRequest request) 

    {
        return new JYYQService().AddDingBiaoDate(request);
    }
    
    /// <summary>
    /// GetIndex and GetYqScore return whatever JYYQService hands back, with no caching. Calling
    /// either twice sends two separate requests through two separate service instances.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject GetIndex(IndexRequest request) 

    {
        return new JYYQService().GetIndex(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject GetYqScore(YqScoreRequest request) 

    {
        return new JYYQService().GetYqScore(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject AddBiaoDuanIndex(BiaoDuanIndexRequest request) 

    {
        return new JYYQService().AddBiaoDuanIndex(request);
    }
    #endregion
    #region 印章验签
    /// <summary>
    /// SealRequest is written with the model prefix even though model is imported. The prefix fixes
    /// which SealRequest is meant, and it keeps this line compiling if another imported namespace
    /// ever declares a type with the same name. The call goes to JYZJService, the same service as
    /// the document checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getSealByPDF(model.SealRequest request) 

    {
        return new JYZJService().getSealByPDF(request);
    }
    #endregion
    #region PDF文件互转Word文件
    /// <summary>
    /// mutualConversionWithPDFAndWord and getConversionPDFOrWord share
    /// MutualConversionWithPDFAndWordRequest and go to separate JYZJService instances. Any tie
    /// between a conversion request and a later fetch of its output must come through the request
    /// contents.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject mutualConversionWithPDFAndWord(MutualConversionWithPDFAndWordRequest request) 

    {
        return new JYZJService().mutualConversionWithPDFAndWord(request);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MinonorRentarenSObject getConversionPDFOrWord(MutualConversionWithPDFAndWordRequest request) 

    {
        return new JYZJService().getConversionPDFOrWord(request);
    }
    #endregion
}
