/*
 * Computes a bid's base price and its economic score by turning stored formula templates into
 * concrete formula text and passing that text to calculators chosen by the cached area code. The
 * constructor keeps the total mark and both formulas and builds the two calculators. CalcBasePrice
 * uses the bid formula with the control price, and CalcEconMark uses the deduction formula with a
 * base price it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public class BiaoJiaCalcHelper
    {
        protected decimal _totalMark;
        protected FormulaInfo _bidFormula;
        protected FormulaInfo _kouFenFormula;
        protected ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.BiaoJiaCalc baseBaoJiaCalc;
        protected ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.BiaoJiaCalc kouFenBaoJiaCalc;

        public BiaoJiaCalcHelper(decimal TotalMark, FormulaInfo baseFormulaInfo, FormulaInfo kouFenFormulaInfo)
        {
            _totalMark = TotalMark;
            _bidFormula = baseFormulaInfo;
            _kouFenFormula = kouFenFormulaInfo;

            // "DQAnHui" selects the regional subclass and any other code the default calculator;
            // both instances take baseFormulaInfo.DQInfo, not the deduction formula's.
            switch (ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode)
            {
                case "DQAnHui":
                    baseBaoJiaCalc = new RegionIndividuation.BiaoJiaCalc_AnHui(baseFormulaInfo.DQInfo);
                    kouFenBaoJiaCalc = new RegionIndividuation.BiaoJiaCalc_AnHui(baseFormulaInfo.DQInfo);
                    break;
                default:
                    baseBaoJiaCalc = new ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.BiaoJiaCalc(baseFormulaInfo.DQInfo);
                    kouFenBaoJiaCalc = new ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.BiaoJiaCalc(baseFormulaInfo.DQInfo);
                    break;
            }
            
        }

        public BiaoJiaCalc KouFenBaoJiaCalc
        {
            get {
                return kouFenBaoJiaCalc;
            }
        }

        public decimal CalcBasePrice( DataView p_sTBDanWeiLst, Dictionary<string, object> keyValuePairs)
        {
            decimal rs = 0;
            string formula = GetForulma(_bidFormula.FormulaName, _bidFormula.ParamValues);
            // keyValuePairs must contain the ControlPrice key, otherwise the indexer throws; the
            // value goes through Convert.ToDecimal.
            rs = baseBaoJiaCalc.GetJJZ(p_sTBDanWeiLst, Convert.ToDecimal(keyValuePairs[CalcParameterKey.ControlPrice.ToString()]), formula);
            return rs;
        }

        public decimal CalcEconMark(decimal TBPrice, decimal BasePrice, Dictionary<string, object> keyValuePairs)
        {
            decimal rs = 0;
            string formula = GetForulma(_kouFenFormula.FormulaName, _kouFenFormula.ParamValues);
            // The DanWeiGuid key is likewise required and is passed on as a string.
            rs = kouFenBaoJiaCalc.GetEconMark(_totalMark, BasePrice, TBPrice, keyValuePairs[CalcParameterKey.DanWeiGuid.ToString()].ToString(), formula);
            return rs;
        }

        /// <summary>
        /// Parameters are comma-separated "name:value" pairs, each replacing every occurrence of
        /// name in the formula in turn, so "A*K" with "K:0.95" yields "A*0.95"; entries without
        /// exactly one colon are ignored.
        /// </summary>
        protected string GetForulma(string Formula, string FormulaParams)
        {
            foreach (string param in FormulaParams.Split(','))
            {
                string[] p = param.Split(':');
                if (p.Length == 2)
                {
                    Formula = Formula.Replace(p[0], p[1]);
                }
            }
            return Formula;
        }
    }
}
