/*
 * Turns one paged query response into an EnterpriseObject whose entries carry unit achievement
 * records. getEnterpriseObject writes count and page as strings, then decrypts the list field with
 * DCCryptoUtil, appSecret and iv. It parses the decrypted text as a JSON array. Each element's
 * baseinfo is read into ChainUnitAchievements and its attachlist is handed to the inherited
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
    public class DC399Action : DCBaseAction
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

            // Going through ToString lets data be either an embedded object or a JSON string; a
            // response without data throws NullReferenceException here.
            var datas = JObject.Parse(obj["data"].ToString());
            //数据总量
            string totalCount = datas["count"].ToString();
            //数据总页数
            string totalPage = datas["page"].ToString();

            // Both values are kept as strings, for example a count of 40 becomes "40".
            result.setTotalCount(totalCount);
            result.setTotalPage(totalPage);
            //数据列表 json格式
            // 加密读取List data中的数据
            string dataList = DCCryptoUtil.getSm4decrypt(datas["list"].ToString(), appSecret, iv);
            // Text from decryption that does not parse as a JSON array throws from JArray.Parse.
            JArray enterpriseLists = JArray.Parse(dataList);
            // An empty array means setEnterpriseLists is not called, leaving only the two totals
            // in the result.
            if (enterpriseLists != null && enterpriseLists.Count > 0)
            {

                List<EnterpriseList> enterprises = new List<EnterpriseList>();
                for (int i = 0; i < enterpriseLists.Count; i++)
                {
                    EnterpriseList enterprise = new EnterpriseList();
                    // Each element must contain baseinfo and attachlist, since ToString on an
                    // absent key throws.
                    var enterpriseList = JObject.Parse(enterpriseLists[i].ToString());
                    //基础信息部分
                    var ecertInfo = JObject.Parse(enterpriseList["baseinfo"].ToString());
                    Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainUnitAchievements certInfo =
                        JsonUtil.jsonToObject<Alvorio.Minonor.Api.MinonorSaas.chain.domain.ChainUnitAchievements>(ecertInfo.ToString());
                    enterprise.setUnitAchievement(certInfo);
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
