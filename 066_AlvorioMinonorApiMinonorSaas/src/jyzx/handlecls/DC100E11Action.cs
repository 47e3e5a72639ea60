/*
 * Does the same mapping as DC100Action: totals come from "data", "content" is decrypted with
 * appSecret and iv, and each array item becomes one EnterpriseList with attachments from
 * getAttachListObject. The difference is that each item's "leaglPersonBase" object is deserialized
 * into ChainLeaglPersonBaseE11 and stored through setLeaglPersonBaseE11.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.chain.domain;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls
{
    public class DC100E11Action : DCBaseAction
    {
        public override EnterpriseObject getEnterpriseObject(JObject obj, string appSecret, string iv)
        {
            EnterpriseObject enterpriseObject = new EnterpriseObject();
            JObject item = JObject.Parse(obj["data"].ToString());
            string totalCount = item["totalCount"].ToString();
            string totalPage = item["totalPage"].ToString();
            enterpriseObject.setTotalCount(totalCount);
            enterpriseObject.setTotalPage(totalPage);
            // Decryption runs before any item is read, so a wrong key or iv makes this call or the
            // JArray.Parse after it throw, and no EnterpriseObject is returned.
            string sm4decrypt = DCCryptoUtil.getSm4decrypt(item["content"].ToString(), appSecret, iv);
            JArray jcontent = JArray.Parse(sm4decrypt);
            if (jcontent != null && jcontent.Count > 0)
            {
                List<EnterpriseList> enterpriseLists = new List<EnterpriseList>();
                for (var i = 0; i < jcontent.Count; i++)
                {
                    EnterpriseList enterpriseList = new EnterpriseList();
                    // Each item must be a JSON object holding both "leaglPersonBase" and
                    // "attachList"; a missing key makes ToString on null throw and aborts the
                    // whole page.
                    JObject contentItem = JObject.Parse(jcontent[i].ToString());
                    JObject raw = JObject.Parse(contentItem["leaglPersonBase"].ToString());
                    ChainLeaglPersonBaseE11 chainLeaglPersonBase = JsonUtil.jsonToObject<ChainLeaglPersonBaseE11>(raw.ToString());
                    enterpriseList.setLeaglPersonBaseE11(chainLeaglPersonBase);
                    var jsonArray = JArray.Parse(contentItem["attachList"].ToString());
                    enterpriseList.setAttachListObjects(getAttachListObject(jsonArray));
                    enterpriseLists.Add(enterpriseList);
                }

                enterpriseObject.setEnterpriseLists(enterpriseLists);
            }
            return enterpriseObject;
        }


    }
}
