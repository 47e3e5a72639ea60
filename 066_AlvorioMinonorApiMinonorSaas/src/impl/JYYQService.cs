/*
 * Sends bid section details, evaluation and award results and section indicators to a remote
 * scoring service, and reads indicator sets and computed scores back. Every public method takes
 * the same path: a null request returns early through setErrorRequest; otherwise the request's
 * getters are copied into a keyed dictionary, posted to a DCConfig endpoint, and the reply string
 * is handed to getFrameHeader, which fills the result object's header. Only GetIndex and
 * GetYqScore read the reply body, and only after a success check on that header. The other four
 * methods report their outcome through the header alone.
 */
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.config;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.iface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.impl
{
    /// <summary>
    /// This client sends lot details, evaluation and award results, and lot indicators. It also
    /// fetches scoring indicators and computed scores. Each method returns an MinonorRentarenSObject
    /// holding the reply header and any parsed data.
    /// </summary>
    public class JYYQService : DCBaseApi, IJYYQService
    {
        /// <summary>
        /// The service name and sub-service name are looked up by enum key and stored in fields
        /// inherited from DCBaseApi. Nothing else in this class changes them, so the pair stays
        /// fixed for the life of the instance.
        /// </summary>
        public JYYQService()
        {
            saasServiceName = ServiceName.ServiceNameMap[Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum.ServiceName.JYYQService].ToString();
            saasSubServiceName = SubServiceName.SubServiceNameMap[Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum.SubServiceName.JYYQService_Verify].ToString();
        }

        /// <summary>
        /// 添加标段信息
        /// </summary>
        /// <param name="request"></param> 
        /// <returns></returns>
        public MinonorRentarenSObject AddBiaoDuanInfo(BiaoDuanInfoRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            // A null request is never posted. The caller gets an object prepared by
            // setErrorRequest in place of a reply header.
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                // Keys must stay distinct, because Dictionary.Add throws ArgumentException on a
                // repeated key. Values go in exactly as the getters return them, null included.
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                //标段系统的Guid
                dictionary.Add("biaoduanguid", request.getBiaoduanguid());
                //标段编号
                dictionary.Add("biaoduanno", request.getBiaoduanno());
                //标段名称
                dictionary.Add("biaoduanname", request.getBiaoduanname());
                //法宝编号
                dictionary.Add("fabaono", request.getFabaono());
                //法宝名称
                dictionary.Add("fabaoname", request.getFabaoname());
                //建设单位
                dictionary.Add("jianshedanwei", request.getJianshedanwei());
                //代理公司名称
                dictionary.Add("dailiname", request.getDailiname());
                // 项目交易类型
                dictionary.Add("projectjiaoyitype", request.getProjectjiaoyitype());
                //法宝Guid
                dictionary.Add("fabaoguid", request.getFabaoguid());

                // The endpoint address comes from DCConfig. The raw reply stays a string until
                // getFrameHeader parses it.
                String parseData = post(DCConfig.getPBbdinfos, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                // The parsed response is not used here. The call's outcome is only in the header
                // that getFrameHeader writes into rentarenSObject.
                getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                return rentarenSObject;
            }
        }

        /// <summary>
        /// 数据回写评标结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject AddKpbResult(KpbResultRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                //标段系统的Guid
                dictionary.Add("biaoduanguid", request.getBiaoduanguid());
                //评标开始时间
                dictionary.Add("pbstartdate", request.getPbstartdate());
                //评标结束时间
                dictionary.Add("pbenddate", request.getPbenddate());
                //评标地点
                dictionary.Add("pbaddress", request.getPbaddress());
                //评标类型
                dictionary.Add("pingbiaotype", request.getPingbiaotype());
                //招标控制价
                dictionary.Add("zbkzj", request.getZbkzj());
                //评标内容
                dictionary.Add("pbcontent", request.getPbcontent());
                //代理业务承接部门名称
                dictionary.Add("danweiname", request.getDanweiname());
                // The evaluation result goes to its own endpoint. As in AddBiaoDuanInfo, the
                // parsed reply is discarded and only the header in rentarenSObject tells the
                // caller whether the write back worked.
                String parseData = post(DCConfig.getPBKaiBiaoResult, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                return rentarenSObject;
            }
        }

        /// <summary>
        /// 数据回写定标结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject AddDingBiaoDate(DingBiaoDateRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                //标段系统的Guid
                dictionary.Add("biaoduanguid", request.getBiaoduanguid());
                //定标日期
                dictionary.Add("dbdate", request.getDbdate());

                // Only the section guid and the award date are sent. The outcome is read from the
                // header filled in by getFrameHeader.
                String parseData = post(DCConfig.getDBDate, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                return rentarenSObject;
            }
        }

        /// <summary>
        /// 获取指标集合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject GetIndex(IndexRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                // The only filter sent is isproject, taken as the request's getter returns it.
                dictionary.Add("isproject", request.getIsproject());

                string parseData = post(DCConfig.getIndex, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                JObject response = getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                // The body is read only when getFrameHeader returned a parsed object and the
                // header code equals the string form of the success keyword. For example, if the
                // code is anything else, the method falls through to the final return and the
                // object carries the header but no index list.
                if (response != null && DCBaseApi.toStringValueReturnEnum(SaasKeyWords.true_).Equals(rentarenSHeader.getCode()))
                {
                    // The data member is turned back into text and parsed again as its own
                    // JObject. It therefore has to be a JSON object, or JObject.Parse throws.
                    JObject jObject = JObject.Parse(response[ResponseKeyWords.data].ToString());
                    string Custom_items = JsonUtil.getString(jObject, ResponseKeyWords.custom_items);
                    List<IndexObject> list = new List<IndexObject>();
                    // A null or empty custom_items value still sets an empty list, so a successful
                    // call with no indicators returns a list with zero entries.
                    if (string.IsNullOrEmpty(Custom_items))
                    {
                        rentarenSObject.setIndexInfos(list);
                        return rentarenSObject;
                    }
                    //字段集合
                    JArray dataField = JArray.Parse(jObject[ResponseKeyWords.custom_items].ToString());
                    IndexObject indexInfo = null;
                    // Entries are mapped in array order, so the list keeps the order the service
                    // sent. One new IndexObject is made per element.
                    for (int i = 0; i < dataField.Count; i++)
                    {
                        // Each element is reparsed from its text. An element that is not a JSON
                        // object makes JObject.Parse throw and ends the whole call.
                        JObject dataFieldz = JObject.Parse(dataField[i].ToString());
                        indexInfo = new IndexObject();
                        indexInfo.setRowguid(getJSONString(ResponseKeyWords.rowguid, dataFieldz));
                        indexInfo.setGroupguid(getJSONString(ResponseKeyWords.groupguid, dataFieldz));
                        indexInfo.setDatano(getJSONString(ResponseKeyWords.datano, dataFieldz));
                        indexInfo.setIsable(getJSONString(ResponseKeyWords.isable, dataFieldz));
                        indexInfo.setItem_text(getJSONString(ResponseKeyWords.item_text, dataFieldz));
                        indexInfo.setFormulalevelnewfullname(getJSONString(ResponseKeyWords.formulalevelnewfullname, dataFieldz));
                        indexInfo.setIsproject(getJSONString(ResponseKeyWords.isproject, dataFieldz));
                        indexInfo.setLevelitem_code(getJSONString(ResponseKeyWords.levelitem_code, dataFieldz));
                        indexInfo.setParentcode(getJSONString(ResponseKeyWords.parentcode, dataFieldz));
                        // year is the only field converted from text. Int32.Parse needs a
                        // whole-number string such as "2021" and throws on null or on anything
                        // non-numeric, which aborts the mapping of every remaining entry.
                        indexInfo.setYear(Int32.Parse(getJSONString(ResponseKeyWords.year, dataFieldz)));
                        indexInfo.setItem_code(getJSONString(ResponseKeyWords.item_code, dataFieldz));
                        indexInfo.setItemlevel(getJSONString(ResponseKeyWords.itemlevel, dataFieldz));
                        list.Add(indexInfo);
                    }
                    // The list is set only after every entry parsed, so a failure part way through
                    // never leaves a partial list on the object.
                    rentarenSObject.setIndexInfos(list);

                }
                return rentarenSObject;
            }
        }

        /// <summary>
        /// 计算综合评标分
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject GetYqScore(YqScoreRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                //指标信息
                dictionary.Add("indicators", request.getIndicators());
                //标段编号
                dictionary.Add("biaoduanno", request.getBiaoduanno());

                String parseData = post(DCConfig.getYQScore, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                JObject response = getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                // This is the same success test as in GetIndex. On any other code, the score list
                // is left unset and only the header is returned.
                if (response != null && DCBaseApi.toStringValueReturnEnum(SaasKeyWords.true_).Equals(rentarenSHeader.getCode()))
                {
                    JObject jObject = JObject.Parse(response[ResponseKeyWords.data].ToString());
                    string Custom_items = JsonUtil.getString(jObject, ResponseKeyWords.custom_items);
                    List<JObject> list = new List<JObject>();
                    // An empty custom_items value yields an empty score list rather than an unset
                    // one.
                    if (string.IsNullOrEmpty(Custom_items))
                    {
                        rentarenSObject.setScorelist(list);
                        return rentarenSObject;
                    }
                    //字段集合
                    JArray dataField = JArray.Parse(jObject[ResponseKeyWords.custom_items].ToString());
                    for (int i = 0; i < dataField.Count; i++)
                    {
                        // Score entries are not mapped to a typed model. Each array element is
                        // kept as a parsed JObject, so callers read its fields by key.
                        JObject dataFieldz = JObject.Parse(dataField[i].ToString());
                        list.Add(dataFieldz);
                    }
                    // The list keeps the array order of the reply, with one JObject per element.
                    rentarenSObject.setScorelist(list);

                }
                return rentarenSObject;
            }
        }

        /// <summary>
        /// 添加标段指标
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MinonorRentarenSObject AddBiaoDuanIndex(BiaoDuanIndexRequest request)
        {
            MinonorRentarenSObject rentarenSObject = new MinonorRentarenSObject();
            if (request == null)
            {
                return setErrorRequest(rentarenSObject);
            }
            else
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                //标段信息
                dictionary.Add("biaoduaninfo", request.getBiaoduaninfo());
                //指标信息
                dictionary.Add("indicators", request.getIndicators());

                String parseData = post(DCConfig.getBiaoDuanIndex, dictionary);
                MinonorRentarenSHeader rentarenSHeader = new MinonorRentarenSHeader();
                // As with the other write calls, the reply body is ignored once getFrameHeader has
                // recorded the header.
                getFrameHeader(rentarenSObject, rentarenSHeader, parseData);
                return rentarenSObject;
            }
        }
    }
}
