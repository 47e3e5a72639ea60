/*
 * Produces an EnterpriseObject listing ChainQualiPersonBase records, each with its attachments,
 * from a paged response. The method reads totalCount and totalPage from data and decrypts the
 * dataCollection string through DCCryptoUtil with appSecret and iv. It then loops over the
 * decrypted JSON array, where JsonUtil turns each formData into the record and the inherited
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
    public class DC111Action : DCBaseAction
    {
        /// <summary>
        /// Overrides the DCBaseAction hook. There is no catch, so any parse, lookup or decryption
        /// error reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override EnterpriseObject getEnterpriseObject(JObject obj, String appSecret, String iv)
        {
            EnterpriseObject enterprise = new EnterpriseObject();
            var jsonObj = JObject.Parse(obj["data"].ToString());
            var totalCount = jsonObj["totalCount"].ToString();
            var totalPage = jsonObj["totalPage"].ToString();
            enterprise.setTotalCount(totalCount);
            enterprise.setTotalPage(totalPage);
            var data = DCCryptoUtil.getSm4decrypt(jsonObj["dataCollection"].ToString(), appSecret, iv);
            //获取企业集合
            JArray outerArray = JArray.Parse(data);
            // A decrypted "[]" skips this block, so the returned object has totals but
            // setEnterpriseLists is never called.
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
                    ChainQualiPersonBase qualiPersonBean = JsonUtil.jsonToObject<ChainQualiPersonBase>(formDataObj.ToString());
                    enterpriseListObj.setQualiPerson(qualiPersonBean);
                    // attList must be a JSON array, or a string holding one, for JArray.Parse to
                    // succeed.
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
