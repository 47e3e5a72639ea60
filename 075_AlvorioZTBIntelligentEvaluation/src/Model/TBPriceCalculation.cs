/*
 * Scores bids by price. SettingFormula builds a BiaoJiaCalcHelper from the chosen bid formula and
 * deduction formula, and stores it in m_oBjCalcHelper. Either CalcDanWeiMark overload then uses
 * that helper to compute one base price (JiZhunZhi) from all bidders, plus an economic mark and a
 * ChaELv value for each bidder. Because the helper is only created in SettingFormula,
 * SettingFormula must run before any CalcDanWeiMark call. The formula lists offered for selection
 * come from an XML resource embedded in the assembly, filtered by a type code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Reflection;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;
namespace Alvorio.ZTBIntelligentEvaluation.Model
{
    /// <summary>
    /// 投标价格计算模型
    /// </summary>
    public class TBPriceCalculation
    {
        protected ZTBIntelEvalHelper m_ztbIntelEvalHelper;

        /// <summary>
        /// 报价计算方法
        /// </summary>
        protected BiaoJiaCalcHelper m_oBjCalcHelper;

        public TBPriceCalculation(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            m_ztbIntelEvalHelper = p_ztbIntelEvalHelper;
        }

        public void SettingFormula(FormulaInfo BidFormula, FormulaInfo KouFenFormula, Dictionary<string, object> dicExtParams)
        {
            // Fixed at 100 for every formula pair, and passed as the first BiaoJiaCalcHelper
            // constructor argument.
            decimal dPingJunZhiNumber = 100;

            // Replaces any helper from an earlier call, so later scoring uses only the most recent
            // formulas.
            m_oBjCalcHelper = new BiaoJiaCalcHelper(dPingJunZhiNumber, BidFormula, KouFenFormula);
        }

        /// <summary>
        /// Expects the columns DanWeiGuid, TouBiaoPrice, JiZhunZhi, EcoMark and ChaELv. It writes
        /// the last three in place and returns the same table instance it was given.
        /// </summary>
        public DataTable CalcDanWeiMark(DataTable dtTBDanWei)
        {
            try
            {
                Dictionary<string, object> dicControlPrice = new Dictionary<string, object>();
                // The control price is always passed as 0 under the ControlPrice key.
                dicControlPrice.Add(CalcParameterKey.ControlPrice.ToString(), 0);
                // The base price is computed once over every row of the view before any row is
                // scored, then rounded to 2 places away from zero: 12345.675 becomes 12345.68.
                // Every row then receives this same value.
                decimal JiZhunZhi = Math.Round(m_oBjCalcHelper.CalcBasePrice(dtTBDanWei.DefaultView, dicControlPrice), 2, MidpointRounding.AwayFromZero);
                DataView dataView = dtTBDanWei.DefaultView;
                foreach (DataRowView rowView in dataView)
                {
                    Dictionary<string, object> param1 = new Dictionary<string, object>();
                    param1.Add(CalcParameterKey.DanWeiGuid.ToString(), rowView["DanWeiGuid"].ToString());
                    // Convert.ToDecimal throws on a DBNull or non-numeric price, and the catch
                    // below rethrows it to the caller.
                    decimal touBiaoPrice = Convert.ToDecimal(rowView["TouBiaoPrice"]);
                    rowView["JiZhunZhi"] = JiZhunZhi;
                    rowView["EcoMark"] = m_oBjCalcHelper.CalcEconMark(touBiaoPrice, JiZhunZhi, param1);
                    // Taken after CalcEconMark for the same row, and divided by 100 before it is
                    // stored.
                    rowView["ChaELv"] = m_oBjCalcHelper.KouFenBaoJiaCalc.GetChaElv()/100;
                }
                // Only the DefaultView is ordered by EcoMark descending; the Rows collection of
                // the returned table keeps its original order.
                dataView.Sort = "EcoMark DESC";
                return dtTBDanWei;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same steps as the DataTable overload, but on a table built from the list. The
        /// scores are written into that table, and the returned list is built from it by
        /// ConvertToModel.
        /// </summary>
        public List<CalcDanWeiEntity> CalcDanWeiMark(List<CalcDanWeiEntity> lstTBDanWei)
        {
            try
            {
                DataTable dtTBDanWei = Convert4DtAndList.ListToDt<CalcDanWeiEntity>(lstTBDanWei);
                Dictionary<string, object> dicControlPrice = new Dictionary<string, object>();
                dicControlPrice.Add(CalcParameterKey.ControlPrice.ToString(), 0);
                decimal JiZhunZhi = Math.Round(m_oBjCalcHelper.CalcBasePrice(dtTBDanWei.DefaultView, dicControlPrice), 2, MidpointRounding.AwayFromZero);
                DataView dataView = dtTBDanWei.DefaultView;
                foreach (DataRowView rowView in dataView)
                {
                    Dictionary<string, object> param1 = new Dictionary<string, object>();
                    param1.Add(CalcParameterKey.DanWeiGuid.ToString(), rowView["DanWeiGuid"].ToString());
                    decimal touBiaoPrice = Convert.ToDecimal(rowView["TouBiaoPrice"]);
                    rowView["JiZhunZhi"] = JiZhunZhi;
                    rowView["EcoMark"] = m_oBjCalcHelper.CalcEconMark(touBiaoPrice, JiZhunZhi, param1);
                    rowView["ChaELv"] = m_oBjCalcHelper.KouFenBaoJiaCalc.GetChaElv() / 100;
                }
                // Orders the view of the temporary table before that table is converted back into
                // a list.
                dataView.Sort = "EcoMark DESC";
                return Convert4DtAndList.DtToList<CalcDanWeiEntity>.ConvertToModel(dtTBDanWei);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取评分办法价格计算公式列表
        /// </summary>
        /// <returns></returns>
        public List<FormulaInfo> GetBidFormulaList()
        {
            // Type code "0" selects the scoring-method formulas.
            return GetFormulaList("0", ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode);
        }

        /// <summary>
        /// 获取扣分办法价格计算公式列表
        /// </summary>
        /// <returns></returns>
        public List<FormulaInfo> GetKouFenFormulaList()
        {
            // Type code "1" selects the deduction-method formulas.
            return GetFormulaList("1", ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode);
        }

        /// <summary>
        /// Loads the embedded XML resource into a DataTable and returns one FormulaInfo for each
        /// row whose Type equals sType, in row order. The XiaQuCode "AnHui" and every other value
        /// resolve to the same resource name.
        /// </summary>
        protected static List<FormulaInfo> GetFormulaList(string sType, string XiaQuCode)
        {

            string pathname = "ZTBIntelligentEvaluation.PBZBXML.AnHui_PBZB.xml";
            if(XiaQuCode!=null && XiaQuCode=="AnHui")
            {
                pathname = "ZTBIntelligentEvaluation.PBZBXML.AnHui_PBZB.xml";
            }
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(pathname);

            DataTable dtFormula = new DataTable();
            // With no schema, ReadXml infers its columns as strings, so the Type comparison below
            // compares string values.
            dtFormula.ReadXml(stream);
            
            List<FormulaInfo> list = new List<FormulaInfo>();
            for (int i = 0; i < dtFormula.Rows.Count; i++)
            {
                if (dtFormula.Rows[i]["Type"].Equals(sType))
                {
                    // int.Parse throws a FormatException if a FormulaId is not an integer, which
                    // abandons the whole list.
                    list.Add(new FormulaInfo(dtFormula.Rows[i]["DQInfo"].ToString(), int.Parse(dtFormula.Rows[i]["FormulaId"].ToString()), dtFormula.Rows[i]["FormulaName"].ToString(),
                        dtFormula.Rows[i]["FormulaText"].ToString(), dtFormula.Rows[i]["Param"].ToString(), dtFormula.Rows[i]["Note"].ToString(), dtFormula.Rows[i]["Type"].ToString()));
                }
            }
            return list;
        }
    }
}
