/*
 * Queries the QBFromClient GetRemainAndUseCount operation for the user in GlobalQingBiao.gUser. It
 * caches the used and remaining counts for the Used and Remain properties. Do returns true once
 * both counts are parsed. An empty reply or an exception returns false with a message in
 * _exceptionInfo, and the counts are not reset; both are zero before the first success.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using System;
    using System.Collections.Generic;

    public class Service_QingBiaoUsage : Service_Base
    {
        private int _used;
        private int _remain;

        public Service_QingBiaoUsage() : base(null)
        {
        }

        public Service_QingBiaoUsage(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                // Constructor arguments are not read; the user comes from global state, so gUser
                // must be set before Do runs.
                Dictionary<string, string> dictionary = new Dictionary<string, string> { { "UserGuid", GlobalQingBiao.gUser.UserGuid } };
                Dictionary<string, object> userArea = this.GetUserArea("Alvorio.service.QBFromClient", "GetRemainAndUseCount", dictionary);
                if (userArea.Count > 0)
                {
                    this._used = Convert.ToInt32(userArea["Used"]);
                    // Remain is read from the Had key. Convert.ToInt32 accepts a number or numeric
                    // string, so "12" gives 12 and null gives 0; other text throws into the catch.
                    this._remain = Convert.ToInt32(userArea["Had"]);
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

        public int Used
        {
            get
            {
                return this._used;
            }
        }

        public int Remain
        {
            get
            {
                return this._remain;
            }
        }
    }
}
