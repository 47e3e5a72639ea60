/*
 * Builds an EnterpriseObject of ChainPunishinfoPerson records and their attachments from a paged
 * response. It records the page totals from data and passes the encrypted dataCollection string,
 * with appSecret and iv, to DCCryptoUtil for decryption. It then iterates the decrypted JSON
 * array, deserializing each formData through JsonUtil and converting each attList with the
 * inherited getAttachListObject.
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
    public class DC123Action : DCBaseAction
    {
        /// <summary>
        /// Reached through the DCBaseAction override. Nothing is caught, so one malformed record
        /// fails the entire page.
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
            if (outerArray != null && outerArray.Count > 0)
            {
                List<EnterpriseList> enterpriseList = new List<EnterpriseList>();
                for (int i = 0; i < outerArray.Count; i++)
                {
                    EnterpriseList enterpriseListObj = new EnterpriseList();
                    // Each element must be a JSON object carrying formData and attList keys.
                    JObject bodyData = JObject.Parse(outerArray[i].ToString());
                    //获取表单对象
                    JObject formDataObj = JObject.Parse(bodyData["formData"].ToString());
                    //表单对象转换对象
                    ChainPunishinfoPerson punishInfoPersonBean = JsonUtil.jsonToObject<ChainPunishinfoPerson>(formDataObj.ToString());
                    enterpriseListObj.setPunishInfoPerson(punishInfoPersonBean);
                    // attList may be an array or a string holding one.
                    JArray attList = JArray.Parse(bodyData["attList"].ToString());
                    //获取附件集合
                    enterpriseListObj.setAttachListObjects(getAttachListObject(attList));
                    enterpriseList.Add(enterpriseListObj);
                }
                enterprise.setEnterpriseLists(enterpriseList);
            }
            // When the decrypted array is empty, this object carries only totalCount and
            // totalPage.
            return enterprise;
        }
    }
}
