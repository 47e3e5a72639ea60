/*
 * Turns one paged query response into an EnterpriseObject whose entries carry award records.
 * getEnterpriseObject records the count and page as strings, then decrypts the list field via
 * DCCryptoUtil with appSecret and iv. It parses the plain text as a JSON array. For each element
 * it converts baseinfo to ChainAwardInfo and sends attachlist to the inherited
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
    /// 行业奖励信息
    /// </summary>
    public class DC304Action : DCBaseAction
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

            // The ToString-then-Parse step handles data given as an object or as a string of JSON;
            // a missing data key throws NullReferenceException on ToString.
            var datas = JObject.Parse(obj["data"].ToString());
            //数据总量
            string totalCount = datas["count"].ToString();
            //数据总页数
            string totalPage = datas["page"].ToString();

            // Totals are saved as text, so a count of 12 becomes "12".
            result.setTotalCount(totalCount);
            result.setTotalPage(totalPage);
            //数据列表 json格式
            // 加密读取List data中的数据
            string dataList = DCCryptoUtil.getSm4decrypt(datas["list"].ToString(), appSecret, iv);
            // Any decrypted text that is not a JSON array causes JArray.Parse to throw out of this
            // method.
            JArray enterpriseLists = JArray.Parse(dataList);
            // When the array is empty, setEnterpriseLists is skipped and the result has only count
            // and page.
            if (enterpriseLists != null && enterpriseLists.Count > 0)
            {

                List<EnterpriseList> enterprises = new List<EnterpriseList>();
                for (int i = 0; i < enterpriseLists.Count; i++)
                {
                    EnterpriseList enterprise = new EnterpriseList();
                    // Every element needs baseinfo and attachlist keys; a missing one throws on
                    // ToString.
                    var enterpriseList = JObject.Parse(enterpriseLists[i].ToString());
                    //基础信息部分
                    var ecertInfo = JObject.Parse(enterpriseList["baseinfo"].ToString());
                    Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainAwardInfo certInfo =
                        JsonUtil.jsonToObject<Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainAwardInfo>(ecertInfo.ToString());
                    enterprise.setAwardInfo(certInfo);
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
