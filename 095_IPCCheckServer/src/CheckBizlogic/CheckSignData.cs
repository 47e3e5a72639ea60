/*
 * Signs the fixed text ups_ips_10011 with EpSignData and verifies the Base64 result against the
 * certificate from GetCertConext. An empty signature fails as a signing error. A verify return of
 * exactly "-41" fails as a verification error. Every other verify return counts as success. Both
 * failure messages append the shared error tip.
 */
using System.Collections.Generic;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测是否能正常进行签名验签
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "签名验签检测", Xh = 4, AreaFlag = "nomoralCA")]
    public class CheckSignData : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            string encryptData = "ups_ips_10011";
            string dataBase64 = AlvoRioCA.EpSignData(encryptData, 0);
            // Only an empty signature string is treated as a signing failure here.
            if (dataBase64 != "")
            {
                //验签
                if (AlvoRioCA.EpDataVerify(encryptData, AlvoRioCA.GetCertConext(), dataBase64, 0, "", 0, 0) != "-41")
                {
                    return new ChkMsg() { rtnResut = true };
                }
                else
                {
                    return new ChkMsg()
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string>() { { "msg", "后台验签失败-" + DetectionContext.Instance.CheckErrorMsgTip } }
                    };
                }
            }
            else
            {
                // The message names the signed text, which tells signing failures apart from the
                // verification failure above.
                return new ChkMsg()
                {
                    rtnResut = false,
                    rtnExtends = new Dictionary<string, string>()
                    {
                        { "msg", "后台签名ups_ips_10011失败-"
                        + DetectionContext.Instance.CheckErrorMsgTip}
                    }
                };
            }

        }

        #endregion
    }
}
