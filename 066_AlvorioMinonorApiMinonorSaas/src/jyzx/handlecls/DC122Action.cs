/*
 * Turns a paged response into an EnterpriseObject of ChainCreditEvaluation records with
 * attachments. The data section gives totalCount, totalPage and an encrypted dataCollection
 * string, which DCCryptoUtil decrypts with appSecret and iv. Each element of the decrypted JSON
 * array is split into formData, which JsonUtil deserializes, and attList, which the inherited
 * getAttachListObject converts.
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
     * 信用评价
     */
    public class DC122Action : DCBaseAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            // data may be a nested object or a string containing JSON, since its ToString text is
            // parsed again.
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            // With zero elements the list setter is skipped and only the totals are returned.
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
                    ChainCreditEvaluation evaluationBean = JsonUtil.jsonToObject<ChainCreditEvaluation>(formDataObj.ToString());
                    enterpriseListObj.setEvaluation(evaluationBean);
                    JArray attList = JArray.Parse(bodyData["attList"].ToString());
                    //获取附件集合
                    enterpriseListObj.setAttachListObjects(getAttachListObject(attList));
                    // Each record is appended after its attachments are set, so the list order
                    // matches the decrypted array.
                    enterpriseList.Add(enterpriseListObj);
                }
                enterprise.setEnterpriseLists(enterpriseList);
            }
            return enterprise;
        }
    }
}
