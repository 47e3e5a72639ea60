/*
 * Turns one paged query response into an EnterpriseObject whose entries carry blacklist records.
 * getEnterpriseObject stores the count and page values as strings, then decrypts the list field
 * through DCCryptoUtil with appSecret and iv. It parses the result as a JSON array. Each element's
 * baseinfo becomes a ChainBlackList, and its attachlist goes through the inherited
 * getAttachListObject.
 */
using Newtonsoft.Json.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.Base;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls
{
    /// <summary>
    /// 企业黑名单信息
    /// </summary>
    public class DC302Action : DCBaseAction
    {
        /// <summary>
        /// 解析企业对象
        /// </summary>
        /// <param name="obj">入参对象</param>
        /// <param name="appSecret">数据解密key</param>
        /// <param name="iv">数据解密key</param>
        /// <returns></returns>
        public override EnterpriseObject getEnterpriseObject(JObject obj, string appSecret, string iv)
        {
            EnterpriseObject result = new EnterpriseObject();

            // Parsing the text of data works whether data arrives as an object or as a
            // JSON-encoded string; without a data key the ToString call throws
            // NullReferenceException.
            var datas = JObject.Parse(obj["data"].ToString());
            //数据总量
            string totalCount = datas["count"].ToString();
            //数据总页数
            string totalPage = datas["page"].ToString();

            // The totals are kept as strings: a page value of 3 is stored as "3".
            result.setTotalCount(totalCount);
            result.setTotalPage(totalPage);
            //数据列表 json格式
            // 加密读取List data中的数据
            string dataList = DCCryptoUtil.getSm4decrypt(datas["list"].ToString(), appSecret, iv);
            // If decryption yields text that is not a JSON array, JArray.Parse throws and no
            // EnterpriseObject is returned.
            JArray enterpriseLists = JArray.Parse(dataList);
            // With zero elements, setEnterpriseLists is never reached and only the totals are set.
            if (enterpriseLists != null && enterpriseLists.Count > 0)
            {

                List<EnterpriseList> enterprises = new List<EnterpriseList>();
                for (int i = 0; i < enterpriseLists.Count; i++)
                {
                    EnterpriseList enterprise = new EnterpriseList();
                    // A baseinfo or attachlist key missing from any element makes its ToString
                    // call throw.
                    var enterpriseList = JObject.Parse(enterpriseLists[i].ToString());
                    //基础信息部分
                    var ecertInfo = JObject.Parse(enterpriseList["baseinfo"].ToString());
                    Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainBlackList certInfo =
                        JsonUtil.jsonToObject<Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainBlackList>(ecertInfo.ToString());
                    enterprise.setBlacklist(certInfo);
                    //基础扩展材料部分
                    var eattachList = JArray.Parse(enterpriseList["attachlist"].ToString());
                    enterprise.setAttachListObjects(this.getAttachListObject(eattachList));

                    enterprises.Add(enterprise);
                }

                result.setEnterpriseLists(enterprises);
            }

            return result;
        }


    }
}
