/*
 * Checks software licences through one LicenseInstall instance per helper. ValidateLic loads
 * licence text and confirms it by a round trip: a fresh GUID is RSA-encrypted here, and the
 * licence object must hand back the same GUID. GetLicInfo copies the licence's user-defined JSON
 * into the shared AdvanceTBGlobalInfo.gLicense. ValidModule then looks up a module's AuthInfo
 * there and passes it to Validate, which checks expiry against the local clock when offline or a
 * server timestamp when online. Every failure shows a message box and returns false.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Common.test2;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Helper
{
    public class LicenseHelper
    {
        private LicenseInstall lic;
        public LicenseHelper()
        {
            lic = new LicenseInstall();
        }

        public string GetDSerialNumber()
        {
            return lic.getDSerialNumber();
        }

        public bool ValidateLic(string licContent)
        {
            bool result = true;
            // The content is loaded into lic first, so the validateLicense call below runs against
            // it.
            lic.AddLicense(licContent);
            // The result is true only when validateLicense returns exactly this newly generated
            // GUID string.
            var guid = Guid.NewGuid().ToString();
            var strJG = encrypt(guid);
            var str = lic.validateLicense(strJG);
            if (guid != str)
            {
                result = false;
            }
            return result;
        }
        public string encrypt(string key)
        {
            string privateKey = "RSA_PRIVATE_KEY_PLACEHOLDER";
            var srt = System.Text.Encoding.UTF8.GetBytes(key);
            // Passing false selects PKCS#1 v1.5 padding rather than OAEP, and the ciphertext bytes
            // are returned as Base64 text.
            return Convert.ToBase64String(PemKeyUtils.GetRSAProviderFromstr(privateKey).Encrypt(srt, false)); ;
        }
        public void GetLicInfo()
        {
            // A null or empty user-define value leaves gLicense untouched; otherwise every
            // occurrence of the literal text "UserDefine" is removed before the rest is parsed as
            // JSON.
            string userdef = string.IsNullOrEmpty(lic.getUserDefine()) ? "" : lic.getUserDefine().Replace("UserDefine", "");
            if (!string.IsNullOrEmpty(userdef))
            {
                Dictionary<string, object> obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(userdef);
                // Each key read here must exist in the JSON, because the dictionary indexer throws
                // KeyNotFoundException for a missing key, and a null value fails on ToString.
                AdvanceTBGlobalInfo.gLicense.Version = obj["Version"].ToString();
                AdvanceTBGlobalInfo.gLicense.UserGuid = obj["Guid"].ToString();
                AdvanceTBGlobalInfo.gLicense.ProductCode = obj["ProductCode"].ToString();
                AdvanceTBGlobalInfo.gLicense.OrderNo = obj["OrderNo"].ToString();
                AdvanceTBGlobalInfo.gLicense.OrderGuid = obj["OrderGuid"].ToString();
                AdvanceTBGlobalInfo.gLicense.DogNo = obj["DogNo"].ToString();
                AdvanceTBGlobalInfo.gLicense.ProductName = obj["ProductName"].ToString();
                AdvanceTBGlobalInfo.gLicense.MachineInfo = obj["MachineInfo"].ToString();
                AdvanceTBGlobalInfo.gLicense.LicGuid = obj["LicGuid"].ToString();
                // AuthInfoList arrives as nested JSON text, so it is parsed a second time into
                // AuthInfo objects.
                AdvanceTBGlobalInfo.gLicense.AuthInfoList = JsonConvert.DeserializeObject<List<AuthInfo>>(obj["AuthInfoList"].ToString());
            }
        }

        public bool ValidModule(string moduleCode)
        {
            // Relies on GetLicInfo having filled AuthInfoList, and an empty list fails every
            // module code.
            if (AdvanceTBGlobalInfo.gLicense.AuthInfoList.Count < 1)
            {
                MsgBox.ShowInformation("未授权，程序已退出！");
                return false;
            }
            // If several entries share the module code, the first one in list order is used.
            AuthInfo auth = AdvanceTBGlobalInfo.gLicense.AuthInfoList.Where(s => s.ModuleCode == moduleCode).ToList().FirstOrDefault();
            if (auth == null)
            {
                MsgBox.ShowInformation("未授权，程序已退出！");
                return false;
            }
            if (!Validate(auth))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// true:所有功能授权验证通过 false:功能需要授权或者过有效期
        /// </summary>
        /// <returns></returns>
        public bool Validate(AuthInfo auth)
        {
            if (!SystemHelper.NetWorkStatus())
            {
                // When offline, a clock reading earlier than the executable's creation time fails
                // the check.
                if (DateTime.Now < new System.IO.FileInfo(Application.ExecutablePath).CreationTime)
                {
                    MsgBox.ShowInformation("执行文件被修改，程序已退出！");
                    return false;
                }
                // The module counts as expired when ValidEndTime, parsed as a date, lies before
                // the current local time.
                if (DateTime.Compare(Convert.ToDateTime(auth.ValidEndTime), DateTime.Now) < 0)
                {
                    MsgBox.ShowInformation(auth.ModuleName + "功能已过有效期" + auth.ValidEndTime + "，程序已退出！");
                    return false;
                }
            }
            else
            {
                string timestamp = "";
                Service_GetCurrentTimeStamp service = new Service_GetCurrentTimeStamp(new Dictionary<string, object> { });
                if (!service.GetTask().Result)
                {
                    timestamp = service.TimeStamp;
                }
                if (!string.IsNullOrEmpty(timestamp))
                {
                    //时间戳的开始时间
                    DateTime dtstart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    // Appending four zeros multiplies the value by 10,000, turning milliseconds
                    // into 100-nanosecond ticks; for example, "1000" becomes 10,000,000 ticks, one
                    // second after the epoch.
                    long lTime = long.Parse(timestamp + "0000");
                    TimeSpan toNow = new TimeSpan(lTime);
                    if (dtstart.Add(toNow).CompareTo(Convert.ToDateTime(auth.ValidEndTime)) > 0)
                    {
                        MsgBox.ShowInformation(auth.ModuleName + "功能已过有效期" + auth.ValidEndTime + "，程序已退出！");
                        return false;
                    }
                }
                else
                {
                    // When online but no timestamp is obtained, the module is rejected instead of
                    // falling back to the local clock.
                    MsgBox.ShowInformation("无法从服务器获取到权威的时间戳，请检查网络连接后，重试...");
                    return false;
                }
            }
            return true;
        }
    }
}
