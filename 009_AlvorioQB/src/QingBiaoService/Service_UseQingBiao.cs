/*
 * Reports one QingBiao use to the QBFromClient UseQingBiao operation. The payload joins five
 * caller arguments (FileName, FileAddress, PrintFileType, Accept, BaseInfo) with user, machine and
 * UseMoneyType values read from GlobalQingBiao. For that reason gUser, gInfo and gPro must be
 * populated before Do runs.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using System;
    using System.Collections.Generic;

    public class Service_UseQingBiao : Service_Base
    {
        public Service_UseQingBiao(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                // PrintFileName is always sent empty here, unlike Service_UseAnBiao, which takes
                // it from the arguments.
                Dictionary<string, string> dictionary = new Dictionary<string, string> { 
                    { "UserGuid", GlobalQingBiao.gUser.UserGuid }, 
                    { "PrintFileName", "" }, 
                    { "FileName", Convert.ToString(this._arguments["FileName"]) }, 
                    { "FileAddress", Convert.ToString(this._arguments["FileAddress"]) }, 
                    { "PrintFileType", Convert.ToString(this._arguments["PrintFileType"]) }, 
                    { "Accept", Convert.ToString(this._arguments["Accept"]) }, 
                    { "IPAddress", GlobalQingBiao.gInfo.IP }, 
                    { "IPAreaName", GlobalQingBiao.gInfo.IPAreaName }, 
                    { "OSVersion", GlobalQingBiao.gInfo.OSVersion }, 
                    { "SoftwareVersion", GlobalQingBiao.gInfo.SoftwareVersion }, 
                    { "BaseInfo", Convert.ToString(this._arguments["BaseInfo"]) }, 
                    { "UseMoneyType", GlobalQingBiao.gPro.UseMoneyType }, 
                    { "Mac", GlobalQingBiao.gInfo.Mac }
                 };
                // Any reply, even an empty one, counts as success; only an exception makes Do
                // return false and fills _exceptionInfo.
                this.GetUserArea("Alvorio.service.QBFromClient", "UseQingBiao", dictionary);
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
