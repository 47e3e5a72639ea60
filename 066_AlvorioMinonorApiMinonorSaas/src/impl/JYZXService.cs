/*
 * Wraps a family of remote data endpoints behind methods that each return a
 * MinonorRentarenSObject. Every method follows one pipeline: build a string-keyed dictionary from
 * the request, pass the required entries to checkParam, append any optional entries, send the
 * dictionary with post (or postEncrypted for attachments) to an address from DCConfig, and hand
 * the raw reply to getFrameHeader or the three-argument getHeader together with a freshly created
 * header object. Only when that call returns a non-null JObject and the header code equals the
 * success code does a method dig into the data node and attach typed objects to the result. Apart
 * from the service names set in the constructor, the only instance state the calls share is the IV
 * and SECRET pair loaded by init, which the enterprise-space readers pass on to builders obtained
 * from EnterpriseFactory. The announcement methods at the end are one-line wrappers that pick a
 * category code and delegate to getGonggaoList or getGonggaoDetail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.ztb.api.client.config;
using Alvorio.Minonor.Api.ztb.api.client.exception;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Alvorio.Minonor.Api.iface;
using Newtonsoft.Json.Linq;


namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
	/// <summary>
	/// Client for the chain-record, enterprise-space and announcement endpoints. Every public call
	/// returns an MinonorRentarenSObject rather than throwing for a bad request: a null request or a failed
	/// parameter check comes back as a header-only result. Callers must read the header code before
	/// reading any list or object.
	/// </summary>
	public class JYZXService : DCBaseApi, IJYZXService
	{
		/// <summary>
		/// Secret half of the key pair handed to getEnterpriseObject by every enterprise-space
		/// reader; it stays null until init finds a non-blank value, and init reloads it only while
		/// it or IV is blank.
		/// </summary>
		private string SECRET;

		/// <summary>
		/// Companion value to SECRET; init assigns both in the same block and checks both together,
		/// so the two always come from the same client configuration object.
		/// </summary>
		private string IV;

		/// <summary>
		/// Sets the service and sub-service names through lookup tables keyed by resource strings,
		/// then calls init. Because init throws when the configuration lacks an IV or secret, the
		/// exception escapes the constructor and no instance is returned, so an existing
		/// JYZXService always went through a successful init.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JYZXService()
		{
			// The names are assigned to inherited fields before init runs, so they are in place
			// before any request method of this instance can post.
			saasServiceName = ServiceName.ServiceNameMap[StringResources.Get(8280)].ToString();
			saasSubServiceName = SubServiceName.SubServiceNameMap[StringResources.Get(8344)].ToString();
			init();
		}

		/// <summary>
		/// Loads the IV and SECRET pair from the client configuration when either is blank; once
		/// both are set, further calls only perform the two blank checks and change nothing. It is
		/// public, so it can also be called again after construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void init()
		{
			// Blank on either side triggers a reload of both, so a pair where only one value was
			// set is replaced as a whole rather than patched.
			if (StringUtil.isBlank(IV) || StringUtil.isBlank(SECRET))
			{
				// getMinonorClient is a static member of the base class; both values are read from
				// the single object it returns.
				ApiClientProperties.Client minonorClient = DCBaseApi.getMinonorClient();
				IV = minonorClient.getEpaasClientIv();
				SECRET = minonorClient.getEpaasClientSecret();
				// Checked again after loading: a configuration without both values raises
				// ApiClientException here, and when this runs inside the constructor that aborts
				// construction of the service.
				if (StringUtil.isBlank(IV) || StringUtil.isBlank(SECRET))
				{
					throw new ApiClientException(StringResources.Get(13682));
				}
			}
		}

		/// <summary>
		/// Queries chain records for units: posts the condition and grid maps and, on a success
		/// code, turns every element of the list under the data node into a DanWeiBasicObject set
		/// on the result. A null request or a failed checkParam returns before any network call,
		/// and a non-success reply returns without any list being set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject GetChainDanWei(ChainRequest request)
		{
			// Created before the null check so that every exit, including the early error returns,
			// hands back the same kind of object for the caller to inspect.
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				// setErrorRequest is the shared path for a null request; its result is returned
				// directly, so no dictionary is built and nothing is posted.
				return setErrorRequest(minonorRentarenSObject);
			}
			// Both maps go through checkParam below, so whatever it rejects in either map stops
			// the call before post.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			// A non-empty message from checkParam is treated as failure; an empty or null string
			// lets the call continue to post.
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				// The message is wrapped by the two-argument getHeader together with a fixed code
				// resource, and the result carries that header and nothing else.
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// post sends the dictionary to the chain-unit address from DCConfig and returns the
			// raw reply text that getFrameHeader parses next.
			string content = post(DCConfig.getChainDanWei, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// getFrameHeader receives both the result and the new header; the header's code is
			// what the success check reads afterwards, and the returned JObject is the parsed
			// reply that the data is taken from.
			JObject frameHeader = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			// Both conditions must hold: a null JObject or any code other than the success code
			// skips parsing, so the caller sees a result with no list rather than an empty one.
			if (frameHeader != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				// The data node is read by key, rendered to text and parsed again as an object; a
				// missing key makes the indexer yield null, and calling ToString on it throws
				// NullReferenceException out of this method.
				JObject jObject = JObject.Parse(((object)frameHeader[StringResources.Get(3618)]).ToString());
				// The record list under the data node is parsed the same way, so a value that is
				// not a JSON array throws from JArray.Parse instead of being skipped.
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(11210)]).ToString());
				DanWeiBasicObject danWeiBasicObject = null;
				List<DanWeiBasicObject> list = new List<DanWeiBasicObject>();
				int i = 0;
				// The count is read once before looping; the array is not modified inside the
				// loop, so the cached bound stays equal to its length.
				for (int count = jArray.Count; i < count; i++)
				{
					// Each element is reparsed as a JObject, so an element that is not an object
					// throws and aborts the whole call with no partial list set on the result.
					JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
					danWeiBasicObject = new DanWeiBasicObject();
					// Most fields use getJSONString; the certificate date uses getString and the
					// registered capital getObject, so those two pass through different base-class
					// readers and the capital keeps whatever type getObject returns.
					danWeiBasicObject.setArea(getJSONString(StringResources.Get(13908), jObject2));
					danWeiBasicObject.setCertificate_date(getString(StringResources.Get(13920), jObject2));
					danWeiBasicObject.setCompanytypecode(getJSONString(StringResources.Get(13956), jObject2));
					danWeiBasicObject.setCompanytypename(getJSONString(StringResources.Get(13990), jObject2));
					danWeiBasicObject.setCountry_region(getJSONString(StringResources.Get(14024), jObject2));
					danWeiBasicObject.setCountry_region_name(getJSONString(StringResources.Get(14056), jObject2));
					danWeiBasicObject.setEstablish_date(getJSONString(StringResources.Get(14098), jObject2));
					danWeiBasicObject.setIndustryname(getJSONString(StringResources.Get(14130), jObject2));
					danWeiBasicObject.setIndustrytype(getJSONString(StringResources.Get(12596), jObject2));
					danWeiBasicObject.setLegal_address(getJSONString(StringResources.Get(14158), jObject2));
					danWeiBasicObject.setLegal_code(getJSONString(StringResources.Get(14188), jObject2));
					danWeiBasicObject.setLegal_idcard(getJSONString(StringResources.Get(14212), jObject2));
					danWeiBasicObject.setLegal_mobile(getJSONString(StringResources.Get(14240), jObject2));
					danWeiBasicObject.setLegal_name(getJSONString(StringResources.Get(14268), jObject2));
					danWeiBasicObject.setLegal_represent(getJSONString(StringResources.Get(14292), jObject2));
					danWeiBasicObject.setLicense_end_date(getJSONString(StringResources.Get(14326), jObject2));
					danWeiBasicObject.setReg_capital(getObject(StringResources.Get(14362), jObject2));
					danWeiBasicObject.setRegion_code(getJSONString(StringResources.Get(14388), jObject2));
					danWeiBasicObject.setRegistrar(getJSONString(StringResources.Get(14414), jObject2));
					danWeiBasicObject.setRowguid(getJSONString(StringResources.Get(2052), jObject2));
					danWeiBasicObject.setXukefanwei(getJSONString(StringResources.Get(14436), jObject2));
					danWeiBasicObject.setZhucedate(getJSONString(StringResources.Get(14460), jObject2));
					danWeiBasicObject.setInserttime(getJSONString(StringResources.Get(14482), jObject2));
					danWeiBasicObject.setDatakey(getJSONString(StringResources.Get(2590), jObject2));
					// Rows are appended in array order, so list positions match positions in the
					// reply.
					list.Add(danWeiBasicObject);
				}
				// Set whenever the success branch runs, so a reply with an empty array yields an
				// empty list rather than no list.
				minonorRentarenSObject.setDanweibasiclst(list);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Same flow as GetChainDanWei against DCConfig.getChainJSGCZhongBiao, producing one
		/// JSGCDanWeiZhongBiaoObject per array element. Validation, the success gate and the
		/// data-node keys are identical, so the two methods fail in the same ways on null requests,
		/// rejected maps and malformed replies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainJSGCZhongBiao(ChainRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			// Only the condition and grid maps are validated and sent; no other request field
			// reaches the payload.
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.getChainJSGCZhongBiao, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject frameHeader = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			// The success gate is the same as in the other chain queries: a null JObject or
			// non-success code leaves the result without a list.
			if (frameHeader != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)frameHeader[StringResources.Get(3618)]).ToString());
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(11210)]).ToString());
				JSGCDanWeiZhongBiaoObject jSGCDanWeiZhongBiaoObject = null;
				List<JSGCDanWeiZhongBiaoObject> list = new List<JSGCDanWeiZhongBiaoObject>();
				int i = 0;
				// The bound is cached before the loop, and each pass reparses one element, so one
				// non-object element stops the whole conversion.
				for (int count = jArray.Count; i < count; i++)
				{
					JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
					jSGCDanWeiZhongBiaoObject = new JSGCDanWeiZhongBiaoObject();
					jSGCDanWeiZhongBiaoObject.setAddress(getJSONString(StringResources.Get(14506), jObject2));
					jSGCDanWeiZhongBiaoObject.setApprovalnumber(getJSONString(StringResources.Get(14522), jObject2));
					// Bid amount here, and limit time below, go through getObject and keep their
					// non-string form; the neighbouring fields are read as strings.
					jSGCDanWeiZhongBiaoObject.setBid_amount(getObject(StringResources.Get(14554), jObject2));
					jSGCDanWeiZhongBiaoObject.setBid_section_code(getJSONString(StringResources.Get(14578), jObject2));
					jSGCDanWeiZhongBiaoObject.setBid_section_name(getJSONString(StringResources.Get(14614), jObject2));
					jSGCDanWeiZhongBiaoObject.setContributionscale(getJSONString(StringResources.Get(14650), jObject2));
					jSGCDanWeiZhongBiaoObject.setFund_source(getJSONString(StringResources.Get(14688), jObject2));
					jSGCDanWeiZhongBiaoObject.setLimite_time(getObject(StringResources.Get(14714), jObject2));
					jSGCDanWeiZhongBiaoObject.setNoticeenddate(getJSONString(StringResources.Get(14740), jObject2));
					jSGCDanWeiZhongBiaoObject.setProjectjiaoyitype(getJSONString(StringResources.Get(11690), jObject2));
					jSGCDanWeiZhongBiaoObject.setProjectcode(getJSONString(StringResources.Get(14770), jObject2));
					jSGCDanWeiZhongBiaoObject.setProjectname(getJSONString(StringResources.Get(14796), jObject2));
					jSGCDanWeiZhongBiaoObject.setRegion_code(getJSONString(StringResources.Get(14388), jObject2));
					jSGCDanWeiZhongBiaoObject.setRegion_name(getJSONString(StringResources.Get(14822), jObject2));
					jSGCDanWeiZhongBiaoObject.setRowguid(getJSONString(StringResources.Get(2052), jObject2));
					jSGCDanWeiZhongBiaoObject.setTender_code(getJSONString(StringResources.Get(14848), jObject2));
					jSGCDanWeiZhongBiaoObject.setTenderer_name(getJSONString(StringResources.Get(14874), jObject2));
					jSGCDanWeiZhongBiaoObject.setUrl(getJSONString(StringResources.Get(12780), jObject2));
					jSGCDanWeiZhongBiaoObject.setWin_bidder_code(getJSONString(StringResources.Get(14904), jObject2));
					jSGCDanWeiZhongBiaoObject.setWin_bidder_name(getJSONString(StringResources.Get(14938), jObject2));
					jSGCDanWeiZhongBiaoObject.setInserttime(getJSONString(StringResources.Get(14482), jObject2));
					jSGCDanWeiZhongBiaoObject.setSectionclassifycode(getJSONString(StringResources.Get(14972), jObject2));
					// From this field on the reader switches to getString; the datakey is read
					// with getString here, while the other chain methods read it with
					// getJSONString, so a change to either base-class helper affects these fields
					// differently.
					jSGCDanWeiZhongBiaoObject.setNotice_send_time(getString(StringResources.Get(15014), jObject2));
					jSGCDanWeiZhongBiaoObject.setDatakey(getString(StringResources.Get(2590), jObject2));
					jSGCDanWeiZhongBiaoObject.setWinningbidinfo(getString(StringResources.Get(15050), jObject2));
					jSGCDanWeiZhongBiaoObject.setProjectjytype(getString(StringResources.Get(15082), jObject2));
					jSGCDanWeiZhongBiaoObject.setTender_agency_name(getString(StringResources.Get(15112), jObject2));
					jSGCDanWeiZhongBiaoObject.setTender_agency_code(getString(StringResources.Get(15152), jObject2));
					list.Add(jSGCDanWeiZhongBiaoObject);
				}
				// Stored through setJsgcdwzblst whenever the success branch runs, so an empty
				// reply array gives an empty list.
				minonorRentarenSObject.setJsgcdwzblst(list);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Same flow as the other chain queries, posting to DCConfig.getChainJSGCContract and
		/// building one JSGCContractObject per array element; the request, validation and reply
		/// keys match GetChainDanWei.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainJSGCContract(ChainRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.getChainJSGCContract, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject frameHeader = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (frameHeader != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)frameHeader[StringResources.Get(3618)]).ToString());
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(11210)]).ToString());
				JSGCContractObject jSGCContractObject = null;
				List<JSGCContractObject> list = new List<JSGCContractObject>();
				int i = 0;
				// Loop bound taken once; elements are converted strictly in order and none are
				// filtered out.
				for (int count = jArray.Count; i < count; i++)
				{
					JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
					jSGCContractObject = new JSGCContractObject();
					// Bid amount and, below, contract price go through getObject; all other
					// fields, including the signing time, are read with getJSONString.
					jSGCContractObject.setBid_amount(getObject(StringResources.Get(14554), jObject2));
					jSGCContractObject.setBid_section_code(getJSONString(StringResources.Get(14578), jObject2));
					jSGCContractObject.setBid_section_name(getJSONString(StringResources.Get(14614), jObject2));
					jSGCContractObject.setBidder_code(getJSONString(StringResources.Get(15192), jObject2));
					jSGCContractObject.setBidder_name(getJSONString(StringResources.Get(15218), jObject2));
					jSGCContractObject.setContract_price(getObject(StringResources.Get(15244), jObject2));
					jSGCContractObject.setContract_sign_time(getJSONString(StringResources.Get(15276), jObject2));
					jSGCContractObject.setProjectcode(getJSONString(StringResources.Get(14770), jObject2));
					jSGCContractObject.setProjectname(getJSONString(StringResources.Get(14796), jObject2));
					jSGCContractObject.setRowguid(getJSONString(StringResources.Get(2052), jObject2));
					jSGCContractObject.setInserttime(getJSONString(StringResources.Get(14482), jObject2));
					// The region code is read with resource key 15316 here, while the other chain
					// readers fill their region code from key 14388, so this type takes it from a
					// different reply field.
					jSGCContractObject.setRegioncode(getJSONString(StringResources.Get(15316), jObject2));
					jSGCContractObject.setDatakey(getJSONString(StringResources.Get(2590), jObject2));
					list.Add(jSGCContractObject);
				}
				// Attached on every success, even when the array was empty.
				minonorRentarenSObject.setJsgccontractlst(list);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Same flow against DCConfig.getChainZFCGZhongBiao, building one ZFCGDanWeiZhongBiaoObject
		/// per array element; request shape, validation and success gate match the other chain
		/// queries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainZFCGZhongBiao(ChainRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.getChainZFCGZhongBiao, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject frameHeader = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (frameHeader != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)frameHeader[StringResources.Get(3618)]).ToString());
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(11210)]).ToString());
				ZFCGDanWeiZhongBiaoObject zFCGDanWeiZhongBiaoObject = null;
				List<ZFCGDanWeiZhongBiaoObject> list = new List<ZFCGDanWeiZhongBiaoObject>();
				int i = 0;
				// The array length is captured once; each iteration reparses one element and fills
				// a fresh object.
				for (int count = jArray.Count; i < count; i++)
				{
					JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
					zFCGDanWeiZhongBiaoObject = new ZFCGDanWeiZhongBiaoObject();
					// The address comes from resource key 15340 here, whereas the JSGC winning-bid
					// rows use key 14506, so the two row types read address from different reply
					// fields.
					zFCGDanWeiZhongBiaoObject.setAddress(getJSONString(StringResources.Get(15340), jObject2));
					zFCGDanWeiZhongBiaoObject.setApprovalnumber(getJSONString(StringResources.Get(14522), jObject2));
					zFCGDanWeiZhongBiaoObject.setContributionscale(getJSONString(StringResources.Get(14650), jObject2));
					zFCGDanWeiZhongBiaoObject.setFund_source(getJSONString(StringResources.Get(14688), jObject2));
					zFCGDanWeiZhongBiaoObject.setLimite_time(getObject(StringResources.Get(14714), jObject2));
					zFCGDanWeiZhongBiaoObject.setProjectjiaoyitype(getJSONString(StringResources.Get(11690), jObject2));
					zFCGDanWeiZhongBiaoObject.setPublicityendtime(getJSONString(StringResources.Get(15358), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchase_project_code(getJSONString(StringResources.Get(15394), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchase_project_name(getJSONString(StringResources.Get(15440), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchase_section_name(getJSONString(StringResources.Get(15486), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchase_section_code(getJSONString(StringResources.Get(15532), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchaser_code(getJSONString(StringResources.Get(15578), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchaser_name(getJSONString(StringResources.Get(15610), jObject2));
					zFCGDanWeiZhongBiaoObject.setRegion_code(getJSONString(StringResources.Get(14388), jObject2));
					zFCGDanWeiZhongBiaoObject.setRegion_name(getJSONString(StringResources.Get(14822), jObject2));
					zFCGDanWeiZhongBiaoObject.setRowguid(getJSONString(StringResources.Get(2052), jObject2));
					zFCGDanWeiZhongBiaoObject.setUrl(getJSONString(StringResources.Get(12780), jObject2));
					// The winning price, like the limit time above, goes through getObject; the
					// other fields of this row are read with getJSONString.
					zFCGDanWeiZhongBiaoObject.setWin_bid_price(getObject(StringResources.Get(15642), jObject2));
					zFCGDanWeiZhongBiaoObject.setWinningbidder_code(getJSONString(StringResources.Get(15672), jObject2));
					zFCGDanWeiZhongBiaoObject.setWinningbidder_name(getJSONString(StringResources.Get(15712), jObject2));
					zFCGDanWeiZhongBiaoObject.setInserttime(getJSONString(StringResources.Get(14482), jObject2));
					zFCGDanWeiZhongBiaoObject.setDatakey(getJSONString(StringResources.Get(2590), jObject2));
					zFCGDanWeiZhongBiaoObject.setWin_bid_bulletin_start_time(getJSONString(StringResources.Get(15752), jObject2));
					zFCGDanWeiZhongBiaoObject.setWinningbidinfo(getJSONString(StringResources.Get(15050), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchaser_agency_name(getJSONString(StringResources.Get(15050), jObject2));
					zFCGDanWeiZhongBiaoObject.setPurchaser_agency_code(getJSONString(StringResources.Get(15050), jObject2));
					list.Add(zFCGDanWeiZhongBiaoObject);
				}
				// Stored through setZfcgdwzblst whenever the success branch runs.
				minonorRentarenSObject.setZfcgdwzblst(list);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Uploads an attachment to an enterprise space: five request fields are validated and sent
		/// through postEncrypted together with the file path from the request. The file path itself
		/// is not given to checkParam, and the reply is used only to fill the result; no data node
		/// is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject addAttachInfo(AddSpaceAttachRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			// Credit code, unit type, attach code, attach name and data type are all required,
			// since checkParam sees the whole dictionary before anything is sent.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15834), request.getDanweitype());
			dictionary.Add(StringResources.Get(11270), request.getAttachcode());
			dictionary.Add(StringResources.Get(15858), request.getAttachname());
			dictionary.Add(StringResources.Get(15882), request.getDatatype());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// Unlike every other method here this one uses postEncrypted, which receives the file
			// path as a separate argument rather than as a dictionary entry.
			string content = postEncrypted(DCConfig.AddSpaceAttach, dictionary, request.getFilepath());
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			// The returned JObject is ignored; whatever getFrameHeader writes into the result is
			// all the caller receives.
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Deletes attachments from an enterprise space: credit code, unit type, data type and the
		/// attachment list are all validated, sent with plain post, and only what getFrameHeader
		/// writes into the result is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject delAttachInfo(DelSpaceAttachRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15834), request.getDanweitype());
			dictionary.Add(StringResources.Get(15882), request.getDatatype());
			// The attachment list is placed in the dictionary as the request returns it, so
			// checkParam and the payload see the same object.
			dictionary.Add(StringResources.Get(11222), request.getAttachlist());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.DelSpaceAttach, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			// No data node is read; success or failure is visible only through the result's
			// header.
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Looks up source tracing for a target table: only the table is validated, the field is
		/// added afterwards, and on success each element of the reply's list becomes a
		/// TracingSourceObject holding its field name and a list of TracingSourceInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getTracingSource(TracingSourceRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15902), request.getTargettable());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// Added after checkParam, so an empty or null target field is posted as it is rather
			// than rejected.
			dictionary.Add(StringResources.Get(15928), request.getTargetfield());
			string content = post(DCConfig.GetTracingSource, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject frameHeader = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (frameHeader != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)frameHeader[StringResources.Get(3618)]).ToString());
				// This endpoint's list sits under data key 11198, not the 11210 key the chain
				// queries read.
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(11198)]).ToString());
				TracingSourceObject tracingSourceObject = null;
				List<TracingSourceObject> list = new List<TracingSourceObject>();
				int i = 0;
				for (int count = jArray.Count; i < count; i++)
				{
					JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
					tracingSourceObject = new TracingSourceObject();
					tracingSourceObject.setTargetfield(getJSONString(StringResources.Get(15928), jObject2));
					// The nested source list is converted by JsonUtil.jsonToList; its second
					// argument is the same resource string the announcement methods pass to
					// ParseExact as the date format. A missing nested key throws
					// NullReferenceException on ToString before the conversion starts.
					List<TracingSourceInfo> objectlst = JsonUtil.jsonToList<TracingSourceInfo>(((object)jObject2[StringResources.Get(15954)]).ToString(), StringResources.Get(15978));
					tracingSourceObject.setSourceInfos(objectlst);
					list.Add(tracingSourceObject);
				}
				minonorRentarenSObject.setTracingSourcelst(list);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reads the basic-information record of an enterprise space: credit code and a fixed data
		/// type are validated, unit type and the two maps are appended unchecked, and on success
		/// the parsed reply is handed with SECRET and IV to a builder from EnterpriseFactory. The
		/// built EnterpriseObject is the only data attached to the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getDanWeiBasicInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			// Every enterprise reader posts to GetSpaceBaseInfo with the same set of keys, so this
			// data-type value from DataNoEnum is the only payload field that differs between them.
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8472)].ToString());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// Appended after validation, so unit type, condition map and grid map are optional
			// here, unlike the other enterprise readers, which validate the unit type.
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// This reader uses getFrameHeader, while the other enterprise readers use the
			// three-argument getHeader; in both cases the header passed in is what the next line
			// checks.
			JObject header = getFrameHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				// The factory key selects the builder; each enterprise reader passes its own key,
				// and the builder receives the whole parsed reply plus the key pair loaded by
				// init.
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16020));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writes the basic-information record: credit code, the same fixed data type as
		/// getDanWeiBasicInfo, the row guid and the data payload are all validated, posted to
		/// setSpaceBaseInfo, and only the outcome written by getFrameHeader is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setDanWeiBasicInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8472)].ToString());
			// The row guid and data payload are required on every setter in this class, next to
			// the credit code and data type.
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// Every setter posts to this same endpoint with the same keys; only the data-type
			// value differs between them.
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writes the record whose data type uses key 8498, the same value getZbrExtendInfo sends,
		/// through the shared setSpaceBaseInfo path with all four entries validated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setZbrExtendInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			// Getting this data type wrong would direct the write at a different record set, since
			// it is the only field that tells the setters apart.
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8498)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reads the ZiZhi record: same flow as getDanWeiBasicInfo except that the unit type is
		/// validated along with credit code and data type, and the reply goes through the
		/// three-argument getHeader before reaching the builder picked by this method's factory
		/// key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getZiZhiInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8598)].ToString());
			// Placed before checkParam, so the unit type is mandatory here, unlike in
			// getDanWeiBasicInfo.
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// The condition and grid maps are still optional filters appended after validation.
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// Its header argument is read on the next line, so success depends on this call
			// filling the header it was given.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				// Each reader uses a distinct factory key, so the builder, not this class, decides
				// how the reply and the key pair become an EnterpriseObject.
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16046));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writes the ZiZhi record with the data type used by getZiZhiInfo (key 8598); all four
		/// entries are validated before posting to setSpaceBaseInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setZiZhiInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8598)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8620, identical in flow to getZiZhiInfo: credit code,
		/// data type and unit type are required, filters are optional, and the success reply goes
		/// to the builder for factory key 16072.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getZhiYeZiGeInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8620)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// As in the other readers, a null JObject or a non-success code leaves the result
			// without an EnterpriseObject.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16072));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getZhiYeZiGeInfo through the shared 8620 data type; the four required
		/// entries are the same as for every setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setZhiYeZiGeInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8620)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8632, same steps as the other enterprise readers,
		/// with its builder chosen by factory key 16098.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getCaiWuReportInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8632)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			// A failed check returns before the filters are even added, so a rejected call never
			// posts anything.
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16098));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getCaiWuReportInfo through the 8632 data type, sending credit code,
		/// data type, row guid and data to setSpaceBaseInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setCaiWuReportInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8632)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8654, same validation and filters as the other
		/// readers, built by the factory entry for key 16124.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getBianGengSQInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8654)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// The three-argument getHeader here fills the header whose code is compared next.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16124));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getBianGengSQInfo through the 8654 data type; only the reply header
		/// is kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setBianGengSQInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8654)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8676, with factory key 16150 choosing the builder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getEvaluateInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8676)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			// Credit code, data type and unit type must all pass checkParam before the optional
			// maps are appended.
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16150));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getEvaluateInfo through the 8676 data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setEvaluateInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8676)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8698, built by the factory entry for key 16176 from
		/// the parsed reply and the key pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getPeopleBlackInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8698)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16176));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getPeopleBlackInfo through the 8698 data type; a rejected check
		/// returns the header-only result before posting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setPeopleBlackInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8698)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8724, built by the factory entry for key 16202.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getZhengShuInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8724)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// Success requires both a parsed reply and the success code; otherwise no
			// EnterpriseObject is set.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16202));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getZhengShuInfo through the 8724 data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setZhengShuInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8724)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8752, built by the factory entry for key 16228;
		/// request shape and validation match the other readers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getBlackList(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8752)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16228));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getBlackList through the 8752 data type, posting to the shared
		/// setSpaceBaseInfo endpoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setBlackList(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8752)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8776, built by the factory entry for key 16254.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getUnitBlackInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8776)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16254));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getUnitBlackInfo through the 8776 data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setUnitBlackInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8776)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8798, built by the factory entry for key 16280.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getYeJiInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8798)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16280));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getYeJiInfo through the 8798 data type; row guid and data are
		/// required as for every setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setYeJiInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8798)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8498, the value setZbrExtendInfo writes with, built
		/// by the factory entry for key 16306.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getZbrExtendInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8498)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16306));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8532, built by the factory entry for key 16338;
		/// setTbrExtendInfo writes the same data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getTbrExtendInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8532)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16338));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getTbrExtendInfo through the 8532 data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setTbrExtendInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8532)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Reader for the data type under key 8566, built by the factory entry for key 16370;
		/// setZbdlExtendInfo writes the same data type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getZbdlExtendInfo(EnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditCode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8566)].ToString());
			dictionary.Add(StringResources.Get(15834), request.getDanweiType());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			dictionary.Add(StringResources.Get(13862), request.getConditionMap());
			dictionary.Add(StringResources.Get(13890), request.getGridMap());
			string content = post(DCConfig.GetSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				IDCEnterprise instance = EnterpriseFactory.getInstance(StringResources.Get(16370));
				EnterpriseObject enterpriseObject = instance.getEnterpriseObject(header, SECRET, IV);
				minonorRentarenSObject.setEnterpriseObject(enterpriseObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Writer paired with getZbdlExtendInfo through the 8566 data type, the last of the
		/// enterprise-space setters sharing setSpaceBaseInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject setZbdlExtendInfo(SetEnterpriseRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(15810), request.getCreditcode());
			dictionary.Add(StringResources.Get(15882), DataNoEnum.DataNoEnummap[StringResources.Get(8566)].ToString());
			dictionary.Add(StringResources.Get(2052), request.getRowguid());
			dictionary.Add(StringResources.Get(11210), request.getData());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.setSpaceBaseInfo, dictionary);
			MinonorRentarenSHeader header = new MinonorRentarenSHeader();
			getFrameHeader(minonorRentarenSObject, header, content);
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Fetches an average transaction time for a start time, end time and area code, all three
		/// required; on success one value from the data node is wrapped in an AverageJiaoyiObject
		/// and attached to the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getAverageJiaoyiTime(AverageJiaoyiRequest request)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(16402), request.getStarttime());
			dictionary.Add(StringResources.Get(16424), request.getEndtime());
			dictionary.Add(StringResources.Get(16442), request.getXiaqucode());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.getAverageJiaoyiTime, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// This method also uses the three-argument getHeader; its header is what the success
			// check reads.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)header[StringResources.Get(3618)]).ToString());
				// The value is taken as text with no conversion to a number or duration; a missing
				// key throws NullReferenceException on ToString.
				string text2 = ((object)jObject[StringResources.Get(16464)]).ToString();
				AverageJiaoyiObject averageJiaoyiObject = new AverageJiaoyiObject();
				averageJiaoyiObject.setAveragetime(text2);
				minonorRentarenSObject.setAverageJiaoyiObject(averageJiaoyiObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Shared list query for every announcement category, with the category code passed in as
		/// datano. It validates platform code, category, page index and page size, adds the
		/// optional filters, posts to getAnnouncement, and on success builds a ChainAnnObject
		/// holding the rows, the total count and the derived page total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getGonggaoList(ChainAnnRequest request, string datano)
		{
			// The total count starts at zero and is overwritten only in the success branch, where
			// it is also used for the page total.
			int num = 0;
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			// Platform code, category code, page index and page size are the entries checkParam
			// sees; everything added after the check is optional.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(16490), request.getPlatformcodesearch());
			dictionary.Add(StringResources.Get(11968), datano);
			dictionary.Add(StringResources.Get(16530), request.getPageindex());
			dictionary.Add(StringResources.Get(16552), request.getPagesize());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			// Title and, below, area code are sent only when non-empty, so null and an empty
			// string both mean no filter on that field.
			if (!string.IsNullOrEmpty(request.getGonggaotitle()))
			{
				dictionary.Add(StringResources.Get(16572), request.getGonggaotitle());
			}
			request.getPublicstarttime();
			// The start time is added unconditionally, so its key is present in every payload even
			// when the request holds no value.
			dictionary.Add(StringResources.Get(16600), request.getPublicstarttime());
			request.getPublicendtime();
			// The end time is added the same way, always present in the payload.
			dictionary.Add(StringResources.Get(16634), request.getPublicendtime());
			if (!string.IsNullOrEmpty(request.getAreacode()))
			{
				dictionary.Add(StringResources.Get(16664), request.getAreacode());
			}
			string content = post(DCConfig.getAnnouncement, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				ChainAnnObject chainAnnObject = new ChainAnnObject();
				List<GongGaoInfo> list = new List<GongGaoInfo>();
				JObject jObject = JObject.Parse(((object)header[StringResources.Get(3618)]).ToString());
				// The announcement rows sit under their own data key, distinct from the one the
				// chain queries read.
				JArray jArray = JArray.Parse(((object)jObject[StringResources.Get(16684)]).ToString());
				// The total count must be an integer string: int.Parse throws FormatException
				// otherwise and OverflowException beyond the Int32 range, and neither is caught
				// here.
				num = int.Parse(((object)jObject[StringResources.Get(11152)]).ToString());
				// With an empty array the loop is skipped and setGonggao is never called, while
				// the total count and page total are still set below.
				if (jArray != null && jArray.Count > 0)
				{
					// Any failure while building rows is rethrown as a plain Exception whose
					// message is a fixed prefix followed by the original exception text; rows
					// built so far are discarded.
					try
					{
						for (int i = 0; i < jArray.Count; i++)
						{
							JObject jObject2 = JObject.Parse(((object)jArray[i]).ToString());
							GongGaoInfo gongGaoInfo = new GongGaoInfo();
							gongGaoInfo.setAreacode(getJSONString(StringResources.Get(16664), jObject2));
							gongGaoInfo.setGonggaoguid(getJSONString(StringResources.Get(16702), jObject2));
							gongGaoInfo.setGonggaotitle(getJSONString(StringResources.Get(16572), jObject2));
							gongGaoInfo.setOriginaldate(getJSONString(StringResources.Get(16728), jObject2));
							// The publish date must match the format resource exactly, and it is
							// parsed with the current culture, so culture-sensitive parts of the
							// format follow the machine's settings; a mismatch or missing key
							// lands in the catch below.
							gongGaoInfo.setPublicdate(DateTime.ParseExact(((object)jObject2[StringResources.Get(16756)]).ToString(), StringResources.Get(15978), CultureInfo.CurrentCulture));
							list.Add(gongGaoInfo);
						}
					}
					catch (Exception ex)
					{
						string message = StringResources.Get(16780) + ex;
						throw new Exception(message);
					}
					chainAnnObject.setGonggao(list);
				}
				chainAnnObject.setTotalcount(num);
				int pagesize = request.getPagesize();
				// The page total is the ceiling of count over page size: 45 rows at 10 per page
				// give 45 % 10 = 5, so 4 + 1 = 5 pages; 40 rows give exactly 4; a count of 0 gives
				// 0.
				if (num % pagesize == 0)
				{
					chainAnnObject.setTotalpage(num / pagesize);
				}
				else
				{
					chainAnnObject.setTotalpage(num / pagesize + 1);
				}
				// Attached only on success; otherwise the caller gets the header alone.
				minonorRentarenSObject.setChainAnnObject(chainAnnObject);
			}
			return minonorRentarenSObject;
		}

		/// <summary>
		/// Shared detail query for every announcement category: category code and announcement guid
		/// are required, and on success title, content, original date and area code are read as
		/// strings while the publish date is parsed with the same format and culture as in
		/// getGonggaoList.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getGonggaoDetail(ChainAnnDetailRequest request, string datano)
		{
			MinonorRentarenSObject minonorRentarenSObject = new MinonorRentarenSObject();
			if (request == null)
			{
				return setErrorRequest(minonorRentarenSObject);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(StringResources.Get(11968), datano);
			dictionary.Add(StringResources.Get(16702), request.getGonggaoguid());
			string text = checkParam(dictionary);
			if (!string.IsNullOrEmpty(text))
			{
				minonorRentarenSObject.setHeader(getHeader(text, StringResources.Get(11348)));
				return minonorRentarenSObject;
			}
			string content = post(DCConfig.getAnnouncementDetail, dictionary);
			MinonorRentarenSHeader minonorRentarenSHeader = new MinonorRentarenSHeader();
			// The success gate matches the list query; a failure leaves no detail object on the
			// result.
			JObject header = getHeader(minonorRentarenSObject, minonorRentarenSHeader, content);
			if (header != null && toStringValueReturnEnum(StringResources.Get(7500)).Equals(minonorRentarenSHeader.getCode()))
			{
				JObject jObject = JObject.Parse(((object)header[StringResources.Get(3618)]).ToString());
				ChainAnnDetailObject chainAnnDetailObject = new ChainAnnDetailObject();
				chainAnnDetailObject.setGonggaotitle(getJSONString(StringResources.Get(16572), jObject));
				chainAnnDetailObject.setGonggaocontent(getJSONString(StringResources.Get(16792), jObject));
				chainAnnDetailObject.setOriginaldate(getJSONString(StringResources.Get(16728), jObject));
				chainAnnDetailObject.setAreacode(getJSONString(StringResources.Get(16664), jObject));
				// Only the date parse sits in the try block; a missing or mismatched publish date
				// is rethrown as a plain Exception with the same message prefix as the list
				// method, and no detail object is attached.
				try
				{
					chainAnnDetailObject.setPublicdate(DateTime.ParseExact(((object)jObject[StringResources.Get(16756)]).ToString(), StringResources.Get(15978), CultureInfo.CurrentCulture));
				}
				catch (Exception ex)
				{
					string message = StringResources.Get(16780) + ex;
					throw new Exception(message);
				}
				minonorRentarenSObject.setChainAnnDetailObject(chainAnnDetailObject);
			}
			return minonorRentarenSObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnn(ChainAnnRequest request)
		{
			// The category lookup runs before getGonggaoList sees the request, so it happens even
			// for a null request; the detail method below uses the same key 8820.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(8820)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainTenderAnnQuaInqueryAnnDetail(ChainAnnDetailRequest request)
		{
			// Uses the same category key as getChainTenderAnnQuaInqueryAnn, so guids from that
			// list and this lookup refer to one category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(8820)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainWinResultAnn(ChainAnnRequest request)
		{
			// List query for the category under key 8866, shared with getChainWinResultAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(8866)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainWinResultAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainWinResultAnn, sending the same 8866 category code with
			// the guid.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(8866)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainPurchaseQualiInqueryAnn(ChainAnnRequest request)
		{
			// List query for the category under key 8902, shared with its detail method below.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(8902)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainPurchaseQualiInqueryAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainPurchaseQualiInqueryAnn through the same 8902 category
			// code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(8902)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainBidDealAnn(ChainAnnRequest request)
		{
			// List query for the category under key 8990; paging and filters are handled entirely
			// by getGonggaoList.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(8990)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainBidDealAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainBidDealAnn through the same 8990 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(8990)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainJsgcAnnChange(ChainAnnRequest request)
		{
			// List query for the category under key 9038, paired with getChainJsgcAnnChangeDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9038)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainJsgcAnnChangeDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainJsgcAnnChange through the same 9038 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9038)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainZfcgAnnChange(ChainAnnRequest request)
		{
			// List query for the category under key 8942, paired with getChainZfcgAnnChangeDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(8942)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainZfcgAnnChangeDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainZfcgAnnChange through the same 8942 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(8942)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainTenderCandidateAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9078, paired with its detail method below.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9078)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainTenderCandidateAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainTenderCandidateAnn through the same 9078 category
			// code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9078)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqTradeAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9116, paired with getChainCqTradeAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9116)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqTradeAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainCqTradeAnn through the same 9116 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9116)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqClarifyAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9152, paired with getChainCqClarifyAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9152)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqClarifyAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainCqClarifyAnn through the same 9152 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9152)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqWinAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9192, paired with getChainCqWinAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9192)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainCqWinAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainCqWinAnn through the same 9192 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9192)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9232, paired with getChainGtAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9232)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainGtAnn through the same 9232 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9232)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtBgAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9272, paired with getChainGtBgAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9272)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtBgAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainGtBgAnn through the same 9272 category code.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9272)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtWinAnn(ChainAnnRequest request)
		{
			// List query for the category under key 9312, paired with getChainGtWinAnnDetail.
			return getGonggaoList(request, JYZXEnum.JYZXEnummap[StringResources.Get(9312)].ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinonorRentarenSObject getChainGtWinAnnDetail(ChainAnnDetailRequest request)
		{
			// Detail counterpart of getChainGtWinAnn; like every wrapper it adds no validation of
			// its own and relies on getGonggaoDetail for the null check and checkParam.
			return getGonggaoDetail(request, JYZXEnum.JYZXEnummap[StringResources.Get(9312)].ToString());
		}
	}
}
