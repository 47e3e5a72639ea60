/*
 * Looks up bad-behaviour records for a company from a remote service and maps them into
 * BadBehaviorEntity items. The parameterless overload takes the company name from the first
 * opening-bidder row stored under the current BiaoDuanGuid in the global cache, calls the
 * name-based overload, then numbers the results.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class EnterpriseCredit
    {
        #region 属性定义
        private ZTBIntelEvalHelper ztbHelper;
        #endregion 属性定义

        public EnterpriseCredit(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }
        /// <summary>
        /// 获取不良行为记录
        /// </summary>
        /// <param name="EnterPriseName">企业名称</param>
        /// <returns></returns>
        public List<BadBehaviorEntity> GetBadBehaviorInfo(string EnterPriseName)
        {
            Dictionary<string, object> dct = new Dictionary<string, object>();
            dct.Add("CurrentPageIndex", "");
            // Only one request is sent, with PageSize 100; no further pages are fetched, so
            // records beyond that count are not returned.
            dct.Add("PageSize", "100");
            dct.Add("CompanyName", EnterPriseName);
            dct.Add("KissKill", "YOUR_SERVICE_KEY");
            // The parameter dictionary is serialized and wrapped as the paras member beside
            // ValidateData to form the request body.
            string strjsonRequest =
              "{ \"paras\": " +
              Newtonsoft.Json.JsonConvert.SerializeObject(dct) +
              ",\"ValidateData\":\"YOUR_VALIDATE_DATA\"}";
            string resultData = new Http().Post("https://bidinfo.example/BidInfoService3/FriendBusiness/GetCompanyBadBehaviorList", strjsonRequest, "application/x-www-form-urlencoded");

            // The response is parsed dynamically, so member names are bound at run time; a body
            // without BadBehaviorList.UserArea makes the loop throw, and nothing here catches it.
            dynamic jsonResult = JsonConvert.DeserializeObject(resultData);
            List<BadBehaviorEntity> businessLicenses = new List<BadBehaviorEntity>();
            foreach (dynamic item in jsonResult.BadBehaviorList.UserArea)
            {
                BadBehaviorEntity businessLicense = new BadBehaviorEntity();
                businessLicense.BadBehaviorTitle = item.BadBehaviorTitle;
                businessLicense.Person = item.Person;
                // The service's BadBehaviorPubDate field maps to PubDate.
                businessLicense.PubDate = item.BadBehaviorPubDate;
                businessLicenses.Add(businessLicense);
            }
            return businessLicenses;
        }

        /// <summary>
        /// 获取不良行为记录
        /// </summary>
        /// <returns></returns>
        public List<BadBehaviorEntity> GetBadBehaviorInfo()
        {
            List<BadBehaviorEntity> badBehaviorEntities = new List<BadBehaviorEntity>();            
            List<PingBiao_KaiBiaoTouBiao> kaiBiaoTouBiaos = PingBiao_KaiBiaoTouBiao.QueryList(ztbHelper.DBOptBase, "", new DBCmdParameter[] { new DBCmdParameter()
            {
                FieldName = "BiaoDuanGuid", DbType=System.Data.DbType.String, 
                Value=ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid                      
            } });
            // With no matching row the service is not called and an empty list is returned.
            if (kaiBiaoTouBiaos.Count > 0)
            {
                badBehaviorEntities = this.GetBadBehaviorInfo(kaiBiaoTouBiaos[0].DanWeiName);
                for (int i = 0; i < badBehaviorEntities.Count; i++)
                {
                    // Xu is a 1-based sequence: three records get 1, 2 and 3.
                    badBehaviorEntities[i].Xu = (i + 1);
                }
            }
            return badBehaviorEntities;
        }        
    }
}
