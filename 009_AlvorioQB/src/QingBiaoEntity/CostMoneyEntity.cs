/*
 * Holds two fee amounts, one for the bidder and one for the owner unit. Both are kept as strings,
 * so any parsing or formatting is left to whoever reads them.
 */
using Alvorio.QB.QingBiaoCommon;
using Newtonsoft.Json;
using Alvorio.QB.QingBiaoService;

namespace Alvorio.QB.QingBiaoEntity
{
    public class CostMoneyEntity
    {
        /// <summary>
        /// 投标人费用
        /// </summary>
        private string _CostQingBiaoMoney;
        public string CostQingBiaoMoney
        {
            get { return _CostQingBiaoMoney; }
            set { _CostQingBiaoMoney = value; }
        }

        /// <summary>
        /// 业主单位费用
        /// </summary>
        private string _CostAlvorioMoney;
        public string CostAlvorioMoney
        {
            get { return _CostAlvorioMoney; }
            set { _CostAlvorioMoney = value; }
        }


    }
}
