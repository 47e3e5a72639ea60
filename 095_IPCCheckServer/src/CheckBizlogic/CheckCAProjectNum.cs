/*
 * Checks the device lock for the CA type held in DetectionContext: it gets a CA object from
 * AlvoRioCA, reads a certificate status with CheckCert and an initialization result with
 * Repair4D2(2), then maps them to a pass or to a failure with an Info message. The initialization
 * result is tested first, so an uninitialized lock is reported even when the certificate status is
 * also bad.
 */
using MessageObject;
using System;
using System.Collections.Generic;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "本系统锁检测", Xh = 25)]
    public class CheckCAProjectNum : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            var caType = DetectionContext.Instance.CAType;
            var ca = AlvoRioCA.GetCAInstance(Convert.ToInt32(caType));
            var ret = ca.CheckCert();
            var initResult = ca.Repair4D2(2);
            if (initResult == 1) // 初始化返回0为成功、1为失败
            {
                return new ChkMsg()
                {
                    rtnResut = false,// 直接修改，返回True或者False
                     rtnExtends = new Dictionary<string, string>{ {"Info","设备锁未初始化"}}
                };
            }
            else if (ret.Equals("0"))

            {
                return new ChkMsg()
                {
                    rtnResut = false,
                    rtnExtends = new Dictionary<string, string>{ {"Info","服务锁签名异常"}}
                };

            }
            else if (ret.Equals("2"))
            {
                // Statuses "2" and "3", and any other value except "0", all pass with no Info
                // entry.
                return new ChkMsg()
                {
                    rtnResut = true,  // 直接修改，返回True或者False
                };
            }
            else if (ret.Equals("3"))
            {
                return new ChkMsg()
                {
                    rtnResut = true,  // 直接修改，返回True或者False
                };
            }
            else
            {
                return new ChkMsg()
                {
                    rtnResut = true,  // 直接修改，返回True或者False
                };
            }
        }
    }
}
