/*
 * Turns one paged query response into an EnterpriseObject whose entries carry certificate data.
 * getEnterpriseObject copies the count and page values as text, then decrypts the list field with
 * DCCryptoUtil using appSecret and iv. It parses the decrypted text as a JSON array. For each
 * element it maps baseinfo to ChainCertInfo and passes attachlist to the inherited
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
    /**
    * 企业基本信息
    */
    public class DC150Action : DCBaseAction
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

            // Reading ToString and then parsing accepts data either as a nested object or as a
            // string holding JSON; a missing data key makes ToString throw NullReferenceException.
            var datas = JObject.Parse(obj["data"].ToString());
            //数据总量
            string totalCount = datas["count"].ToString();
            //数据总页数
            string totalPage = datas["page"].ToString();

            // Both totals stay as text, so a JSON count of 25 is stored as "25".
            result.setTotalCount(totalCount);
            result.setTotalPage(totalPage);
            //数据列表 json格式
            // 加密读取List data中的数据
            string dataList = DCCryptoUtil.getSm4decrypt(datas["list"].ToString(), appSecret, iv);
            // Decrypted text that is not a JSON array makes JArray.Parse throw, and the exception
            // leaves this method.
            JArray enterpriseLists = JArray.Parse(dataList);
            // An empty array skips this block, so setEnterpriseLists is not called and the result
            // carries only the totals.
            if (enterpriseLists != null && enterpriseLists.Count > 0)
            {

                List<EnterpriseList> enterprises = new List<EnterpriseList>();
                for (int i = 0; i < enterpriseLists.Count; i++)
                {
                    EnterpriseList enterprise = new EnterpriseList();
                    // Each element must hold baseinfo and attachlist keys, or ToString on the
                    // missing value throws.
                    var enterpriseList = JObject.Parse(enterpriseLists[i].ToString());
                    //基础信息部分
                    var ecertInfo = JObject.Parse(enterpriseList["baseinfo"].ToString());
                    Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainCertInfo certInfo = JsonUtil.jsonToObject<Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainCertInfo>(ecertInfo.ToString());
                    enterprise.setCertInfo(certInfo);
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
