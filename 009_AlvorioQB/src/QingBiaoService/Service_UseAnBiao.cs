/*
 * Submits one AnBiao usage record to the QBFromClient SubmitAnbiaoInfo operation. Do combines five
 * caller arguments with the unit name from GlobalQingBiao.gPro and machine details from
 * GlobalQingBiao.gInfo.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using System;
    using System.Collections.Generic;

    public class Service_UseAnBiao : Service_Base
    {
        public Service_UseAnBiao(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                // UserPWD is a fixed literal, not the user's password; UserGuid, Mobile, Name,
                // AnbiaoInfo and PrintFileName must all exist in _arguments or the lookup throws
                // into the catch.
                Dictionary<string, string> dictionary = new Dictionary<string, string> { 
                    { "UserName", GlobalQingBiao.gPro.DWName }, 
                    { "UserPWD", "nomd5" }, 
                    { "UserGuid", Convert.ToString(this._arguments["UserGuid"]) }, 
                    { "Mobile", Convert.ToString(this._arguments["Mobile"]) }, 
                    { "Name", Convert.ToString(this._arguments["Name"]) }, 
                    { "AnbiaoInfo", Convert.ToString(this._arguments["AnbiaoInfo"]) }, 
                    { "IPAddress", GlobalQingBiao.gInfo.IP }, 
                    { "SoftwareVersion", GlobalQingBiao.gInfo.SoftwareVersion }, 
                    { "PrintFileName", Convert.ToString(this._arguments["PrintFileName"]) } 
                 };
                // The reply is discarded, so true only means no exception was thrown, not that the
                // server accepted the record.
                this.GetUserArea("Alvorio.service.QBFromClient", "SubmitAnbiaoInfo", dictionary);
                return true;
            }
            catch (Exception exception)
            {
                base._exceptionInfo = exception.ToString();
                return false;
            }
        }
    }
}
