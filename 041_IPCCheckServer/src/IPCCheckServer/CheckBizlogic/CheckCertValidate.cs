/*
 * Checks a certificate end date taken from the CertValidEndDate parameter. An absent key passes
 * with a fixed not-checked message, and an empty value fails. A parsable date fails only when it
 * is at or before the current local time.
 */
using System;
using ExtendCheck;
using System.Net.NetworkInformation;


namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.网络检测, Des_CN = "证书有效期检测", Xh = 1, AreaFlag = "manmade")]
    public class CheckCertValidate : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            if (!new ParamsHelper().containParamKey(param, "CertValidEndDate")) {
                return new ChkMsg()
                {
                    rtnResut = true,
                    rtnMsg = "未检测"
                };
            }
            string certEndDateStr = new ParamsHelper().getParamValue(param, "CertValidEndDate");
            if (string.IsNullOrEmpty(certEndDateStr)) {
                return new ChkMsg()
                {
                    rtnResut = false,
                    rtnMsg = "您当前插入的CA锁中的无证书有效期数据"
                };
            }

            // Convert.ToDateTime parses with the current culture and throws FormatException on an
            // unparsable string, which nothing here catches.
            DateTime certEndDate = Convert.ToDateTime(certEndDateStr);
            DateTime sysDate = DateTime.Now;
           
            // The first placeholder gets an empty string, so only the end date appears in the
            // message.
            string rtnMsg = string.Format("您当前插入的CA锁中的证书有效期{0}至{1}，请及时确认并联系发证公司续期",
                   "", certEndDate.ToString("yyyy年MM月dd日 HH:mm:ss"));
            if (certEndDate <= sysDate)
            {
                return new ChkMsg() {
                    rtnResut = false,
                    rtnMsg = rtnMsg
                };
            }
          
            // A passing result carries no message.
            return new ChkMsg()
            {
                rtnResut = true
            };
        }
    }
}
