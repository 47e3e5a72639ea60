/*
 * Looks up the bid wins recorded for a company and project manager through an HTTP POST and turns
 * the still-running ones into PMProjectEntity lists. The parameterless GetPMProjectsInfo reads the
 * company and manager names from TB.xml, passes them to the two-argument overload, and numbers the
 * results. Both public query paths go through RequestPMProject. GetNumOfPMProjects returns the
 * service's own count rather than a filtered list.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class ManagerConstruction
    {
        private ZTBIntelEvalHelper ztbHelper;
        public ManagerConstruction(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        /// <summary>
        /// 获取项目经理的信息列表
        /// </summary>
        /// <param name="CompanyName"></param>
        /// <param name="PMName"></param>
        /// <returns></returns>
        public List<PMProjectEntity> GetPMProjectsInfo(string CompanyName, string PMName)
        {
            dynamic wins = this.RequestPMProject(CompanyName,PMName);
            List<PMProjectEntity> pmps = new List<PMProjectEntity>();
            // Members are bound at runtime from the deserialized JSON, so the response must
            // contain UserArea.WinBidList.
            foreach (var item in wins.UserArea.WinBidList)
            {
                DateTime dt = item.ZhongBiaoDate;
                int gongQi = item.GongQi;
                // A bid is kept while win date plus GongQi days is today or later; both sides are
                // cut to the day by formatting and reparsing. For example, with a win 90 days ago,
                // a GongQi of 90 ends today and is kept, but 89 is dropped.
                if (DateTime.Compare(Convert.ToDateTime(dt.AddDays(gongQi).ToString("yyyy-MM-dd")), Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"))) >= 0)
                {

                    PMProjectEntity PJE = new PMProjectEntity();
                    PJE.ProjectName = item.ProjectName;
                    PJE.PMName = item.PMName;
                    PJE.ZhongBiaoDate = item.ZhongBiaoDate;
                    PJE.PubDate = item.PubDate;
                    PJE.ZhongBiaoMoneyDes = item.ZhongBiaoMoneyDes;
                    PJE.FloatRate = item.FloatRate;
                    PJE.GongQi = item.GongQi;
                    PJE.AreaName = item.AreaName;
                    PJE.JianSheDanWeiName = item.JianSheDanWeiName;
                    PJE.ZBDanWeiName = item.ZBDanWeiName;
                    pmps.Add(PJE);
                }
            }
            return pmps;
        }

        /// <summary>
        /// 提取表A-1中的项目经理信息
        /// </summary>
        /// <returns></returns>
        public List<PMProjectEntity> GetPMProjectsInfo()
        {
            //根据解析出来的公司名和项目经理姓名查询
            List<PMProjectEntity> pmps = new List<PMProjectEntity>();

            // The path is built from cached startup path, user and section GUIDs with Windows
            // separators.
            string filepath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + "\\Temp\\QB\\EMisTempFile\\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + "\\" + ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid + "\\TB\\TB.xml";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filepath);
            // Only the first XiangMuInfo element is read; its TBDW attribute supplies the company
            // name.
            XmlNode xnXiangmu = xmlDoc.GetElementsByTagName("XiangMuInfo")[0];
            string CompanyName = xnXiangmu.Attributes["TBDW"].Value;//当前投标单位表单中输入的公司名
            XmlNodeList xmlnlist = xmlDoc.GetElementsByTagName("TBInfo");
            string PMName = "";
            // If several TBInfo nodes have KeyType Xmjl, the last one's Value wins.
            foreach (XmlNode xn in xmlnlist)
            {
                if (xn.Attributes["KeyType"].Value == "Xmjl")
                {
                    PMName = xn.Attributes["Value"].Value;//项目经理姓名
                }
            }
            // With no manager name, no request is sent and an empty list is returned.
            if (PMName != "")
            {
                pmps = GetPMProjectsInfo(CompanyName, PMName);
            }
            //添加序号
            for (int i = 0; i < pmps.Count; i++)
            {
                pmps[i].Xu = i + 1;
            }
            return pmps;
        }

        public int GetNumOfPMProjects(string CompanyName, string PMName)
        {
            dynamic wins = this.RequestPMProject(CompanyName, PMName);
            // Counts whatever UserArea.Count reports, with none of the date filter applied in
            // GetPMProjectsInfo.
            return Convert.ToInt32(wins.UserArea.Count);
        }


        /// <summary>
        /// 根据公司名和项目经理姓名查询匹配的中标记录
        /// </summary>
        /// <param name="CompanyName"></param>
        /// <param name="PMName"></param>
        /// <returns></returns>
        private dynamic RequestPMProject(string CompanyName, string PMName )
        {
            // Only CompanyName, PMName, PageType and KissKill get values; every other filter is
            // sent as an empty string.
            Dictionary<string, Object> paras = new Dictionary<string, Object>();
            paras.Add("CurrentPageIndex", "");
            paras.Add("PageSize", "");
            paras.Add("ZhongBiaoMoneyFrom", "");
            paras.Add("ZhongBiaoMoneyTo", "");
            paras.Add("ZhongBiaoDateFrom", "");
            paras.Add("ZhongBiaoDateTo", "");
            paras.Add("KeyWord", "");
            paras.Add("CompanyName", CompanyName);
            paras.Add("BDFirstType", "");
            paras.Add("GongQi", "");
            paras.Add("PageType", "5");
            paras.Add("AreaCode", "");
            paras.Add("KissKill", "0ooO0O0");
            paras.Add("IsZaiJian", "");
            paras.Add("PMName", PMName);

            // The body is JSON holding the paras object and a ValidateData field, though it is
            // posted with a form-urlencoded content type.
            string dataPara = "{\"paras\":" + JsonConvert.SerializeObject(paras) + ",\"ValidateData\":\"YOUR_VALIDATE_DATA\"}";
            string resultData = new Http().Post("https://bidinfo.example/BidInfoService3/FriendBusiness/GetProjectList", dataPara, "application/x-www-form-urlencoded");
            // The result is dynamic so callers reach fields by name.
            return JsonConvert.DeserializeObject<dynamic>(resultData);
        }
    }
}
