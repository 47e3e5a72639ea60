/*
 * Wraps a group of remote document-analysis endpoints behind one service object: each public
 * method copies fields from a request model into a string-keyed dictionary, runs checkParam on it,
 * posts it to a DCConfig endpoint and maps the reply onto a MinonorRentarenSObject. The
 * constructor sets the service names and runs init, which loads platform code, iv and secret from
 * the client and throws if iv or secret is blank. A null request, a non-blank validation message
 * or an unknown upload type comes back as a header on the response rather than as an exception,
 * and no post is made in those cases. Several operations come in three forms: a synchronous call
 * that returns results, an Apply call that returns a rowguid, and a Result call that sends only a
 * rowguid. The platformcode field is shared state; the methods that read it reload it from the
 * client whenever it is blank.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum ;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.ztb.api.client.exception;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Alvorio.Minonor.Api.MinonorSaas.config;

namespace Alvorio.Minonor.Api.MinonorSaas.impl{

	/// <summary>
	/// Inherits the transport and reply helpers (post, postEncrypted, checkParam, getHeader,
	/// isSuccess, setErrorRequest, getMinonorClient) from DCBaseApi. This class only builds request
	/// dictionaries, picks endpoints and copies reply fields into the response model.
	/// </summary>
	public class LLMService : DCBaseApi{

		/// <summary>
		/// Starts null, so the first init call always reaches the client. After a successful init
		/// it is non-blank, and later init calls skip the fetch.
		/// </summary>
		private  String appSecret = null;
		/// <summary>
		/// Loaded together with appSecret. A blank value after loading makes init throw, so a
		/// constructed instance holds a non-blank iv.
		/// </summary>
		private  String iv = null;
		/// <summary>
		/// Sent in the upload request and in the KaiBiao and PingBiao extraction requests. The
		/// constructor loads it, and the methods that use it reload it when it is blank, so an
		/// empty value at construction can still be filled in before a later call.
		/// </summary>
		private  String platformcode = null;

		/// <summary>
		/// The service and sub-service names are set before init, so they are already in place when
		/// init calls getMinonorClient.
		/// </summary>
		public LLMService(){
			saasServiceName = ServiceName.ServiceNameMap["网关服务名"].ToString();
			saasSubServiceName = SubServiceName.SubServiceNameMap["大模型服务"].ToString();
			// Runs last so the service and sub-service names are already assigned. A constructor
			// that returns normally leaves iv and appSecret non-blank; otherwise
			// ApiClientException leaves the constructor and no instance is returned.
			init();
		}

		/// <summary>
		/// Loads settings only when iv or appSecret is blank. A second call after a successful one
		/// therefore changes nothing, including platformcode, which is refreshed only as a side
		/// effect of that same fetch and is not checked here.
		/// </summary>
		public void init(){
			if (StringUtil.isBlank(iv) || StringUtil.isBlank(appSecret)) {
				// The client is fetched once and all three values are read from it. If iv and
				// secret are both present, platformcode is stored even when it is blank, and the
				// request methods handle that case themselves.
				var client = getMinonorClient();
				platformcode = client.getPlatformcode();
				iv = client.getEpaasClientIv();
				appSecret = client.getEpaasClientSecret();
				// The check is repeated after loading because the client can return blank values.
				// An empty iv or an empty secret fails the whole service here instead of failing
				// later in a request.
				if (StringUtil.isBlank(iv) || StringUtil.isBlank(appSecret)) {
					// When called from the constructor, this exception stops construction. The
					// message names the client configuration entries to check, so a failed start
					// points at the configuration file rather than at a request.
					throw new ApiClientException("没有获取到配置信息，请检查api-client.xml的配置epaas-client-secret或epaas-client-iv是否正确");
				}
			}
		}


		/// <summary>
		/// 内部文件上传
		/// </summary>
		public MinonorRentarenSObject ztbFileUpload(ZtbFileUploadRequest request) {
			//声明响应模型
			var response = new MinonorRentarenSObject();
			//请求模型为空
			if (request == null) {
				// A null request gets a header filled by setErrorRequest. The method returns
				// before platformcode is touched or any request is built.
				return setErrorRequest(response);
			}
			//校验必要参数
			if (StringUtil.isBlank(platformcode)) {
				// A blank platformcode is reloaded from the client before the dictionary is built.
				// Without this, a blank value from construction would go into the request and
				// reach checkParam as it is.
				var client = getMinonorClient();
				platformcode = client.getPlatformcode();
			}
			// Four fields go to checkParam together. fileurl is not in the dictionary at this
			// point: it is added only in the address branch, after its own blank check, so the
			// generic check never examines it.
			var requestinfo = new Dictionary<string, object>();
			requestinfo.Add("attachguid", request.getAttachGuid());
			requestinfo.Add("uploadtype", request.getUploadType());
			requestinfo.Add("platformcode", platformcode);
			requestinfo.Add("filetype", request.getFileType());
			// A non-blank string from checkParam is treated as the validation message. It is
			// wrapped into a header tagged "param", and the method returns without calling the
			// endpoint.
			String res = checkParam(requestinfo);
			//如果结果不为空，封装错误请求，返回
			if (StringUtil.isNotBlank(res)) {
				response.setHeader(getHeader(res, "param"));
				return response;
			}

			String jsonResult = null;
			// uploadtype chooses the transport. The file-stream value sends the file at
			// getFilePath through postEncrypted, the file-address value sends a URL through post,
			// and any other value is rejected. The comparison is exact string equality with the
			// map value, so a value differing in case or spacing goes to the unknown branch. The
			// file path is passed beside requestinfo rather than inside it, so checkParam does not
			// see it.
			if (UploadTypeEnum.UploadTypeEnumMap["文件流"].ToString().Equals(request.getUploadType())) {
				// 调用接口，获取返回结果
				jsonResult = postEncrypted(DCConfig.ztbfileupload, requestinfo, request.getFilePath());
			} else if (UploadTypeEnum.UploadTypeEnumMap["文件地址"].ToString().Equals(request.getUploadType())) {
				// This check is done by hand because fileurl was not in the dictionary when
				// checkParam ran. For example, a file-address upload with a blank fileurl returns
				// a "param" header carrying the missing-URL message and posts nothing.
				if (StringUtil.isBlank(request.getFileUrl())) {
					response.setHeader(getHeader("文件下载地址参数不能为空！", "param"));
					return response;
				}
				// The key is added only after the blank check passes. No earlier key is named
				// fileurl, so Dictionary.Add cannot throw on a duplicate here.
				requestinfo.Add("fileurl", request.getFileUrl());
				// The address branch uses plain post with the URL inside the payload, while the
				// stream branch goes through postEncrypted. Both branches target the same
				// ztbfileupload endpoint.
				jsonResult = post(DCConfig.ztbfileupload, requestinfo);
			} else {
				// Any uploadtype that matches neither map entry ends here with a "param" header,
				// before any network call.
				response.setHeader(getHeader("未知上传方式，请检查uploadtype参数！", "param"));
				return response;
			}

			//创建返回是否成功模型
			var isSuccess = new MinonorRentarenSHeader();
			// Only the header is taken from the reply. The parsed body that getHeader returns is
			// discarded and no payload object is set, so callers judge the upload by the header
			// alone.
			getHeader(response, isSuccess, jsonResult);
			return response;
		}

		/// <summary>
		/// 提取开标流程(异步处理)
		/// </summary>
		public MinonorRentarenSObject extractKaiBiaoProcess(ExtractKaiBiaoProcessRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // Null requests get the setErrorRequest header, and nothing is posted.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // This method sends platformcode, so a blank cached value is reloaded from the
                // client before the request is assembled.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            // Attachment guid, file type and the cached platformcode go through checkParam
            // together before the post.
            var requestinfo = new Dictionary<string, object>();
            requestinfo.Add("attachguid", request.getAttachguid());
            requestinfo.Add("filetype", request.getFiletype());
            requestinfo.Add("platformcode", platformcode);
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractkaibiaoprocess, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            // getHeader fills isSuccess from the raw reply and returns the parsed body. A null
            // body means there is nothing to read a payload from, and the response keeps only its
            // header.
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Success is tested inline against the enum value for 成功, because the local named
            // isSuccess hides the inherited isSuccess method in this scope. The payload is read
            // only when the parsed body is present and the header code matches.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                // The custom node is turned back into text and reparsed with JObject.Parse. A
                // success reply must therefore carry custom as a JSON object for the mapping below
                // to run.
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractKaiBiaoProcessObject = new ExtractKaiBiaoProcessObject();
                // result is copied as a single string through getJSONString. It is not reparsed as
                // an array, unlike the "results" handling in the format and match methods.
                extractKaiBiaoProcessObject.setResult(getJSONString("result", custom));
                response.setExtractKaiBiaoProcessObject(extractKaiBiaoProcessObject);
            }
            // On a failed or non-success reply, the response carries only the header that
            // getHeader set, with no ExtractKaiBiaoProcessObject attached.
            return response;
        }

		/// <summary>
		/// 提取开标流程-提交申请(异步处理)
		/// </summary>
		public MinonorRentarenSObject extractKaiBiaoProcessApply(ExtractKaiBiaoProcessApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header without any post.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // The blank-platformcode reload matches the synchronous form, since this request
                // also sends platformcode.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            // The fields are identical to extractKaiBiaoProcess. Only the endpoint and the payload
            // read back differ.
            var requestinfo = new Dictionary<string, object>();
            requestinfo.Add("attachguid", request.getAttachguid());
            requestinfo.Add("filetype", request.getFiletype());
            requestinfo.Add("platformcode", platformcode);
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractkaibiaoprocessapply, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Same inline success test as above, because the header local is again named
            // isSuccess.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractKaiBiaoProcessApplyObject = new ExtractKaiBiaoProcessApplyObject();
                // The reply yields a rowguid instead of a result. extractKaiBiaoProcessResult
                // sends a field of the same name as its only input.
                extractKaiBiaoProcessApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setExtractKaiBiaoProcessApplyObject(extractKaiBiaoProcessApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 提取开标流程-获取结果
		/// </summary>
		public MinonorRentarenSObject extractKaiBiaoProcessResult(ExtractKaiBiaoProcessResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // The shared platformcode is reloaded when blank even though this request sends
                // only rowguid. The reload still updates the field for later calls.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            var requestinfo = new Dictionary<string, object>();
            // rowguid is the only field, so a blank rowguid is the only input checkParam can
            // reject here.
            requestinfo.Add("rowguid", request.getRowguid());
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractkaibiaoprocessresult, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // The payload is read only when the parsed body exists and the code equals the enum
            // value for 成功.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractKaiBiaoProcessResultObject = new ExtractKaiBiaoProcessResultObject();
                // Like the synchronous form, this result is stored as a string, not as a JSON
                // array.
                extractKaiBiaoProcessResultObject.setResult(getJSONString("result", custom));
                response.setExtractKaiBiaoProcessResultObject(extractKaiBiaoProcessResultObject);
            }
            return response;
        }

		/// <summary>
		/// 提取评标流程(异步处理)
		/// </summary>
		public MinonorRentarenSObject extractPingBiaoProcess(ExtractPingBiaoProcessRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // A blank platformcode is reloaded before the request is built, because
                // platformcode is sent below.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            // The PingBiao extraction sends the same three fields as the KaiBiao one, in the same
            // order. Only the endpoint and the response setter change.
            var requestinfo = new Dictionary<string, object>();
            requestinfo.Add("attachguid", request.getAttachguid());
            requestinfo.Add("filetype", request.getFiletype());
            requestinfo.Add("platformcode", platformcode);
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingbiaoprocess, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Inline success test: the local isSuccess holds the header filled by getHeader, not a
            // boolean.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingBiaoProcessObject = new ExtractPingBiaoProcessObject();
                // result is kept as a string from custom.
                extractPingBiaoProcessObject.setResult(getJSONString("result", custom));
                response.setExtractPingBiaoProcessObject(extractPingBiaoProcessObject);
            }
            return response;
        }

		/// <summary>
		/// 提取评标流程-提交申请(异步处理)
		/// </summary>
		public MinonorRentarenSObject extractPingBiaoProcessApply(ExtractPingBiaoProcessApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // platformcode is reloaded when blank because it is part of the payload below.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            // Same fields as extractPingBiaoProcess, posted to the apply endpoint.
            var requestinfo = new Dictionary<string, object>();
            requestinfo.Add("attachguid", request.getAttachguid());
            requestinfo.Add("filetype", request.getFiletype());
            requestinfo.Add("platformcode", platformcode);
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingbiaoprocessapply, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingBiaoProcessApplyObject = new ExtractPingBiaoProcessApplyObject();
                // The rowguid returned here is the value that extractPingBiaoProcessResult expects
                // as its only field.
                extractPingBiaoProcessApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setExtractPingBiaoProcessApplyObject(extractPingBiaoProcessApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 提取评标流程-获取结果
		/// </summary>
		public MinonorRentarenSObject extractPingBiaoProcessResult(ExtractPingBiaoProcessResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            if (StringUtil.isBlank(platformcode)) {
                // platformcode is reloaded when blank even though only rowguid is sent.
                var client = getMinonorClient();
                platformcode = client.getPlatformcode();
            }
            var requestinfo = new Dictionary<string, object>();
            // Only rowguid is checked and sent.
            requestinfo.Add("rowguid", request.getRowguid());
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }
            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingbiaoprocessresult, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingBiaoProcessResultObject = new ExtractPingBiaoProcessResultObject();
                // The result is copied as a string, matching the other KaiBiao and PingBiao
                // extraction results.
                extractPingBiaoProcessResultObject.setResult(getJSONString("result", custom));
                response.setExtractPingBiaoProcessResultObject(extractPingBiaoProcessResultObject);
            }
            return response;
        }

		/// <summary>
		/// 提取招标文件信息(提交申请)
		/// </summary>
		public MinonorRentarenSObject extractZBFileInfoApply(ExtractZBFileInfoApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header. From here on, methods do not
                // send or reload platformcode.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // Only the attachment guid comes from the caller. checkParam sees it next to the fixed
            // file type.
            requestinfo.Add("attachguid", request.getAttachGuid());
            // filetype is fixed to the PDF entry of ZtbFileTypeEnumMap, so callers of the ZB file
            // methods cannot pick another type.
            requestinfo.Add("filetype", ZtbFileTypeEnum.ZtbFileTypeEnumMap["PDF"].ToString());

            // A non-blank message from checkParam returns a "param" header without posting.
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractzbfileinfoapply, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            // The base isSuccess takes the parsed body and the filled header and decides whether
            // the payload is read. It is reachable here because this method names its header local
            // header.
            if (isSuccess(jsonResponse, header)) {
                // custom must be a JSON object for JObject.Parse to accept it.
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractZBFileInfoApplyObject = new ExtractZBFileInfoApplyObject();
                // The rowguid from custom is what extractZBFileInfoResult sends back as its only
                // field.
                extractZBFileInfoApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setExtractZBFileInfoApplyObject(extractZBFileInfoApplyObject);
            }
            return response;
        }


		/// <summary>
		/// 提取招标文件信息(获取结果)
		/// </summary>
		public MinonorRentarenSObject extractZBFileInfoResult(ExtractZBFileInfoResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // rowguid alone is checked and posted.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractzbfileinforesult, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            // The payload is read only when the base isSuccess accepts the body and header.
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractZBFileInfoResultObject = new ExtractZBFileInfoResultObject();
                // results comes out of custom as text and is reparsed with JArray.Parse, so it
                // must be a JSON array. An object or a plain string there makes the parse throw
                // instead of producing an empty list.
                extractZBFileInfoResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractZBFileInfoResultObject(extractZBFileInfoResultObject);
            }
            return response;
        }

		/// <summary>
		/// 提取招标文件信息(同步处理)
		/// </summary>
		public MinonorRentarenSObject extractZBFileInfo(ExtractZBFileInfoRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // These are the same inputs as extractZBFileInfoApply, with the same fixed PDF file
            // type. This form posts to the synchronous endpoint.
            requestinfo.Add("attachguid", request.getAttachGuid());
            requestinfo.Add("filetype", ZtbFileTypeEnum.ZtbFileTypeEnumMap["PDF"].ToString());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractzbfileinfo, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractZBFileInfoObject = new ExtractZBFileInfoObject();
                // results must be JSON array text.
                extractZBFileInfoObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractZBFileInfoObject(extractZBFileInfoObject);
            }
            return response;
        }

		/// <summary>
		/// 生成开标流程-提交申请
		/// </summary>
		public MinonorRentarenSObject formatKaiBiaoProcessApply(FormatKaiBiaoProcessApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // The KaiBiao process content is the only field and is passed in as the request holds
            // it. checkParam examines this one key.
            requestinfo.Add("kaibiaoprocess", request.getKaiBiaoProcess());
                
            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatkaibiaoprocessapply, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            // The base isSuccess gates the payload read.
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatKaiBiaoProcessApplyObject = new FormatKaiBiaoProcessApplyObject();
                // The rowguid identifies this apply call. formatKaiBiaoProcessResult sends a field
                // of the same name.
                formatKaiBiaoProcessApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setFormatKaiBiaoProcessApplyObject(formatKaiBiaoProcessApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 生成开标流程-获取结果
		/// </summary>
		public MinonorRentarenSObject formatKaiBiaoProcessResult(FormatKaiBiaoProcessResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // rowguid is the only field sent.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatkaibiaoprocessresult, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatKaiBiaoProcessResultObject = new FormatKaiBiaoProcessResultObject();
                // results is reparsed as a JSON array before it is stored.
                formatKaiBiaoProcessResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setFormatKaiBiaoProcessResultObject(formatKaiBiaoProcessResultObject);
            }
            return response;
        }

		/// <summary>
		/// 生成开标流程(同步处理)
		/// </summary>
		public MinonorRentarenSObject formatKaiBiaoProcess(FormatKaiBiaoProcessRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // This is the same single field as formatKaiBiaoProcessApply, posted to the
            // synchronous endpoint.
            requestinfo.Add("kaibiaoprocess", request.getKaiBiaoProcess());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatkaibiaoprocess, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatKaiBiaoProcessObject = new FormatKaiBiaoProcessObject();
                // This form stores results directly instead of a rowguid.
                formatKaiBiaoProcessObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setFormatKaiBiaoProcessObject(formatKaiBiaoProcessObject);
            }
            return response;
        }

		/// <summary>
		/// 生成评标流程（同步处理）
		/// </summary>
		public MinonorRentarenSObject formatPingBiaoProcess(FormatPingBiaoProcessRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // The PingBiao process content is the only field. It plays the role that
            // kaibiaoprocess plays in the KaiBiao format methods.
            requestinfo.Add("pingbiaoprocess", request.getPingBiaoProcess());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatpingbiaoprocess, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatPingBiaoProcessObject = new FormatPingBiaoProcessObject();
                // results must be JSON array text for JArray.Parse.
                formatPingBiaoProcessObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setFormatPingBiaoProcessObject(formatPingBiaoProcessObject);
            }
            return response;
        }

		/// <summary>
		/// 生成评标流程-提交申请
		/// </summary>
		public MinonorRentarenSObject formatPingBiaoProcessApply(FormatPingBiaoProcessApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // This is the same single field as formatPingBiaoProcess, posted to the apply
            // endpoint.
            requestinfo.Add("pingbiaoprocess", request.getPingBiaoProcess());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatpingbiaoprocessapply, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatPingBiaoProcessApplyObject = new FormatPingBiaoProcessApplyObject();
                // The rowguid is kept for formatPingBiaoProcessResult.
                formatPingBiaoProcessApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setFormatPingBiaoProcessApplyObject(formatPingBiaoProcessApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 生成评标流程-获取结果
		/// </summary>
		public MinonorRentarenSObject formatPingBiaoProcessResult(FormatPingBiaoProcessResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // Only rowguid is validated and posted.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.formatpingbiaoprocessresult, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var formatPingBiaoProcessResultObject = new FormatPingBiaoProcessResultObject();
                // results is reparsed as an array and stored on the response.
                formatPingBiaoProcessResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setFormatPingBiaoProcessResultObject(formatPingBiaoProcessResultObject);
            }
            return response;
        }

         /// <summary>
		/// 提取试卷评审项(同步处理)
		/// </summary>
		 public MinonorRentarenSObject extractPingShenItem(ExtractPingShenItemRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            requestinfo.Add("attachguid", request.getAttachGuid());
            // Unlike the ZB file methods, filetype comes from the request here, so a blank value
            // is left for checkParam to judge.
            requestinfo.Add("filetype", request.getFileType());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingshenitem, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            // The base isSuccess gates the read of custom.
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingShenItemObject = new ExtractPingShenItemObject();
                // results must parse as a JSON array.
                extractPingShenItemObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractPingShenItemObject(extractPingShenItemObject);
            }
            return response;
        }

		/// <summary>
		/// 提取试卷评审项-提交申请(异步处理)
		/// </summary>
		 public MinonorRentarenSObject extractPingShenItemApply(ExtractPingShenItemApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // These are the same two fields as extractPingShenItem, posted to the apply endpoint.
            requestinfo.Add("attachguid", request.getAttachGuid());
            requestinfo.Add("filetype", request.getFileType());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingshenitemapply, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingShenItemApplyObject = new ExtractPingShenItemApplyObject();
                // The rowguid from this reply is the input extractPingShenItemResult expects.
                extractPingShenItemApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setExtractPingShenItemApplyObject(extractPingShenItemApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 提取试卷评审项-获取结果
		/// </summary>
		 public MinonorRentarenSObject extractPingShenItemResult(ExtractPingShenItemResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // rowguid is the only field.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extractpingshenitemresult, requestinfo);
            //创建返回是否成功模型
            var header = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, header, jsonResult);
            if (isSuccess(jsonResponse, header)) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractPingShenItemResultObject = new ExtractPingShenItemResultObject();
                // results is reparsed as a JSON array.
                extractPingShenItemResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractPingShenItemResultObject(extractPingShenItemResultObject);
            }
            return response;
        }

		/// <summary>
		/// 试卷评审项匹配结果（同步处理）
		/// </summary>
		public MinonorRentarenSObject matchPingShenItemResult(MatchPingShenItemResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // Only rowguid is sent. It pairs with the rowguid that matchPingShenItemApply reads
            // back.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchpingshenitemresult, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Inline success test, because the header local is named isSuccess and hides the
            // inherited method. The body must be present and the code must equal the enum value
            // for 成功.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchPingShenItemResultObject = new MatchPingShenItemResultObject();
                // results is taken as a JSON array.
                matchPingShenItemResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setMatchPingShenItemResultObject(matchPingShenItemResultObject);
            }
            return response;
        }

		/// <summary>
		/// 公示项目匹配结果（同步处理）
		/// </summary>
		public MinonorRentarenSObject matchGongShiResult(MatchGongShiResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // rowguid is the only field, matching the value that matchGongShiApply reads back.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchgongshiresult, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // This is the same inline test as matchPingShenItemResult. Without a body or a success
            // code, only the header is returned.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchGongShiResultObject = new MatchGongShiResultObject();
                // results must be array text for JArray.Parse.
                matchGongShiResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setMatchGongShiResultObject(matchGongShiResultObject);
            }
            return response;
        }

		/// <summary>
		/// 试卷评审项匹配（异步处理）
		/// </summary>
		 public MinonorRentarenSObject matchPingShenItemApply(MatchPingShenItemApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // questions is the single field and is passed as the request holds it. Its content is
            // not inspected here beyond checkParam.
            requestinfo.Add("questions", request.getQuestions());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchpingshenitemapply, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Inline success test using the header local named isSuccess.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchPingShenItemApplyObject = new MatchPingShenItemApplyObject();
                // The returned rowguid is what matchPingShenItemResult sends.
                matchPingShenItemApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setMatchPingShenItemApplyObject(matchPingShenItemApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 试卷评审项匹配(同步处理)
		/// </summary>
		 public MinonorRentarenSObject matchPingShenItem(MatchPingShenItemRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // This is the same questions field as matchPingShenItemApply. The synchronous endpoint
            // returns results in place of a rowguid.
            requestinfo.Add("questions", request.getQuestions());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchpingshenitem, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchPingShenItemObject = new MatchPingShenItemObject();
                // results is reparsed as a JSON array.
                matchPingShenItemObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setMatchPingShenItemObject(matchPingShenItemObject);
            }
            return response;
        }

		/// <summary>
		/// 公示项目匹配（异步处理）
		/// </summary>
		 public MinonorRentarenSObject matchGongShiApply(MatchGongShiApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // questions is the only field. This call submits the GongShi match and gets back a
            // rowguid.
            requestinfo.Add("questions", request.getQuestions());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchgongshiapply, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // The payload is read only when the body exists and the code equals the 成功 enum value.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchGongShiApplyObject = new MatchGongShiApplyObject();
                // The rowguid is kept for matchGongShiResult.
                matchGongShiApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setMatchGongShiApplyObject(matchGongShiApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 公示项目匹配（同步处理）
		/// </summary>
		public MinonorRentarenSObject matchGongShi(MatchGongShiRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // This is the same questions field as matchGongShiApply, posted to the synchronous
            // endpoint.
            requestinfo.Add("questions", request.getQuestions());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.matchgongshi, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var matchGongShiObject = new MatchGongShiObject();
                // results is stored as a parsed JSON array.
                matchGongShiObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setMatchGongShiObject(matchGongShiObject);
            }
            return response;
        }

		/// <summary>
		/// 提取提报陪标内容(申请提交)
		/// </summary>
		public MinonorRentarenSObject extractTBPartsApply(ExtractTBPartsApplyRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // This request carries two attachment guids, one Word and one PDF, and both go to
            // checkParam together. A blank value in either one can stop the call before posting.
            requestinfo.Add("wordattachguid", request.getWordattachguid());
            requestinfo.Add("pdfattachguid", request.getPdfattachguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extracttbpartsapply, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // Inline success test, because the header local is named isSuccess.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractTBPartsApplyObject = new ExtractTBPartsApplyObject();
                // The rowguid from this reply is the single field extractTBPartsResult sends.
                extractTBPartsApplyObject.setRowguid(getJSONString("rowguid", custom));
                response.setExtractTBPartsApplyObject(extractTBPartsApplyObject);
            }
            return response;
        }

		/// <summary>
		/// 提取提报陪标内容
		/// </summary>
		public MinonorRentarenSObject extractTBPartsResult(ExtractTBPartsResultRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // Only rowguid is checked and posted.
            requestinfo.Add("rowguid", request.getRowguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extracttbpartsresult, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // The payload is read only when the parsed body is present and the code matches the
            // success value.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractTBPartsResultObject = new ExtractTBPartsResultObject();
                // results must be JSON array text, otherwise JArray.Parse throws.
                extractTBPartsResultObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractTBPartsResultObject(extractTBPartsResultObject);
            }
            return response;
        }

		/// <summary>
		/// 提取投标时需要提供的陪标内容(同步处理)
		/// </summary>
		public MinonorRentarenSObject extractTBParts(ExtractTBPartsRequest request) {
            //声明响应模型
            var response = new MinonorRentarenSObject();
            //请求模型为空
            if (request == null) {
                // A null request returns the setErrorRequest header.
                return setErrorRequest(response);
            }
            //校验必要参数
            var requestinfo = new Dictionary<string, object>();
            // These are the same Word and PDF guids as extractTBPartsApply, posted to the
            // synchronous endpoint, which returns results directly.
            requestinfo.Add("wordattachguid", request.getWordattachguid());
            requestinfo.Add("pdfattachguid", request.getPdfattachguid());

            String res = checkParam(requestinfo);
            //如果结果不为空，封装错误请求，返回
            if (StringUtil.isNotBlank(res)) {
                response.setHeader(getHeader(res, "param"));
                return response;
            }

            //调用接口，获取返回结果
            String jsonResult = post(DCConfig.extracttbparts, requestinfo);
            //创建返回是否成功模型
            var isSuccess = new MinonorRentarenSHeader();
            var jsonResponse = getHeader(response, isSuccess, jsonResult);
            // This is the same two-part success test as the other methods that name their header
            // local isSuccess.
            if (jsonResponse != null && toStringValueReturnEnum("成功").Equals(isSuccess.getCode())) {
                var custom = JObject.Parse(jsonResponse["custom"].ToString());
                var extractTBPartsObject = new ExtractTBPartsObject();
                // results is reparsed as a JSON array and attached to the response.
                extractTBPartsObject.setResults(JArray.Parse(getJSONString("results", custom)));
                response.setExtractTBPartsObject(extractTBPartsObject);
            }
            // On any non-success path the response carries only the header set by getHeader, and
            // no ExtractTBPartsObject.
            return response;
        }
    }
}
