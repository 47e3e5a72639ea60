/*
 * Maps a paged response onto an EnterpriseObject holding ChainInfoDisclosure records with their
 * attachments. The totals are read from data as strings. The dataCollection text is decrypted
 * through DCCryptoUtil using appSecret and iv, and the resulting JSON array is processed in order.
 * JsonUtil deserializes each formData, and the inherited getAttachListObject handles each attList.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.chain.domain;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls
{
    /**
     * 信息披露
     */
    public class DC121Action : DCBaseAction
    {
        /// <summary>
        /// NoInlining keeps this override as its own call rather than letting the JIT fold it into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            // A totalPage of 3 in the JSON ends up as the string "3"; a missing key throws on
            // ToString.
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            if (outerArray != null && outerArray.Count > 0)
            {
                List<EnterpriseList> enterpriseList = new List<EnterpriseList>();
                for (int i = 0; i < outerArray.Count; i++)
                {
                    // A fresh EnterpriseList for each element keeps records from sharing form or
                    // attachment data.
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainInfoDisclosure disclosureBean = JsonUtil.jsonToObject<ChainInfoDisclosure>(formDataObj.ToString());
                    enterpriseListObj.setDisclosure(disclosureBean);
                    JArray attList = JArray.Parse(bodyData["attList"].ToString());
                    //获取附件集合
                    enterpriseListObj.setAttachListObjects(getAttachListObject(attList));
                    enterpriseList.Add(enterpriseListObj);
                }
                enterprise.setEnterpriseLists(enterpriseList);
            }
            return enterprise;
        }
    }
}
