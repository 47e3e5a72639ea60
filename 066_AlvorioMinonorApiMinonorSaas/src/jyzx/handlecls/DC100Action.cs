/*
 * Builds an EnterpriseObject from one response JObject. The page totals are copied from the "data"
 * object, and its "content" string is decrypted with appSecret and iv by
 * DCCryptoUtil.getSm4decrypt. The decrypted JSON array is then mapped item by item into
 * EnterpriseList entries, each holding a ChainLeaglPersonBase and the attachments from the
 * inherited getAttachListObject.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.chain.domain;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls
{
    public class DC100Action : DCBaseAction
    {
        public override EnterpriseObject getEnterpriseObject(JObject obj, string appSecret, string iv)
        {
            EnterpriseObject enterpriseObject = new EnterpriseObject();
            // The "data" value is serialized and parsed again, so it must hold a JSON object; if
            // the key is absent the indexer gives null and ToString throws.
            JObject item = JObject.Parse(obj["data"].ToString());
            // Both totals are kept as text, so a numeric 12 is stored as "12" with no range check.
            string totalCount = item["totalCount"].ToString();
            string totalPage = item["totalPage"].ToString();
            enterpriseObject.setTotalCount(totalCount);
            enterpriseObject.setTotalPage(totalPage);
            string sm4decrypt = DCCryptoUtil.getSm4decrypt(item["content"].ToString(), appSecret, iv);
            JArray jcontent = JArray.Parse(sm4decrypt);
            // An empty decrypted array skips the loop, so the enterprise list is left unset while
            // the totals are still filled.
            if (jcontent != null && jcontent.Count > 0)
            {
                List<EnterpriseList> enterpriseLists = new List<EnterpriseList>();
                for (var i = 0; i < jcontent.Count; i++)
                {
                    EnterpriseList enterpriseList = new EnterpriseList();
                    JObject contentItem = JObject.Parse(jcontent[i].ToString());
                    JObject raw = JObject.Parse(contentItem["leaglPersonBase"].ToString());
                    ChainLeaglPersonBase chainLeaglPersonBase = JsonUtil.jsonToObject<ChainLeaglPersonBase>(raw.ToString());
                    enterpriseList.setLeaglPersonBase(chainLeaglPersonBase);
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
