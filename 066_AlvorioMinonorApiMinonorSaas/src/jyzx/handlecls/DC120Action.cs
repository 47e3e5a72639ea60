/*
 * Builds an EnterpriseObject of ChainEnterpriseFinance records and their attachments from a paged
 * response. The page totals are copied from the data section first. The encrypted dataCollection
 * string is then decrypted by DCCryptoUtil with appSecret and iv. Each element of the decrypted
 * JSON array yields one EnterpriseList, built from its formData through JsonUtil and from its
 * attList through the inherited getAttachListObject.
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
     * 企业经济状况
     */
    public class DC120Action : DCBaseAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            // The object is created up front so the totals are recorded even when the decrypted
            // array is empty.
            EnterpriseObject enterprise = new EnterpriseObject();
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            // Decryption happens after the totals are set; if it throws, the exception propagates
            // and no object is returned.
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            if (outerArray != null && outerArray.Count > 0)
            {
                List<EnterpriseList> enterpriseList = new List<EnterpriseList>();
                for (int i = 0; i < outerArray.Count; i++)
                {
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    // Round-tripping through ToString requires each element to be a JSON object
                    // rather than a bare value.
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainEnterpriseFinance enterpriseFinanceBean = JsonUtil.jsonToObject<ChainEnterpriseFinance>(formDataObj.ToString());
                    enterpriseListObj.setEnterpriseFinance(enterpriseFinanceBean);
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
