/*
 * Runs an extra bid-checking pass for one unit project. Material resources are loaded from a
 * zipped-entry XML attachment on Access or SQLite, or from a price table on other databases.
 * Category "1" resources priced per tonne under a floor are flagged and bulk-saved. CheckItem then
 * calls CheckItem_SjJs, which reads a per-section setting and, for matching unit projects,
 * compares a summed total with the stored unit value through IsPriceError, saving mismatches to a
 * second table. The first error table lives on the instance and is reused between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Xml;
using Alvorio.PingBiao.QingBiao.Eco;
using System.Security.Cryptography;

namespace PdfWriterDialog.QingBiao 
{
    #region 类

    public class DB_PingBiao_Eval_ExternCheck_XDE : DB_PingBiao_Eval_ExternCheck
    {
        /// <summary>
        /// Error rows for the feeprice_88 table. It is built on the first CheckItem call and
        /// reused, so its column layout is created once per instance.
        /// </summary>
        private DataTable dtError;

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // 88工程材料差价指标信息
            string sTableName = "feeprice_88";
            string sInsertFields = "BindingID,PackageNo,UnitProjNo,ProjectNo,PackageName,UnitName,UnitProjName,TenderProjNo,UnitProjCode,UnitProjType,ErrorType,ErrorMessage,Code";
   
            // The table is cleared each call, so rows already bulk-saved for a previous unit are
            // not written a second time.
            if (this.dtError == null) this.dtError = BeginInsert(sTableName, sInsertFields);
            this.dtError.Clear();

            // 工料机信息
            Dictionary<string, Dictionary<string, List<Resource>>> dic_all = Load_ResourceCaiLiaoPrice(BiaoDuanGuid, DanWeiGuid, DanWeiGCNo);
            // If the loader found nothing for this unit/project pair, the key lookups fail and the
            // loop runs over this empty list, so nothing is flagged.
            List<Resource> lst_resources = new List<Resource>();
            if (dic_all.ContainsKey(DanWeiGuid) && dic_all[DanWeiGuid].ContainsKey(DanWeiGCNo)) lst_resources = dic_all[DanWeiGuid][DanWeiGCNo];

            // 筛选出主要材料
            foreach (Resource rs in lst_resources)
            {
                string RcjId = rs.ResourceId;
                string RcjBm = rs.ResourceCode;
                string Rcjlb = rs.ResourceCategory;
                string Unit = rs.Unit;
                string RcjMc = rs.ResourceName;
                decimal Xxj = rs.InfoPrice;
                // Only category "1" resources measured in "t" are checked. The floor of 4720 is
                // the same figure the error message reports. For example, an info price of 4500 is
                // flagged, while 4720 itself is not, because the test is strictly "less than".
                if (Rcjlb == "1" && Unit == "t")
                {
                    if (Xxj < 4720)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref this.dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, RcjId, RcjMc,
                            "锌市价单价：" + Xxj.ToString() + "，单位t",
                            "TBLog", 0, 0, "云南地区钢材市场锌市价最低价为每吨4720元", "4720", "", 0);
                    }
                }
            }

            // The save is skipped when nothing was flagged. The math check below always runs
            // regardless.
            if (this.dtError.Rows.Count > 0) this.ExecDBSaveTable_SqlBulkCopy(this.dtError, sTableName, 500, sInsertFields);
            
            //[主要材料表]价差和与[汇总表]价差总计校验(资源价差与对应工日价差之和一致性判断校验)
            CheckItem_SjJs(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
        }

        /// <summary>
        /// 调价计算中的人工和材料价差和相加不一致进行校验
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        protected void CheckItem_SjJs(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            bool IsAccess = this.IsAccess();
            bool IsSqlite = this.IsSqlite();

            // This default stands on the server path when no setting row exists. On Access/SQLite
            // the query result replaces it outright, so the check runs only if the stored value is
            // exactly "SumTotalPrice".
            string sMethod = "SumTotalPrice";

            //1.读取设置-只有存在『设置-合价算法』项配置正确的时候才执行本校验。
            if (IsAccess || IsSqlite)
            {
                // SqlValue doubles single quotes so the section id fits inside the quoted literal.
                sMethod = this.ExecuteToString("Select Value From [#__Setting] Where key01='清标校验' And key02='" + SqlValue(BiaoDuanGuid) + "' And key03='合价算法'");
            }
            else
            {
                DataView dvSet = this.ExecuteDataView("Select value From Setting Where key01='清标校验' And key02='" + SqlValue(BiaoDuanGuid) + "' And key03='合价算法'");
                if (dvSet.Count > 0)
                {
                    sMethod = dvSet[0]["value"].ToString();
                }
            }

            string sTableName = "InvalidMath";
            string sInsertFields = "BindingId,PackageNo,UnitProjNo,PackageName,UnitName,UnitProjName,TenderProjNo,InsertTable,ErrorMessage,UnitProjCode,UnitProjType,CalValue,Factval,IntelliFlag,Taxation,QuantityUnit,CODE,DiffValue,ProjectNo,TotalPrice,IsPrice,IsTotalPrice,TotalDiffValue,IsTotalPriceRate,ErrorType,ErrorLevel";
            DataTable dtMathInsert = this.BeginInsert(sTableName, sInsertFields);

            if (sMethod == "SumTotalPrice")
            {
                decimal decSumZC = 0;
                decimal decLisiZc = 0;
                // Only unit projects whose code begins with "SZ" are read. Of these, only rows
                // with UnitProjType "1" are checked below.
                DataView dvProj = this.ExecuteDataView("Select UnitProjNo,UnitProjName,TenderProjNo,UnitProjCode,UnitProjType,UnitValue From [#__Unit_Project] Where BindingId='" + SqlValue(BiaoDuanGuid) + "' And PackageNo='" + SqlValue(DanWeiGuid) + "' And ProjectNo='" + SqlValue(DanWeiGCNo) + "' And (LEFT(UnitProjCode,2)='SZ' Or LEFT(UnitProjCode,3)='SZC')");
                for (int i = 0; i < dvProj.Count; i++)
                {
                    string UnitProjType = dvProj[i]["UnitProjType"].ToString();
                    if (UnitProjType == "1")
                    {
                        decimal zhctotal = ParseDecimal(this.ExecuteToString("Select sum(cast(TotalPrice as decimal(18,2))) From [#__Unit_Project_ZhuCaiPrice] Where BindingId='" + SqlValue(BiaoDuanGuid) + "' And PackageNo='" + SqlValue(DanWeiGuid) + "' And ProjectNo='" + SqlValue(DanWeiGCNo) + "'"), 0);
                        decimal rgctotal = ParseDecimal(this.ExecuteToString("Select sum(cast(TotalPrice as decimal(18,2))) From [#__Unit_Project_ZhuCaiPrice] Where BindingId='" + SqlValue(BiaoDuanGuid) + "' And PackageNo='" + SqlValue(DanWeiGuid) + "' And ProjectNo='" + SqlValue(DanWeiGCNo) + "'"), 0);
                        // Both sums are parsed with a default of 0, so a NULL SUM (no price rows)
                        // counts as zero rather than throwing.
                        decSumZC = zhctotal - rgctotal;

                        // UnitValue is the stored figure the computed difference is compared
                        // against. A null or unparsable value becomes 0.
                        decLisiZc = ParseDecimal(dvProj[i]["UnitValue"], 0);
                        if (IsPriceError(decSumZC, decLisiZc))
                        {
                            // The recorded deviation is the computed value minus the stored one.
                            // For example, computed 1200 against a stored 1000 gives 200.
                            new DB_PingBiao_Eval_MathErrors().InsertError_MathError(ref dtMathInsert, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo,
                               "SZKP-1", "单位工程 [" + dvProj[i]["UnitProjNo"].ToString(),
                               dvProj[i]["UnitProjNo"].ToString(), decLisiZc, decSumZC, "1", "总部-公共表达式", decSumZC - decLisiZc, dvProj[i]["UnitProjCode"].ToString(), "", 0, 0, 0, 0, 0, 0, 0);
                        }
                    }

                }
            }

            // The table is saved even when no rows were added.
            this.ExecDBSaveTable_SqlBulkCopy(dtMathInsert, sTableName, 500, sInsertFields);
        }

        /// <summary>
        /// Builds a map keyed by unit id, then by project number. Only the passed-in pair is ever
        /// populated, so the result is either empty or holds exactly one list. Within that list a
        /// ResourceId is kept only once: the first occurrence wins and later duplicates are
        /// dropped.
        /// </summary>
        protected Dictionary<string, Dictionary<string, List<Resource>>> Load_ResourceCaiLiaoPrice(string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo)
        {
            Dictionary<string, Dictionary<string, List<Resource>>> dic = new Dictionary<string, Dictionary<string, List<Resource>>>();

            // 打开附件中的zz.xml文件
            if (IsAccess() || IsSqlite())
            {
                // In LIKE, "%" matches any run of characters and "_" matches exactly one
                // character. "top 1" limits the result to a single attachment.
                string sSQL = "Select top 1 j.content From JarFiles j Inner Join JarEntries p On j.id=p.JarFileId Where j.BindingId='" + SqlValue(BiaoDuanGuid) + "' And j.PackageNo='" + SqlValue(DanWeiGuid) + "' And j.ProjectNo='" + SqlValue(DanWeiGCNo) + "' And p.Entryname like '%zz_%.xml'";
                DataView dv = this.ExecuteDataView(sSQL);
                foreach (DataRowView drv in dv)
                {
                    Byte[] data = null;
                    if (dv.Count > 0) data = drv["content"] as Byte[];
                    if (data == null || data.Length == 0) continue;

                    XmlDocument xmlZZ = new XmlDocument();
                    // With no resolver, XmlDocument does not fetch external DTDs or entities while
                    // loading the attachment.
                    xmlZZ.XmlResolver = null;
                    System.IO.MemoryStream ms = new MemoryStream(data);
                    xmlZZ.Load(ms);

                    foreach (XmlNode node in xmlZZ.SelectNodes("rcj"))
                    {
                        Dictionary<string, List<Resource>> dic_sub_by_project = null;
                        if (dic.ContainsKey(DanWeiGuid)) dic_sub_by_project = dic[DanWeiGuid];
                        else
                        {
                            dic_sub_by_project = new Dictionary<string, List<Resource>>();
                            dic.Add(DanWeiGuid, dic_sub_by_project);
                        }

                        List<Resource> lst_my_resource = null;
                        if (dic_sub_by_project.ContainsKey(DanWeiGCNo)) lst_my_resource = dic_sub_by_project[DanWeiGCNo];
                        else
                        {
                            lst_my_resource = new List<Resource>();
                            dic_sub_by_project.Add(DanWeiGCNo, lst_my_resource);
                        }

                        // Indexing a missing attribute returns null, so ".Value" would throw here
                        // and in the assignments below.
                        if (lst_my_resource.FindIndex(X => X.ResourceId == node.Attributes["rcjId"].Value) < 0)
                        {
                            Resource rc = new Resource();
                            rc.ResourceId = node.Attributes["rcjId"].Value;
                            rc.ResourceName = node.Attributes["rcjmc"].Value;
                            rc.ResourceCode = node.Attributes["rcjbm"].Value;
                            rc.ResourceCategory = node.Attributes["rcjlb"].Value;
                            // An empty "xxj" is read as 0. Any other non-numeric text makes
                            // Convert.ToDecimal throw a FormatException.
                            rc.InfoPrice = Convert.ToDecimal(node.Attributes["xxj"].Value == "" ? "0" : node.Attributes["xxj"].Value);
                            rc.Unit = node.Attributes["unit"].Value;
                            lst_my_resource.Add(rc);
                        }
                    }
                }
            }
            else
            {
                DataView dv = this.ExecuteDataView("Select u.RcjId,u.RcjMc,u.RcjBm,u.Rcjlb,u.Xxj,u.Unit From [#__Resource_Cailiao_Price] u Where u.BindingId='" + SqlValue(BiaoDuanGuid) + "' And u.PackageNo='" + SqlValue(DanWeiGuid) + "' And u.ProjectNo='" + SqlValue(DanWeiGCNo) + "'");
                for (int i = 0; i < dv.Count; ++i)
                {
                    Dictionary<string, List<Resource>> dic_sub_by_project = null;
                    if (dic.ContainsKey(DanWeiGuid)) dic_sub_by_project = dic[DanWeiGuid];
                    else
                    {
                        dic_sub_by_project = new Dictionary<string, List<Resource>>();
                        dic.Add(DanWeiGuid, dic_sub_by_project);
                    }

                    List<Resource> lst_my_resource = null;
                    if (dic_sub_by_project.ContainsKey(DanWeiGCNo)) lst_my_resource = dic_sub_by_project[DanWeiGCNo];
                    else
                    {
                        lst_my_resource = new List<Resource>();
                        dic_sub_by_project.Add(DanWeiGCNo, lst_my_resource);
                    }

                    // This path applies the same rule: the first row per RcjId wins. An empty Xxj
                    // becomes 0, just as on the XML path.
                    if (lst_my_resource.FindIndex(X => X.ResourceId == dv[i]["RcjId"].ToString()) < 0)
                        lst_my_resource.Add(new Resource()
                        {
                            ResourceId = dv[i]["RcjId"].ToString(),
                            ResourceName = dv[i]["RcjMc"].ToString(),
                            ResourceCode = dv[i]["RcjBm"].ToString(),
                            ResourceCategory = dv[i]["Rcjlb"].ToString(),
                            InfoPrice = Convert.ToDecimal(dv[i]["Xxj"].ToString() == "" ? "0" : dv[i]["Xxj"].ToString()),
                            Unit = dv[i]["Unit"].ToString()
                        });
                }
            }

            return dic;
        }

        /// <summary>
        /// 根据误差和百分数，进行价格偏差判断
        /// </summary>
        /// <param name="SumTotalPrice"></param>
        /// <param name="TotalPrice"></param>
        /// <returns></returns>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            bool IsError = false;
            if (this.QingBiaoCfg.MathCheckMothed == "数值误差")
            {
                // For example, with a threshold of 3, a sum of 105 against 100 differs by 5 and is
                // reported as an error.
                if (Math.Abs(SumTotalPrice - TotalPrice) > this.QingBiaoCfg.MathCheckData)
                {
                    IsError = true;
                }
            }
            else
            {
                // A zero TotalPrice skips the ratio entirely to avoid dividing by zero, so it
                // never counts as an error in relative mode. Otherwise, 105 against 100 gives
                // 0.05, which is an error for any threshold below 0.05.
                if (TotalPrice != 0)
                {
                    if (Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > this.QingBiaoCfg.MathCheckData)
                    {
                        IsError = true;
                    }
                }
            }
            return IsError;
        }

        #region 辅助方法

        /// <summary>
        /// Returns s for null or empty input. decimal.TryParse is tried first. The double fallback
        /// also accepts exponent text such as "1E3", which becomes 1000. If the double is
        /// unparsable or too large for decimal, the catch returns s.
        /// </summary>
        private decimal ParseDecimal(object o, decimal s)
        {
            if (o == null) return s; else if (o.ToString() == "") return s; 
            else
            {
                decimal data = 0;
                if (!decimal.TryParse(o.ToString(), out data))
                {
                    try
                    {
                        double d = double.Parse(o.ToString());
                        data = Convert.ToDecimal(d);
                    }
                    catch { data = s; }
                }
                return data;
            }
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal. Null is passed through as
        /// null.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DB_PingBiao_Eval_ExternCheck_XDE()
        {
            // Leaving the table null makes the first CheckItem call create it.
            this.dtError = null;
        }

        /// <summary>
        /// 工料机统一处理类
        /// </summary>
        protected class Resource
        {
            public string ResourceId { get; set; }
            public string ResourceName { get; set; }
            public string ResourceCode { get; set; }
            public string ResourceCategory { get; set; }
            public decimal InfoPrice { get; set; }
            public string Unit { get; set; }
        }
    }
    #endregion

}
