using System;
using System.Collections.Generic;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 验证证书密码
    /// </summary>
    public class CheckUserPin : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object obj)
        {
            return CheckWithTimeOut(obj);
        }

        /// <summary>
        /// obj must be a Dictionary&lt;string, string&gt; with a "UserPin" entry (the key DoJob
        /// sets), otherwise the cast or lookup throws.
        /// </summary>
        public ChkMsg CheckWithTimeOut(object obj)
        {
            string strPin = ((Dictionary<string, string>)obj)["UserPin"];
            // Initialises the CA of the configured type before the PIN is checked.
            bool bInt = AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType)) == 1;
            // 1 means a correct PIN, 0 a wrong one and 2 a locked certificate; any other code
            // throws with the code appended.
            int salt = AlvoRioCA.Ep_CheckUserPin(strPin);
            if (salt == 1)
                return new ChkMsg() { rtnResut = true };
            else if (salt == 0)
                return new ChkMsg() { rtnResut = false };
            else if (salt == 2)
                return new ChkMsg() { rtnResut = false, rtnMsg = "证书已锁定" };
            else
                throw new Exception("证书验证接口调用异常" + salt);
        }

        #endregion
    }
}
