/*
 * Lists the bid files that belong to each scoring-point mapping. The first query collects distinct
 * PFDMapUrl and PFDType pairs from PingBiao_PFD whose URL equals some bid file's FileCatalog. A
 * second query for each pair fetches every bid file whose FileCatalog starts with that URL. Each
 * fetched file becomes a PFDEntity carrying the pair's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class ScoreAndBid
    {
        ZTBIntelEvalHelper ztbHelper;
        public ScoreAndBid(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<PFDEntity> GetScoreAndBidInfo()
        {
            List<PFDEntity> rst = new List<PFDEntity>();
            Dictionary<string, string> pfdMap = new Dictionary<string, string>();
            string strSql = "select DISTINCT PFDMapUrl ,PFDType from PingBiao_PFD " +
                "INNER JOIN  PingBiao_TB_TechFile on PFDMapUrl=FileCatalog ";
            DataView dv = ztbHelper.DBOptBase.ExecuteDataView(strSql);

            // When ExecuteDataView returns null, the result is an empty list.
            if (dv != null)
            {
                foreach(DataRowView drv in dv)
                {
                    string type = drv["PFDType"].ToString();
                    string url = drv["PFDMapUrl"].ToString();
                    // The empty check comes first so an empty URL is never expanded. Each pair
                    // of URL and PFDType is expanded once, e.g. "3.2" and "3.5" with type A are
                    // both expanded.
                    if (!string.IsNullOrEmpty(url) && !pfdMap.ContainsKey(url + "|" + type))
                    {
                        pfdMap.Add(url + "|" + type, "1");
                        // LIKE with a trailing % is a prefix match, so the URL "3.2" also picks up
                        // the catalogs "3.20" and "3.2.1". Single quotes in the URL are doubled
                        // before it is embedded in the SQL text.
                        strSql = "select FileName,FilePath,FileCatalog from  PingBiao_TB_TechFile where FileCatalog like '"+url.Replace("'", "''")+"%' " ;
                        DataView dv1 = ztbHelper.DBOptBase.ExecuteDataView(strSql);
                        if(dv1!=null)
                        {
                            foreach(DataRowView drv1 in dv1)
                            {
                                PFDEntity pfd = new PFDEntity();
                                pfd.PFDType = type;
                                pfd.PFDName = drv1["FileName"].ToString();
                                pfd.PFDMapUrl = drv1["FileCatalog"].ToString();
                                pfd.PFDMapPath = drv1["FilePath"].ToString();
                                rst.Add(pfd);
                            }
                        }
                        
                    }
                }
            }
            return rst;
        }
    }
}
