/*
 * Fetches working-day calendars and exchange rates from a remote service and turns each JSON reply
 * into an MinonorRentarenSObject. Each public method follows the same path: reject a null request,
 * build a parameter dictionary, validate it with checkParam, post it to a URL taken from DCConfig,
 * read the reply header, and only when its code equals the success code parse data.dataList into
 * typed objects. The constructor sets the service and sub-service names once per instance before
 * any call. The three working-day methods share one parsing loop, and the exchange-rate method
 * differs only in the fields it reads from each element.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.iface;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.util;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    /// <summary>
    /// Client for the working-day calendar and exchange-rate calls. Every method returns an
    /// MinonorRentarenSObject whose header reports success or the error, and whose result list is set only
    /// on success.
    /// </summary>
    public partial class JYIDPService : DCBaseApi, IJYIDPService
    {
        public JYIDPService() : base()
        {
            // Looks up the JYIDP entry in ServiceNameMap and stores its string form. The
            // sub-service name on the next line comes from SubServiceNameMap with the same key, so
            // the pair always matches.
            this.saasServiceName = RentarenSEnum.ServiceName.ServiceNameMap[RentarenSEnum.ServiceName.JYIDP].ToString();
            this.saasSubServiceName= RentarenSEnum.SubServiceName.SubServiceNameMap[RentarenSEnum.SubServiceName.JYIDP].ToString();
        }
        
        /// <summary>
        ///  13.1获取工作日列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay(WorkingdayRequest request)
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            // A null request goes straight to setErrorRequest, and its return value is the result,
            // so no parameters are built and nothing is posted.
            if (request == null)
                return setErrorRequest(responseClass);

            Dictionary<string, object> dictionary = new Dictionary<string, object>();

            String validateMessage;
            validateMessage = checkParam(dictionary);
            // A non-empty message from checkParam becomes a header with the PARAMERROR code, and
            // the method returns before posting, so the caller gets that header and no working-day
            // list.
            if (!String.IsNullOrEmpty(validateMessage))
            {
                responseClass.setHeader(getHeader(validateMessage, RentarenSEnum.RESPONSE_STATUSCODE.PARAMERROR.ToString()));
                return responseClass;
            }

            String responseJson = post(DCConfig.getWorkingDay_URL, dictionary);
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            // The code reads header.getCode() right after this call, so it depends on the call
            // filling in the header. A null return skips all parsing, and responseClass is
            // returned with only what the call set on it.
            JObject responseObject = getFrameHeader(responseClass, header, responseJson);
            // The SUCCESS enum name goes through toStringValueReturnEnum and is compared with the
            // reply code by string equality. Any other code, or a null code, skips parsing, so
            // error replies come back with a header and no list.
            if (responseObject != null && DCBaseApi.toStringValueReturnEnum(RentarenSEnum.RESPONSE_STATUSCODE.SUCCESS.ToString()).Equals(header.getCode()))
            {

                #region init result
                // The data member is turned back into text and parsed again as a JObject so its
                // properties can be looked up by name.
                JObject resultObject = JObject.Parse(responseObject["data"].ToString());
                // If the reply has no dataList property, the method returns with the success
                // header set and no list, so callers must allow an unset list even on success.
                if (resultObject.Property("dataList") == null || resultObject.Property("dataList").ToString() == "[]")
                {
                    return responseClass;
                }
                JArray resultList = JArray.Parse(resultObject["dataList"].ToString());
                WorkingdayObject workingdayInfo = null;
                List<WorkingdayObject> resultInfos = new List<WorkingdayObject>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    // Each array element is turned into text and parsed again, which gives
                    // getJSONString and getObject a JObject to read from.
                    JObject temp = JObject.Parse(resultList[i].ToString());
                    workingdayInfo = new WorkingdayObject();
                    workingdayInfo.setwDate(getJSONString("wDate", temp));
                    // Both flags are read as objects, turned into text and parsed with
                    // Int32.Parse. For example, isWeekend 1 and isWorkingday 0 give the integers 1
                    // and 0. A value that is not an integer text makes Int32.Parse throw, and that
                    // exception leaves this method.
                    workingdayInfo.setIsWeekend(Int32.Parse(getObject("isWeekend", temp).ToString()));
                    workingdayInfo.setIsWorkingday(Int32.Parse(getObject("isWorkingday", temp).ToString()));
                    resultInfos.Add(workingdayInfo);
                }
                // The list is attached only after every element has parsed, so an exception part
                // way through leaves responseClass with no partial list.
                responseClass.setWorkingdayInfos(resultInfos);
                #endregion init result
            }

            return responseClass;
        }

        /// <summary>
        /// 13.2查询自然年的工作日列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay_Year(WorkingdayRequest request)
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            if (request == null)
                return setErrorRequest(responseClass);

            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // The year from the request is the only parameter here, so checkParam validates just
            // that one key.
            dictionary.Add("year", request.getYear());

            String validateMessage;
            validateMessage = checkParam(dictionary);
            if (!String.IsNullOrEmpty(validateMessage))
            {
                responseClass.setHeader(getHeader(validateMessage, RentarenSEnum.RESPONSE_STATUSCODE.PARAMERROR.ToString()));
                return responseClass;
            }

            // This posts to the year-specific endpoint. The parsing below is the same as in
            // getWorkingDay, so a change to the element format must be made in all three
            // working-day methods.
            String responseJson = post(DCConfig.getWorkingDay_Year_URL, dictionary);
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            JObject responseObject = getFrameHeader(responseClass, header, responseJson);
            if (responseObject != null && DCBaseApi.toStringValueReturnEnum(RentarenSEnum.RESPONSE_STATUSCODE.SUCCESS.ToString()).Equals(header.getCode()))
            {

                #region init result
                JObject resultObject = JObject.Parse(responseObject["data"].ToString());
                if (resultObject.Property("dataList") == null || resultObject.Property("dataList").ToString() == "[]")
                {
                    return responseClass;
                }
                JArray resultList = JArray.Parse(resultObject["dataList"].ToString());
                WorkingdayObject workingdayInfo = null;
                List<WorkingdayObject> resultInfos = new List<WorkingdayObject>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    JObject temp = JObject.Parse(resultList[i].ToString());
                    workingdayInfo = new WorkingdayObject();
                    workingdayInfo.setwDate(getJSONString("wDate", temp));
                    workingdayInfo.setIsWeekend(Int32.Parse(getObject("isWeekend", temp).ToString()));
                    workingdayInfo.setIsWorkingday(Int32.Parse(getObject("isWorkingday", temp).ToString()));
                    resultInfos.Add(workingdayInfo);
                }
                responseClass.setWorkingdayInfos(resultInfos);
                #endregion init result
            }

            return responseClass;
        }

        /// <summary>
        ///  13.3查询某年某月的工作日列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject getWorkingDay_YearAndMonth(WorkingdayRequest request)
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            if (request == null)
                return setErrorRequest(responseClass);

            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("year", request.getYear());
            // Month is added next to year, and checkParam then sees both keys in a single call.
            dictionary.Add("month", request.getMonth());

            String validateMessage;
            validateMessage = checkParam(dictionary);
            if (!String.IsNullOrEmpty(validateMessage))
            {
                responseClass.setHeader(getHeader(validateMessage, RentarenSEnum.RESPONSE_STATUSCODE.PARAMERROR.ToString()));
                return responseClass;
            }

            String responseJson = post(DCConfig.getWorkingDay_YearAndMonth_URL, dictionary);
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            // This method calls the three-argument getHeader rather than getFrameHeader. The null
            // check and the header.getCode() test below use its result in the same way.
            JObject responseObject = getHeader(responseClass, header, responseJson);
            if (responseObject != null && DCBaseApi.toStringValueReturnEnum(RentarenSEnum.RESPONSE_STATUSCODE.SUCCESS.ToString()).Equals(header.getCode()))
            {

                #region init result
                JObject resultObject = JObject.Parse(responseObject["data"].ToString());
                if (resultObject.Property("dataList") == null || resultObject.Property("dataList").ToString() == "[]")
                {
                    return responseClass;
                }
                JArray resultList = JArray.Parse(resultObject["dataList"].ToString());
                WorkingdayObject workingdayInfo = null;
                List<WorkingdayObject> resultInfos = new List<WorkingdayObject>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    JObject temp = JObject.Parse(resultList[i].ToString());
                    workingdayInfo = new WorkingdayObject();
                    workingdayInfo.setwDate(getJSONString("wDate", temp));
                    workingdayInfo.setIsWeekend(Int32.Parse(getObject("isWeekend", temp).ToString()));
                    workingdayInfo.setIsWorkingday(Int32.Parse(getObject("isWorkingday", temp).ToString()));
                    resultInfos.Add(workingdayInfo);
                }
                responseClass.setWorkingdayInfos(resultInfos);
                #endregion init result
            }

            return responseClass;
        }

        /// <summary>
        /// 查询指定日期之前最近一次汇率中间价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject getExchangeRate(ExchangeRateRequest request)
        {
            MinonorRentarenSObject responseClass = new MinonorRentarenSObject();
            if (request == null)
                return setErrorRequest(responseClass);

            Dictionary<string, object> dictionary = new Dictionary<string, object>();

            String validateMessage;
            validateMessage = checkParam(dictionary);
            if (!String.IsNullOrEmpty(validateMessage))
            {
                responseClass.setHeader(getHeader(validateMessage, RentarenSEnum.RESPONSE_STATUSCODE.PARAMERROR.ToString()));
                return responseClass;
            }

            // The exchange-rate endpoint is the DCConfig member getExchangeRate, which has no _URL
            // suffix unlike the working-day ones.
            String responseJson = post(DCConfig.getExchangeRate, dictionary);
            MinonorRentarenSHeader header = new MinonorRentarenSHeader();
            JObject responseObject = getHeader(responseClass, header, responseJson);
            // The success test and the early return for a missing dataList work exactly as in the
            // working-day methods.
            if (responseObject != null && DCBaseApi.toStringValueReturnEnum(RentarenSEnum.RESPONSE_STATUSCODE.SUCCESS.ToString()).Equals(header.getCode()))
            {

                #region init result
                JObject resultObject = JObject.Parse(responseObject["data"].ToString());
                if (resultObject.Property("dataList") == null || resultObject.Property("dataList").ToString() == "[]")
                {
                    return responseClass;
                }
                JArray resultList = JArray.Parse(resultObject["dataList"].ToString());
                ExchangeRateObject exchangeRateInfo = null;
                List<ExchangeRateObject> resultInfos = new List<ExchangeRateObject>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    JObject temp = JObject.Parse(resultList[i].ToString());
                    exchangeRateInfo = new ExchangeRateObject();
                    // Each element gives hbbm and fbdate as strings through getJSONString, and zsj
                    // as a number.
                    exchangeRateInfo.setHbbm(getJSONString("hbbm", temp));
                    // zsj is turned into text and parsed with double.Parse. For example, a zsj of
                    // 6.5 gives the text "6.5" and the value 6.5. Text that double.Parse rejects
                    // throws out of the method.
                    exchangeRateInfo.setZSJ(double.Parse(getObject("zsj", temp).ToString()));
                    exchangeRateInfo.setFBDate(getJSONString("fbdate", temp));
                    resultInfos.Add(exchangeRateInfo);
                }
                // As with the working-day lists, the rates are attached only after the whole array
                // has parsed.
                responseClass.setExchangeRateInfos(resultInfos);
                #endregion init result
            }

            return responseClass;
        }
    }
}
