/*
 * Converts a paged response into an EnterpriseObject of ChainZiZhiInfo records with their
 * attachments. After copying the totals from data, the method decrypts dataCollection through
 * DCCryptoUtil using appSecret and iv and parses the result as a JSON array. For each element it
 * deserializes formData through JsonUtil and hands attList to the inherited getAttachListObject.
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
     * 资质证书
     */
    public class DC103Action : DCBaseAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            // The decrypted text must be a JSON array; anything else makes JArray.Parse throw, and
            // the call fails with no partial result.
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            if (outerArray != null && outerArray.Count > 0)
            {
                List<EnterpriseList> enterpriseList = new List<EnterpriseList>();
                for (int i = 0; i < outerArray.Count; i++)
                {
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    // Each element must itself be a JSON object with formData and attList; a
                    // missing key yields null, and ToString then throws.
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainZiZhiInfo zizhiBean = JsonUtil.jsonToObject<ChainZiZhiInfo>(formDataObj.ToString());
                    enterpriseListObj.setZizhi(zizhiBean);
                    JArray attList = JArray.Parse(bodyData["attList"].ToString());
                    //获取附件集合
                    enterpriseListObj.setAttachListObjects(getAttachListObject(attList));
                    enterpriseList.Add(enterpriseListObj);
                }
                // The list is assigned only once the loop has finished, so callers never see a
                // partly filled list.
                enterprise.setEnterpriseLists(enterpriseList);
            }
            return enterprise;
        }
    }
}
