/*
 * Wraps a set of remote document-check services (sensitive-word, negative-credit and template
 * checks, certificate OCR and PDF checks, similarity lookup, purchase counts, bad-behaviour XML,
 * sealing, PDF/Word conversion and blank-page checks on bid files) behind one class built on
 * DCBaseApi. Nearly every public method follows one path: reject a null request, copy the required
 * fields into a dictionary, run checkParam on it, add optional fields, send the dictionary with
 * post or, when a local file goes along, postEncrypted, then let getFrameHeader fill the header
 * and return the parsed reply. Only when the header code equals the OK status is the reply's
 * "custom" field parsed into the typed objects set on the returned MinonorRentarenSObject. Several
 * calls come in pairs: an apply call that returns only a header, then a query by guid or datakey
 * that fetches the result. The cached spiderAppGuid is the only state shared between calls on one
 * instance.
 */
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.iface;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    public partial class JYZJService : DCBaseApi, IJYZJService
    {
        /// <summary>
        /// Sent as appguid by GetModelTempList, checkBatchSimilarity, getPBBFXML and
        /// getPBBFChildXML; in all four it goes through checkParam like a required field. Each of
        /// them loads it through getSpiderAppGuid.
        /// </summary>
        private string spiderAppGuid;

        /// <summary>
        /// spiderAppGuid, loaded when blank from the configured client's platform code, the value
        /// the service returns as appguid.
        /// </summary>
        private string getSpiderAppGuid() {
            // The blank test means an empty platform code is fetched again on each call, while any
            // non-blank value is cached for the life of the instance.
            if (StringUtil.isBlank(spiderAppGuid)) {
                spiderAppGuid = getMinonorClient().getPlatformcode();
            }
            return spiderAppGuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JYZJService()
        {
            // Both service names come from the JYZJ entries of their lookup maps and are set on
            // the inherited fields before any request method runs.
            saasServiceName = ServiceName.ServiceNameMap[ServiceName.ServiceNameEnum.JYZJ].ToString();
            saasSubServiceName = SubServiceName.SubServiceNameMap[SubServiceName.SubServiceNameEnum.JYZJ].ToString();
        }

        /// <summary>
        /// 行政检查文本敏感信息校验（文字或者文档）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkSensitive(SensitiveRequest request) {
            // The result object is created first so that every exit path, including validation
            // failures, returns an object whose header carries the outcome.
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            // A null request returns at once through setErrorRequest, before any network call.
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // Only the fields placed in the map before checkParam count as required; datarowguid,
            // checktype and checktitle are all three checked here.
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("datarowguid", request.getDatarowguid());
            map.Add("checktype", request.getChecktype());
            map.Add("checktitle", request.getChecktitle());
            //非空校验
            string errMsg = checkParam(map);
            // Any non-empty message from checkParam becomes the header text, with "param err" as
            // the second header argument, and nothing is sent.
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            // checkfilename is added after validation, so it is optional and also decides below
            // whether the content goes inline or as a file.
            map.Add("checkfilename", request.getCheckfilename());
            // The issync flag picks the endpoint: true sends to CheckSensitive, false to
            // sendApplyForSensitive.
            string strUrl = request.isIssync() ? DCConfig.CheckSensitive : DCConfig.sendApplyForSensitive;
            string res = "";
            // With no file name the text itself is sent: it is encoded as GBK bytes,
            // Base64-encoded and posted as checkcontent in the plain form.
            if (string.IsNullOrEmpty(request.getCheckfilename())) {
                map.Add("checkcontent", Base64Util.EncodeBase64(request.getCheckcontent(), "GBK"));
                res = post(strUrl, map);
            }
            else {
                // With a file name the file at getFilepath is sent through postEncrypted together
                // with the map, and checkcontent is not added.
                res = postEncrypted(strUrl, map, request.getFilepath());
            }

            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            // getFrameHeader writes the reply's header into both eRentarenSObject and outHeader;
            // the JObject it returns is null-checked before use.
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            // The body is read only when the parsed reply exists and the header code equals the OK
            // status text; otherwise the result carries just the header.
            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                // "custom" is turned back into text and parsed again, so it must hold a JSON
                // object.
                JObject obj = JObject.Parse(json["custom"].ToString());
                // A reply without "data" leaves the sensitive list unset rather than empty.
                if (null != obj["data"]) {
                    JArray arr = JArray.Parse(obj["data"].ToString());
                    SensitiveObject sensitiveObject;
                    List<SensitiveObject> dataList = new List<SensitiveObject>();
                    // Each array element is parsed as an object and its eight string fields are
                    // copied one to one into a SensitiveObject, keeping the service's order.
                    for (int i = 0; i < arr.Count; i++) {
                        var one = JObject.Parse(arr[i].ToString());
                        sensitiveObject = new SensitiveObject();
                        sensitiveObject.setCheckType(getJSONString("checktype", one));
                        sensitiveObject.setContent(getJSONString("content", one));
                        sensitiveObject.setCorrectWord(getJSONString("correct_word", one));
                        sensitiveObject.setPosition(getJSONString("position", one));
                        sensitiveObject.setType(getJSONString("type", one));
                        sensitiveObject.setLevel(getJSONString("level", one));
                        sensitiveObject.setSentence(getJSONString("sentence", one));
                        sensitiveObject.setPagenumber(getJSONString("pagenumber", one));

                        dataList.Add(sensitiveObject);
                    }
                    eRentarenSObject.setSensitivelst(dataList);
                }
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 通过附件guid查找校验结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getSensitiveList(SensitiveRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("datarowguid", request.getDatarowguid());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // Only datarowguid is sent, so this reads back the results stored for that row by an
            // earlier checkSensitive call.
            string res = post(DCConfig.getCheckInfoForSensitive, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                // Unlike checkSensitive, "data" is parsed here without a presence check before the
                // loop.
                JArray arr = JArray.Parse(obj["data"].ToString());

                SensitiveObject sensitiveObject;
                List<SensitiveObject> dataList = new List<SensitiveObject>();
                for (int i = 0; i < arr.Count; i++) {
                    var one = JObject.Parse(arr[i].ToString());
                    sensitiveObject = new SensitiveObject();
                    sensitiveObject.setCheckType(getJSONString("checktype", one));
                    sensitiveObject.setContent(getJSONString("content", one));
                    sensitiveObject.setCorrectWord(getJSONString("correct_word", one));
                    sensitiveObject.setPosition(getJSONString("position", one));
                    sensitiveObject.setType(getJSONString("type", one));
                    sensitiveObject.setLevel(getJSONString("level", one));
                    sensitiveObject.setSentence(getJSONString("sentence", one));
                    sensitiveObject.setPagenumber(getJSONString("pagenumber", one));

                    dataList.Add(sensitiveObject);
                }
                eRentarenSObject.setSensitivelst(dataList);

            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 企业负面信息获取接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getNegativeInfo(NegativeRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // No request field is put into the map, so checkParam gets an empty map and the post
            // carries no fields taken from request.
            Dictionary<string, object> map = new Dictionary<string, object>();
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getNegativeInfo, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            // The list is created outside the OK branch, so setNegativeInfolst is always called,
            // with an empty list when the call fails.
            List<NegativeInfoObject> dataList = new List<NegativeInfoObject>();
            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                JArray arr = JArray.Parse(obj["data"].ToString());

                NegativeInfoObject negativeInfoObject = null;

                for (int i = 0; i < arr.Count; i++) {
                    var one = JObject.Parse(arr[i].ToString());
                    negativeInfoObject = new NegativeInfoObject();
                    negativeInfoObject.setNegativeno(getJSONString("negativeno", one));
                    // Only negativeno and disablecontent are read from each element.
                    negativeInfoObject.setDisablecontent(getJSONString("disablecontent", one));

                    dataList.Add(negativeInfoObject);
                }
            }
            eRentarenSObject.setNegativeInfolst(dataList);
            return eRentarenSObject;
        }
        /// <summary>
        /// 信用文字负面信息校验
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkNegative(NegativeRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // datarowguid, filename, filetype and industrytype are all required before the file is
            // sent.
            map.Add("datarowguid", request.getDatarowguid());
            map.Add("filename", request.getFilename());
            map.Add("filetype", request.getFiletype());
            map.Add("industrytype", request.getIndustrytype());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // templatename is added after validation, so it may be blank.
            map.Add("templatename", request.getTemplatename());

            // The file at getFilepath is sent encrypted; only the reply header is kept, and
            // results are fetched later through getNegativeList with the same datarowguid.
            string res = postEncrypted(DCConfig.sendApplyForNegative, map, request.getFilepath());
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            getFrameHeader(eRentarenSObject, outHeader, res);
            return eRentarenSObject;
        }
        /// <summary>
        /// 通过附件guid查找负面信用结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getNegativeList(NegativeRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("datarowguid", request.getDatarowguid());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // Fetches the stored negative-credit results for a datarowguid sent earlier with
            // checkNegative.
            string res = post(DCConfig.getCheckInfoForNegative, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                JArray arr = JArray.Parse(obj["data"].ToString());

                NegativeObject negativeObject = null;
                List<NegativeObject> dataList = new List<NegativeObject>();
                for (int i = 0; i < arr.Count; i++) {
                    var one = JObject.Parse(arr[i].ToString());
                    negativeObject = new NegativeObject();
                    // Each element maps four string fields into a NegativeObject; an empty array
                    // gives an empty list that is still set.
                    negativeObject.setNegativeno(getJSONString("negativeno", one));
                    negativeObject.setDisablecontentname(getJSONString("disablecontentname", one));
                    negativeObject.setAbnormalcontent(getJSONString("abnormalcontent", one));
                    negativeObject.setExtendinfo(getJSONString("extendinfo", one));

                    dataList.Add(negativeObject);
                }
                eRentarenSObject.setNegativelst(dataList);
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 规范性文本（范本字段校验）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject CheckModelTemp(ModelTempRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // All five fields, including modeltempname, are required for the template check.
            map.Add("datarowguid", request.getDatarowguid());
            map.Add("filename", request.getFilename());
            map.Add("filetype", request.getFiletype());
            map.Add("industrytype", request.getIndustrytype());
            map.Add("modeltempname", request.getModeltempname());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // Like checkNegative this is an apply call: the file goes through postEncrypted and
            // only the header is returned.
            string res = postEncrypted(DCConfig.sendApplyForModelTemp, map, request.getFilepath());
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            getFrameHeader(eRentarenSObject, outHeader, res);
            return eRentarenSObject;
        }
        /// <summary>
        /// 查询文档获得差异对比文档url（已落库）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject GetModelTempList(SensitiveRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // getSpiderAppGuid loads the cached platform code before it is checked, so a blank
            // platform code fails validation here.
            map.Add("appguid", getSpiderAppGuid());
            map.Add("datarowguid", request.getDatarowguid());

            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getCheckInfoForModelTemp, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            // This method reads the reply through the three-argument getHeader overload instead of
            // getFrameHeader; its JObject result is checked the same way.
            JObject json = getHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                List<ModelTempObject> dataList = new List<ModelTempObject>();
                // The reply yields one url, wrapped in a one-element list so it fits the list
                // setter.
                ModelTempObject modelTempObject = new ModelTempObject();
                modelTempObject.setUrl(JsonUtil.getString(obj, "url"));
                dataList.Add(modelTempObject);
                eRentarenSObject.setModeltemplst(dataList);
            }

            return eRentarenSObject;
        }
        /// <summary>
        /// 证件ocr检测
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkOcr(OcrCheckRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }
            // pictype and templatetype are read once and used both for the required-field check
            // and for checkImage.
            String pictype = request.getPictype();
            String templatetype = request.getTemplatetype();

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("pictype", pictype);
            map.Add("templatetype", templatetype);
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            //文件存在性检查
            errMsg = checkImage(pictype, templatetype);
            if (string.IsNullOrEmpty(errMsg)) {
                // fileurl is added only after both checks pass, so it is optional.
                map.Add("fileurl", request.getFileurl());
                // The image at getFilepath is sent encrypted along with the map, and scanfileinfo
                // is read from "custom" on success.
                string res = postEncrypted(DCConfig.doOCR, map, request.getFilepath());
                MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
                JObject json = getFrameHeader(eRentarenSObject, outHeader, res);
                if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                    JObject result = JObject.Parse(json["custom"].ToString());
                    string scanfileinfo = JsonUtil.getString(result, "scanfileinfo");

                    OcrCheckObject ocrCheckObject = new OcrCheckObject();
                    ocrCheckObject.setScanfileinfo(scanfileinfo);
                    eRentarenSObject.setOcrCheckObject(ocrCheckObject);
                }
            }
            else {
                // A checkImage failure sets a header with the message and an empty second argument
                // rather than "param err".
                MinonorRentarenSHeader header = getHeader(errMsg, "");
                eRentarenSObject.setHeader(header);
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 证件pdf单个文件检测(无需下载)
        /// 暂时仅支持url的传输
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkPDF(PDFCheckRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }
            //非空校验
            string templatetype = request.getTemplatetype();
            // checktype, filetype and templatetype are read once and reused by checkParam and by
            // the three-argument checkPDF overload.
            string filetype = request.getFiletype();
            string checktype = request.getChecktype();

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("checktype", checktype);
            map.Add("filetype", filetype);
            map.Add("templatetype", templatetype);
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            //文件存在性检查
            errMsg = checkPDF(templatetype, filetype, checktype);
            if (string.IsNullOrEmpty(errMsg)) {
                // checkseal is sent as "1" when true and as an empty string when false.
                map.Add("checkseal", request.getCheckseal() ? "1" : "");
                map.Add("contains", request.getContains());
                map.Add("pdfmodel", request.getPdfmodel());
                map.Add("fileurl", request.getFileurl());
                string res = postEncrypted(DCConfig.doPDF, map, request.getFilepath());
                //数据交换平台公共返回参数赋值
                MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
                JObject json = getFrameHeader(eRentarenSObject, outHeader, res);
                if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                    JObject obj = JObject.Parse(json["custom"].ToString());
                    // The "data" token is kept whole and stored as its JSON text in scanfileinfo,
                    // without mapping its fields.
                    var data = obj["data"];

                    PDFCheckObject pDFCheckObject = new PDFCheckObject();
                    pDFCheckObject.setScanfileinfo(data.ToString());
                    eRentarenSObject.setPdfCheckObject(pDFCheckObject);
                }

            }
            else {
                MinonorRentarenSHeader header = getHeader(errMsg, "");
                eRentarenSObject.setHeader(header);
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 证件pdf单个文件检测(无需下载)
        /// 暂时仅支持url的传输
        /// 异步接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkPDFAsync(PDFCheckRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }
            //非空校验
            string templatetype = request.getTemplatetype();
            string filetype = request.getFiletype();
            string checktype = request.getChecktype();

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("checktype", checktype);
            map.Add("filetype", filetype);
            map.Add("templatetype", templatetype);
            // datakey is required here because it is the key later passed to getAsyncPDFResult to
            // fetch this check's result.
            map.Add("datakey", request.getDatakey());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            //文件存在性检查
            errMsg = checkPDF(templatetype, filetype, checktype);
            if (string.IsNullOrEmpty(errMsg)) {
                map.Add("checkseal", request.getCheckseal() ? "1" : "");
                map.Add("contains", request.getContains());
                map.Add("pdfmodel", request.getPdfmodel());
                // A null fileurl is sent as an empty string.
                map.Add("fileurl", null == request.getFileurl() ? "" : request.getFileurl());
                string res = postEncrypted(DCConfig.doPDFAsync, map, request.getFilepath());
                MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
                // Only the header is filled: the async call returns nothing to parse.
                getFrameHeader(eRentarenSObject, outHeader, res);
            }
            else {
                MinonorRentarenSHeader header = getHeader(errMsg, "");
                eRentarenSObject.setHeader(header);
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 证件pdf多个文件检测(无需下载)
        /// 暂时仅支持流式的传输
        /// 异步批量接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkPDFBatchAsync(List<PDFCheckRequest> requests) {
            // One outHeader is shared by every batch post, so after the loop it holds the header
            // of the last batch sent.
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            if (null == requests) {
                return setErrorRequest(eRentarenSObject);
            }

            // mapAll is reused for each batch; its "pdfmodel" key is overwritten with the current
            // list before every post.
            Dictionary<string, object> mapAll = new Dictionary<string, object>();
            List<Dictionary<string, object>> dataList = new List<Dictionary<string, object>>();
            // Each request gets a new map, which is kept in dataList until its batch is sent.
            Dictionary<string, object> map = null;
            //循环里面封装失败的datakey
            List<string> failDataKeyList = new List<string>();
            //定义请求头大小
            int len = DCConfig.maxHeaderLen;

            // Requests are grouped so that the summed raw filestream lengths stay within
            // DCConfig.maxHeaderLen. For example, with a limit of 100 and three streams of 40: the
            // first leaves len 60 and is added, the second leaves 20 and is added, the third
            // drives len to -20, so the first two are posted, len resets to 100-40=60 and the
            // third starts the next batch, which is posted after the loop.
            foreach (PDFCheckRequest request in requests) {
                //非空校验
                string templatetype = request.getTemplatetype();
                string filetype = request.getFiletype();
                string checktype = request.getChecktype();
                // The raw stream's length, not its URL-encoded length, is what is subtracted from
                // the remaining budget.
                string urlencoder = request.getFilestream();

                map = new Dictionary<string, object>();
                map.Add("checktype", checktype);
                map.Add("filetype", filetype);
                map.Add("templatetype", templatetype);
                map.Add("datakey", request.getDatakey());
                //非空校验
                string errMsg = checkParam(map);
                // A validation failure returns at once; batches already posted in earlier
                // iterations stay sent.
                if (!string.IsNullOrEmpty(errMsg)) {
                    eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                    return eRentarenSObject;
                }
                //文件存在性检查
                errMsg = checkPDF(templatetype, filetype, checktype);
                //文件存在性检查
                if (string.IsNullOrEmpty(errMsg)) {
                    map.Add("checkseal", request.getCheckseal() ? "1" : "");
                    map.Add("contains", request.getContains());
                    map.Add("pdfmodel", request.getPdfmodel());
                    map.Add("fileurl", request.getFileurl());
                    // The stream is URL-encoded before being placed in the map, since the batch
                    // goes in a plain post.
                    map.Add("filestream", HttpUtility.UrlEncode(request.getFilestream()));
                    len -= urlencoder.Length;
                    // An empty list always takes the request, so a single stream longer than the
                    // limit still goes out, alone in its batch.
                    if (dataList.Count == 0 || len > 0) {
                        dataList.Add(map);
                        continue;
                    }
                    // Reached when the current request overflows the budget: the list gathered so
                    // far is sent without the current request.
                    mapAll["pdfmodel"] = dataList;
                    string str = post(DCConfig.doPDFBatchAsync, mapAll);
                    JObject newjson = getFrameHeader(eRentarenSObject, outHeader, str, false);

                    // A failed batch adds one message per request, naming its datakey and
                    // templatetype, instead of stopping the loop.
                    if (!isSuccess(newjson, outHeader)) {
                        foreach (Dictionary<string, object> data in dataList) {
                            failDataKeyList.Add("dataky:" + data["datakey"]?.ToString() + " 类型：" + data["templatetype"]?.ToString() + " 请求失败");
                        }
                    }

                    // The list is cleared and the budget reset to the limit minus the current
                    // stream, which then opens the new batch.
                    dataList.Clear();
                    len = DCConfig.maxHeaderLen - urlencoder.Length;
                    dataList.Add(map);
                }
                else {
                    // A checkPDF failure on any request ends the method with that message.
                    eRentarenSObject.setHeader(getHeader(errMsg, ""));
                    return eRentarenSObject;
                }
            }
            //最后请求一次数据
            if (dataList.Count != 0) {
                mapAll["pdfmodel"] = dataList;
                string str2 = post(DCConfig.doPDFBatchAsync, mapAll);
                JObject newjson = getFrameHeader(eRentarenSObject, outHeader, str2, false);

                if (!isSuccess(newjson, outHeader)) {
                    foreach (Dictionary<string, object> data in dataList) {
                        failDataKeyList.Add("dataky:" + data["datakey"]?.ToString() + " 类型：" + data["templatetype"]?.ToString() + " 请求失败");
                    }
                }
            }
            //循环里面异常信息封装
            if (failDataKeyList.Count != 0) {
                // If any batch failed, the header is replaced with code "OtherError" and all
                // failure messages joined by ";".
                outHeader.setCode("OtherError");
                outHeader.setText(string.Join(";", failDataKeyList));
                eRentarenSObject.setHeader(outHeader);
            }

            return eRentarenSObject;
        }
        /// <summary>
        /// 通过datakey获取result的批量接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getAsyncPDFResult(PDFCheckRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }
            //非空校验
            string templatetype = request.getTemplatetype();

            Dictionary<string, object> map = new Dictionary<string, object>();
            // templatetype and datakey must match those used with checkPDFAsync or
            // checkPDFBatchAsync.
            map.Add("templatetype", templatetype);
            map.Add("datakey", request.getDatakey());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }
            //请求
            string res = post(DCConfig.getPDFAsync, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            // On success the whole "custom" value is stored as text in scanfileinfo, without
            // further parsing.
            if (isSuccess(json, outHeader)) {
                PDFCheckObject pDFCheckObject = new PDFCheckObject();
                pDFCheckObject.setScanfileinfo(getJSONString("custom", json));
                eRentarenSObject.setPdfCheckObject(pDFCheckObject);
            }

            return eRentarenSObject;
        }

        /// <summary>
        /// 批量查找相似性
        /// 可用于文件之间相似性查找。
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject checkBatchSimilarity(SimilarityBatchRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // Loading the guid here also fills the spiderAppGuid field that is read directly a few
            // lines below.
            map.Add("appguid", getSpiderAppGuid());
            //标段guid
            map.Add("biaoduanguid", request.getBiaoduanguid());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            Dictionary<string, object> parraMap = new Dictionary<string, object>();
            // The field is used directly and relies on getSpiderAppGuid having set it above.
            parraMap.Add("appguid", spiderAppGuid);

            // The first call only fetches the address of the similarity service for this appguid.
            string res = post(DCConfig.sendApplyForSimilarity, parraMap);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                // If no appAddress comes back, the method returns with only the header of the
                // first call.
                if (null != obj?["appAddress"]) {
                    // The address is written into the caller's request object through setPara_sim,
                    // so the caller sees that change after the call.
                    String appAddress = obj["appAddress"].ToString();
                    //赋值appAddress给请求体
                    request.setPara_sim(appAddress);
                    //调用接口
                    var strUtl = appAddress + DCConfig.Similarity;
                    // The whole request, now holding para_sim, is serialized to JSON and posted as
                    // the body to appAddress followed by DCConfig.Similarity.
                    var strRes = HttpClientUtil.postBody(strUtl, JsonUtil.objectToJson(request));
                    // The second reply is read through getFrameHeaderByEpass, which overwrites the
                    // header set from the first call.
                    getFrameHeaderByEpass(eRentarenSObject, outHeader, strRes);
                }
            }
            return eRentarenSObject;
        }

        /// <summary>
        /// 根据单位名称获取采购量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getClusterNumber(ClusterRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // platcode, unitorgnum and danweiname are all required.
            map.Add("platcode", request.getPlatcode());
            map.Add("unitorgnum", request.getUnitorgnum());
            map.Add("danweiname", request.getDanweiname());

            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getClusterNumber, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                if (null != obj?["number"]) {
                    // The "number" token is cast to int; a missing "number" leaves the cluster
                    // object unset.
                    int version = (int)obj["number"];
                    ClusterObject clusterObject = new ClusterObject();
                    clusterObject.setNumber(version);
                    eRentarenSObject.setClusterObject(clusterObject);
                }
            }
            return eRentarenSObject;
        }

        /// <summary>
        /// 获取不良行为xml
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getPBBFXML(PBBFXmlRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // appguid comes from the cached platform code and, like pbbfno, must pass checkParam.
            map.Add("appguid", getSpiderAppGuid());
            map.Add("pbbfno", request.getPbbfno());

            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getPBBFXml, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                // The XML is returned as the text of "xmlcontent", without being parsed.
                if (null != obj?["xmlcontent"]) {
                    string xmlcontent = obj["xmlcontent"].ToString();
                    PBBFXmlObject pBBFXmlObject = new PBBFXmlObject();
                    pBBFXmlObject.setXmlcontent(xmlcontent);
                    eRentarenSObject.setPBBFXmlObject(pBBFXmlObject);
                }
            }
            return eRentarenSObject;
        }

        /// <summary>
        /// 根据key获取不良行为的list数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getPBBFChildXML(PBBFChildXmlRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("appguid", getSpiderAppGuid());
            map.Add("pbbfno", request.getPbbfno());
            map.Add("keyname", request.getKeyname());

            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // conditionmap is sent only when non-empty, so an empty value and an absent one reach
            // the service the same way.
            if (!string.IsNullOrEmpty(request.getConditionmap())) {
                map.Add("conditionmap", request.getConditionmap());
            }

            string res = post(DCConfig.getPBBFBByKey, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());

                if (null != obj?["datalist"]) {
                    // The "datalist" array is stored as the parsed JArray, not mapped into typed
                    // objects.
                    JArray arr = JArray.Parse(obj["datalist"].ToString());
                    PBBFChildXmlObject pBBFChildXmlObject = new PBBFChildXmlObject();
                    pBBFChildXmlObject.setList(arr);
                    eRentarenSObject.setPBBFChildXmlObject(pBBFChildXmlObject);
                }
            }
            return eRentarenSObject;
        }

        /// <summary>
        /// 盖章-异步申请返回时即是成功
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getSealByPDF(SealRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // Every property of the request is copied into the map by ObjectToMap; no checkParam
            // step runs here, so no field is required on this side.
            Dictionary<string, object> map = ObjectUtil.ObjectToMap(request);

            // The header alone marks the apply as accepted; seal, person_seal and sign are read
            // from "custom" when the code is OK.
            string res = post(DCConfig.getSealByPDF, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (null != json && toStringValueReturnEnum(HttpStatusEnum.OK).Equals(outHeader.getCode())) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                SealObject sealObject = new SealObject();
                sealObject.setSeal(getString("seal", obj));
                sealObject.setPerson_seal(getString("person_seal", obj));
                sealObject.setSign(getString("sign", obj));

                eRentarenSObject.setSealObject(sealObject);
            }
            return eRentarenSObject;
        }

        /// <summary>
        /// 可上传pdf或者word转换成word或pdf 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject mutualConversionWithPDFAndWord(MutualConversionWithPDFAndWordRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            // conversionguid, conversiontype and filetype are required; conversionguid is also the
            // key for fetching the result through getConversionPDFOrWord.
            map.Add("conversionguid", request.getConversionguid());
            map.Add("conversiontype", request.getConversiontype());
            map.Add("filetype", request.getFiletype());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // A null fileurl is treated as empty, which selects the upload path below.
            string strUrl = (null == request.getFileurl() ? "" : request.getFileurl());
            string res = "";
            // Without a url the local file at getFilepath is sent encrypted; with a url only the
            // url is posted, to the same endpoint.
            if (string.IsNullOrEmpty(strUrl)) {
                res = postEncrypted(DCConfig.mutualConversionWithPDFAndWord, map, request.getFilepath());
            }
            else {
                map.Add("fileurl", strUrl);
                res = post(DCConfig.mutualConversionWithPDFAndWord, map);
            }

            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            // Only the header is kept; the converted file's url is fetched later with the same
            // conversionguid.
            getFrameHeader(eRentarenSObject, outHeader, res);
            return eRentarenSObject;
        }
        /// <summary>
        /// 获取通过mutualConversionWithPDFAndWord转后的文件url
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getConversionPDFOrWord(MutualConversionWithPDFAndWordRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("conversionguid", request.getConversionguid());
            //非空校验
            string errMsg = checkParam(map);
            if (!string.IsNullOrEmpty(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getConversionPDFOrWord, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            // On success the download url is read from "custom"; otherwise only the header is set.
            if (isSuccess(json, outHeader)) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                ConversionPDFOrWordObject conversionPDFOrWordObject = new ConversionPDFOrWordObject();
                conversionPDFOrWordObject.setDownloadurl(getString("downloadurl", obj));
                eRentarenSObject.setConversionPDFOrWordObject(conversionPDFOrWordObject);
            }
            return eRentarenSObject;
        }

        #region 投标文件空白页检测

        /// <summary>
        /// 投标文件空白查检测申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject tbFileCheck(TBFileCheckApplyRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // fileguid, filename, filetype and uploadtype go through checkParam.
            Dictionary<string, object> map = new Dictionary<string, object>
            {
                { "fileguid", request.getFileguid() },//附件GUID
                { "filename", request.getFilename() },//附件名称
                { "filetype", request.getFiletype() },
                { "uploadtype", request.getUploadtype() },
            };
            // extinfo is built as a JSON object from the unit name and credit code and is sent as
            // its text form.
            JObject extinfo = new JObject();
            extinfo["danweiname"] = request.getExtinfo().getDanweiname();
            extinfo["unifiedsocialcreditcode"] = request.getExtinfo().getUnifiedsocialcreditcode();

            // extinfo is added before checkParam, so it is part of the checked map as well.
            map.Add("extinfo", extinfo.ToString());
            //非空校验
            string errMsg = checkParam(map);
            if (StringUtil.isNotBlank(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = "";
            // For the encrypted upload type, getUrl is used as the local file path passed to
            // postEncrypted, and must not be blank.
            if (RentarenSEnum.UploadType.UploadTypeMap[RentarenSEnum.UploadType.UploadTypeEnum.ENCRYPTED].ToString().Equals(request.getUploadtype())) {
                if (StringUtil.isBlank(request.getUrl())) {
                    eRentarenSObject.setHeader(getHeader("参数错误，文件路径不能为空", "param err"));
                    return eRentarenSObject;
                }
                res = postEncrypted(DCConfig.tbFileCheck, map, request.getUrl());
            }

            // url下载
            if (RentarenSEnum.UploadType.UploadTypeMap[RentarenSEnum.UploadType.UploadTypeEnum.DOWNLOAD_URL].ToString().Equals(request.getUploadtype())) {
                // For the download type the url itself is added to the map and sent in a plain
                // post, so the service fetches the file.
                if (StringUtil.isBlank(request.getUrl())) {
                    eRentarenSObject.setHeader(getHeader("参数错误，下载url不能为空", "param err"));
                    return eRentarenSObject;
                }
                map.Add("url", request.getUrl());
                res = post(DCConfig.tbFileCheck, map);
            }
            // If uploadtype matches neither type, res stays empty and that empty string is what
            // getFrameHeader receives.
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            // A successful apply returns the applyguid used by the later point-list and result
            // queries.
            if (isSuccess(json, outHeader)) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                TBFileCheckApplyInfoObject applyInfo = new TBFileCheckApplyInfoObject();
                applyInfo.setApplyguid(getString("applyguid", obj));
                eRentarenSObject.setTbFileCheckApplyInfoObject(applyInfo);
            }
            return eRentarenSObject;
        }
        /// <summary>
        /// 获取指定投标文件空白页检测记录列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getTBFileCheckList(TBFileCheckApplyRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // Lists every check application recorded for one fileguid.
            Dictionary<string, object> map = new Dictionary<string, object>
            {
                { "fileguid", request.getFileguid() }
            };
            //非空校验
            string errMsg = checkParam(map);
            if (StringUtil.isNotBlank(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getTBFileCheckList, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (isSuccess(json, outHeader)) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                // A missing "data" leaves the list unset; each element supplies applyguid,
                // applydate, filename and checkstatus.
                if (null != obj["data"]) {
                    JArray arr = JArray.Parse(obj["data"].ToString());
                    TBFileCheckApplyInfoObject applyInfo;
                    List<TBFileCheckApplyInfoObject> dataList = new List<TBFileCheckApplyInfoObject>();
                    for (int i = 0; i < arr.Count; i++) {
                        var one = JObject.Parse(arr[i].ToString());
                        applyInfo = new TBFileCheckApplyInfoObject();
                        applyInfo.setApplyguid(getString("applyguid", one));
                        applyInfo.setApplydate(getString("applydate", one));
                        applyInfo.setFilename(getString("filename", one));
                        applyInfo.setCheckstatus(getString("checkstatus", one));
                        dataList.Add(applyInfo);
                    }
                    eRentarenSObject.setTbFileCheckApplyInfoObjects(dataList);
                }
            }

            return eRentarenSObject;
        }
        /// <summary>
        /// 获取指定投标文件空白页检测记录下检测点列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getTBFileCheckPointList(TBFileCheckPointRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            // applyguid is the value returned by tbFileCheck.
            Dictionary<string, object> map = new Dictionary<string, object>
            {
                { "applyguid", request.getApplyguid() }
            };
            //非空校验
            string errMsg = checkParam(map);
            if (StringUtil.isNotBlank(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            string res = post(DCConfig.getTBFileCheckPointList, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (isSuccess(json, outHeader)) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                if (null != obj["data"]) {
                    JArray arr = JArray.Parse(obj["data"].ToString());

                    TBFileCheckPointListObject tBFileCheckPointListObject = new TBFileCheckPointListObject();
                    TBFileCheckPointInfoObject tBFileCheckPointInfoObject;
                    List<TBFileCheckPointInfoObject> dataList = new List<TBFileCheckPointInfoObject>();
                    for (int i = 0; i < arr.Count; i++) {
                        var one = JObject.Parse(arr[i].ToString());
                        tBFileCheckPointInfoObject = new TBFileCheckPointInfoObject();
                        tBFileCheckPointInfoObject.setCheckpointguid(getString("checkpointguid", one));
                        tBFileCheckPointInfoObject.setCheckpointname(getString("checkpointname", one));
                        tBFileCheckPointInfoObject.setCheckstatus(getString("checkstatus", one));
                        dataList.Add(tBFileCheckPointInfoObject);
                    }
                    // applyguid and the reply's "appguid" (stored as platformcode) are read from
                    // the "custom" object itself, not from the array elements.
                    tBFileCheckPointListObject.setApplyguid(getString("applyguid", obj));
                    tBFileCheckPointListObject.setPlatformcode(getString("appguid", obj));
                    tBFileCheckPointListObject.setCheckPointInfoObjects(dataList);
                    eRentarenSObject.setTbFileCheckPointListObject(tBFileCheckPointListObject);
                }
            }

            return eRentarenSObject;
        }
        /// <summary>
        /// 获取指定投标文件空白页检测记录下检测点的检测详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MinonorRentarenSObject getTBFileCheckResult(TBFileCheckResultRequest request) {
            MinonorRentarenSObject eRentarenSObject = new MinonorRentarenSObject();
            if (null == request) {
                return setErrorRequest(eRentarenSObject);
            }

            Dictionary<string, object> map = new Dictionary<string, object>
            {
                { "applyguid", request.getApplyguid() }
            };
            //非空校验
            string errMsg = checkParam(map);
            if (StringUtil.isNotBlank(errMsg)) {
                eRentarenSObject.setHeader(getHeader(errMsg, "param err"));
                return eRentarenSObject;
            }

            // checkpointguid is added after validation, so it is optional and may be blank.
            map.Add("checkpointguid", request.getCheckpointguid());
            string res = post(DCConfig.getTBFileCheckResult, map);
            MinonorRentarenSHeader outHeader = new MinonorRentarenSHeader();
            JObject json = getFrameHeader(eRentarenSObject, outHeader, res);

            if (isSuccess(json, outHeader)) {
                JObject obj = JObject.Parse(json["custom"].ToString());
                if (null != obj["data"]) {
                    JArray arr = JArray.Parse(obj["data"].ToString());

                    TBFileCheckResultListObject tBFileCheckListObject = new TBFileCheckResultListObject();
                    TBFileCheckResultInfoObject tBFileCheckResultInfoObject = null;
                    List<TBFileCheckResultInfoObject> dataList = new List<TBFileCheckResultInfoObject>();
                    for (int i = 0; i < arr.Count; i++) {
                        var one = JObject.Parse(arr[i].ToString());
                        tBFileCheckResultInfoObject = new TBFileCheckResultInfoObject();
                        tBFileCheckResultInfoObject.setCheckpointname(getString("checkpointname", one));
                        tBFileCheckResultInfoObject.setCheckpointguid(getString("checkpointguid", one));
                        // abnormalcontentlist is kept as a single string per check point.
                        tBFileCheckResultInfoObject.setAbnormalcontentlist(getString("abnormalcontentlist", one));
                        dataList.Add(tBFileCheckResultInfoObject);
                    }
                    // As with the point list, applyguid and platformcode come from the top level
                    // of "custom".
                    tBFileCheckListObject.setApplyguid(getString("applyguid", obj));
                    tBFileCheckListObject.setPlatformcode(getString("appguid", obj));
                    tBFileCheckListObject.setCheckResultInfoObjects(dataList);
                    eRentarenSObject.setTbFileCheckResultListObject(tBFileCheckListObject);
                }
            }

            return eRentarenSObject;
        }
        #endregion
    }
}
