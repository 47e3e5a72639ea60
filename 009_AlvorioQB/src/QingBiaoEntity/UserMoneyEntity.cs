/*
 * Holds two balances as strings, one for the owner unit and one for the bidder, with no numeric
 * parsing or checks of its own.
 */
using Alvorio.QB.QingBiaoCommon;
using Newtonsoft.Json;
using Alvorio.QB.QingBiaoService;

namespace Alvorio.QB.QingBiaoEntity
{
    public class UserMoneyEntity
    {
        /// <summary>
        /// 业主单位余额
        /// </summary>
        private string _UserMoney;
        public string UserMoney
        {
            get { return _UserMoney; }
            set { _UserMoney = value; }
        }


        /// <summary>
        /// 投标人余额
        /// </summary>
        private string _QingBiaoMoney;
        public string QingBiaoMoney
        {
            get { return _QingBiaoMoney; }
            set { _QingBiaoMoney = value; }
        }


   
    }
}
