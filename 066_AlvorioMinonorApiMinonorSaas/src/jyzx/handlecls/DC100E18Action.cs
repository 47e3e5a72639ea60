/*
 * Maps a paged response to an EnterpriseObject whose records each hold a ChainLeaglPersonBaseE18
 * form plus its attachments. The data section supplies the page totals and an encrypted
 * dataCollection string, which DCCryptoUtil decrypts with appSecret and iv. Each element of the
 * decrypted JSON array becomes one EnterpriseList: JsonUtil deserializes its formData, and its
 * attList is passed to the inherited getAttachListObject.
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
    public class DC100E18Action : DCBaseAction
    {
        /// <summary>
        /// Callers holding a DCBaseAction dispatch here, and the attribute stops the JIT from
        /// inlining the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            // If the response lacks data, the indexer returns null and ToString throws before
            // anything is built.
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            // The totals stay as text, so a totalCount of 25 is stored as "25".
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
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainLeaglPersonBaseE18 leaglPersonBaseE18Bean = JsonUtil.jsonToObject<ChainLeaglPersonBaseE18>(formDataObj.ToString());
                    enterpriseListObj.setLeaglPersonBaseE18(leaglPersonBaseE18Bean);
                    JArray attList = JArray.Parse(bodyData["attList"].ToString());
                    //获取附件集合
                    enterpriseListObj.setAttachListObjects(getAttachListObject(attList));
                    // Records keep the order of the decrypted array.
                    enterpriseList.Add(enterpriseListObj);
                }
                enterprise.setEnterpriseLists(enterpriseList);
            }
            return enterprise;
        }
    }
}
