/*
 * Reads the certificate device number through the CA instance for the configured CAType and fails
 * when the result is null or empty.
 */
using System;
using System.Linq;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 获取当前证书硬件介质号
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "硬件介质号检测", Xh = 8, AreaFlag = "nomoralCA")]
    public class CheckDeviceNum : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {

            string CAType = DetectionContext.Instance.CAType;
            NorvoBex.CABase caBase = AlvoRioCA.GetCAInstance(Convert.ToInt32(CAType));
            string strDeviceNum = "";//当前硬件介质号
            // Upper-casing leaves the CJK text 法信 unchanged. When the UKTYPE control setting
            // contains it, the license key goes to GetDeviceNumWithLic; any other setting uses
            // plain GetDeviceNum.
            if (DetectionContext.Instance.Controls["UKTYPE"].ToUpper().Contains("法信"))
                strDeviceNum = caBase.GetDeviceNumWithLic(DetectionContext.Instance.LicenseKey.ToString());
            else
                strDeviceNum = caBase.GetDeviceNum();

            if (strDeviceNum == "" || strDeviceNum == null)
            {
                return new ChkMsg() { rtnResut = false };
            }
            return new ChkMsg() { rtnResut = true };
        }
        #endregion
    }
}
