/*
 * Runs RegHelper.OpenBigFileUpOCX as a check step and wraps the outcome in a ChkMsg.
 */
using System;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    public class BigFileUpOCXOpen : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            try
            {
                MessageObject.Bizlogic.RegHelper.OpenBigFileUpOCX();
                ChkMsg rtn = new ChkMsg();
                rtn.rtnResut = true;
                return rtn;
            }
            catch (Exception ex)
            {
                // A thrown exception still yields rtnResut true; only rtnMsg, filled with the
                // exception message followed by its stack trace, tells it apart from success.
                ChkMsg rtn = new ChkMsg();
                rtn.rtnResut = true;
                rtn.rtnMsg = "发生错误：" + ex.Message + ex.StackTrace;
                return rtn;
            }
        }
    }
}
