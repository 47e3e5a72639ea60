/*
 * Builds an EnterpriseObject from a paged response, pairing each ChainLeaglPersonBaseE13 form with
 * its attachments. The page totals come straight from the data section. The dataCollection text is
 * decrypted by DCCryptoUtil with the caller's appSecret and iv, and the resulting JSON array is
 * walked record by record. JsonUtil deserializes each formData, and the inherited
 * getAttachListObject converts each attList.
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
    public class DC100E13Action : DCBaseAction
    {
        /// <summary>
        /// Nothing here is caught, so a missing key, a failed decryption or malformed JSON aborts
        /// the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            // Parsing the ToString text again accepts data either as a nested object or as a
            // string holding JSON.
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            // An empty array leaves setEnterpriseLists uncalled, so only the totals are filled in.
            if (outerArray != null && outerArray.Count > 0)
            {
                List<EnterpriseList> enterpriseList = new List<EnterpriseList>();
                for (int i = 0; i < outerArray.Count; i++)
                {
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainLeaglPersonBaseE13 leaglPersonBaseE13Bean = JsonUtil.jsonToObject<ChainLeaglPersonBaseE13>(formDataObj.ToString());
                    enterpriseListObj.setLeaglPersonBaseE13(leaglPersonBaseE13Bean);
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
