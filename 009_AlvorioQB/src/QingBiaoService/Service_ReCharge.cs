/*
 * Redeems a point card for a user through the QBFromClient ReCharge operation. Do sends UserGuid
 * and PointCardNo taken from the constructor arguments, not from the PointCardNo property. A
 * non-empty reply fills the card count, date and result text. The server's RechargeResult text is
 * stored unchecked, so true only means a reply arrived. An empty reply or an exception returns
 * false with a message in _exceptionInfo.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using System;
    using System.Collections.Generic;

    public class Service_ReCharge : Service_Base
    {
        private int _pointCardCnt;
        private string _rechargeResult;
        private string _rechargeDate;
        /// <summary>
        /// Do never writes this; only the PointCardNo setter changes it.
        /// </summary>
        private string _pointCardNo;

        public Service_ReCharge() : base(null)
        {
        }

        public Service_ReCharge(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                // Both keys must be present in _arguments; a missing one throws and is reported
                // through _exceptionInfo.
                Dictionary<string, string> dictionary = new Dictionary<string, string> { { "UserGuid", Convert.ToString(this._arguments["UserGuid"]) }, { "PointCardNo", Convert.ToString(this._arguments["PointCardNo"]) } };
                Dictionary<string, object> userArea = this.GetUserArea("Alvorio.service.QBFromClient", "ReCharge", dictionary);
                if (userArea.Count > 0)
                {
                    // PointCardCount must be numeric or null (null gives 0); other text throws
                    // before the date and result are stored.
                    this._pointCardCnt = Convert.ToInt32(userArea["PointCardCount"]);
                    // Convert.ToString maps a null reply value to an empty string, so these fields
                    // are never null after a successful Do.
                    this._rechargeDate = Convert.ToString(userArea["RechargeDate"]);
                    this._rechargeResult = Convert.ToString(userArea["RechargeResult"]);
                    return true;
                }
                base._exceptionInfo = "未获取到数据！参数不对或服务端异常。";
                return false;
            }
            catch (Exception exception)
            {
                base._exceptionInfo = exception.ToString();
                return false;
            }
        }

        public int PointCardCnt
        {
            get
            {
                return this._pointCardCnt;
            }
        }

        public string RechargeResult
        {
            get
            {
                return this._rechargeResult;
            }
            set
            {
                this._rechargeResult = value;
            }
        }

        public string RechargeDate
        {
            get
            {
                return this._rechargeDate;
            }
            set
            {
                this._rechargeDate = value;
            }
        }

        public string PointCardNo
        {
            get
            {
                return this._pointCardNo;
            }
            set
            {
                this._pointCardNo = value;
            }
        }
    }
}
