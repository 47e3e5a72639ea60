/*
 * Authenticates the user held in AdvanceTBGlobalInfo.gUser through a BridgeInvokeHel call and, on
 * success, copies the profile fields from that call's result back into the same global user
 * object. The outcome is a bool. A rejected login passes its message out through ErrorMsg. A
 * thrown exception is logged and returns false.
 */
using System;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;

namespace TorveRex.Bizlogic.Helper
{
    public partial class LoginHelper
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public static bool Login(ref string ErrorMsg)
        {
            try
            {
                BridgeInvokeHel helper = new BridgeInvokeHel();

                // All credentials and client details are read from gUser, so they must be filled
                // in before Login is called.
                var login = helper.Login(AdvanceTBGlobalInfo.gUser.LoginID, AdvanceTBGlobalInfo.gUser.Password,
                    AdvanceTBGlobalInfo.gUser.IP, AdvanceTBGlobalInfo.gUser.IPAreaName, AdvanceTBGlobalInfo.gUser.OSVersion,
                    AdvanceTBGlobalInfo.gUser.SoftwareVersion, AdvanceTBGlobalInfo.gUser.Mac,
                    AdvanceTBGlobalInfo.gUser.LoginType);

                if (login.IfLoginSuccess)
                {
                    AdvanceTBGlobalInfo.gUser.HeadPicUrl = login.HeadPicUrl;
                    AdvanceTBGlobalInfo.gUser.UserGuid = login.UserGuid;
                    AdvanceTBGlobalInfo.gUser.UserName = login.UserName;
                    AdvanceTBGlobalInfo.gUser.Phone = login.UserPhone;

                    AdvanceTBGlobalInfo.gUser.CompanyName = login.CompanyName;
                    AdvanceTBGlobalInfo.gUser.BQCompanyName = login.BQCompanyName;
                    AdvanceTBGlobalInfo.gUser.BQCompanyConfirm = login.BQCompanyConfirm;

                    // The stored password is replaced with the value from the login result rather
                    // than kept as entered.
                    AdvanceTBGlobalInfo.gUser.Password = login.Password;
                    AdvanceTBGlobalInfo.gUser.VipCode = login.VipCode;
                    return true;
                }
                else
                {
                    ErrorMsg = login.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // ErrorMsg is left untouched on this path, so the caller still sees whatever value
                // it passed in.
                Golobal.Log.Error("登录异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
