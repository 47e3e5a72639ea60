/*
 * Rates network quality by pinging the host of the WebserviceUrl parameter and grading the
 * round-trip time. Check puts pingNet's message both in the result message and under the
 * CheckMsgTip extension key. When the URL is empty, malformed, unreachable or answers without
 * success, pingNet pings a public site instead. If that also fails, it reports a connection
 * failure.
 */
using System;
using System.Collections.Generic;
using ExtendCheck;
using System.Net.NetworkInformation;


namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.网络检测, Des_CN = "网络环境检测",Xh = 1,AreaFlag = "manmade")]
    public class CheckNetEnvironment : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            string rtnMsg = "";
            string ipStr = new ParamsHelper().getParamValue(param, "WebserviceUrl"); 

            bool isSuc = pingNet(ipStr, ref rtnMsg);

            Dictionary<string, string> dx = new Dictionary<string, string>();
            dx.Add("CheckMsgTip", rtnMsg);

            ChkMsg checkmsg = new ChkMsg()
            {
                rtnResut = isSuc,
                rtnMsg = rtnMsg,
                rtnExtends = dx
            };
            return checkmsg;
        }

        protected bool pingNet(string ipStr, ref string Msg)
        {
            Ping p = new Ping();
            PingReply myPingReply;
            // The 10000 ms start value is replaced only by the time of a successful reply.
            long PingTime = 10000;
            try
            {
                // The bare exception only routes control to the fallback ping in the catch block.
                if (string.IsNullOrEmpty(ipStr)) throw new Exception();

                Uri uri = new Uri(ipStr);
                string ip = uri.Host;

                myPingReply = p.Send(ip);
                if (myPingReply.Status != IPStatus.Success)
                {
                    throw new Exception();
                }
                PingTime = myPingReply.RoundtripTime;
            }
            catch (Exception e)
            {
                try
                {
                    // The fallback's round-trip time is graded exactly like the primary's. Msg is
                    // left untouched here.
                    myPingReply = p.Send("www.baidu.com");
                    if (myPingReply.Status == IPStatus.Success)
                    {
                        PingTime = myPingReply.RoundtripTime;
                    }
                    else
                    {
                        Msg = "您当前网络情况为 网络连接失败 ，建议您检查后执行访问业务系统/上传标书等操作";
                        return false;
                    }
                }
                catch
                {
                    Msg = "您当前网络情况为 网络连接失败 ，建议您检查后执行访问业务系统/上传标书等操作";
                    return false;
                }
            }

            // A round trip of 20 ms or less passes with an empty message.
            if (PingTime <= 20)
            {
                Msg = "";
                return true;
            }

            // A non-empty Msg supplied by the caller is kept for slow results. Check always passes
            // an empty one.
            if (!string.IsNullOrEmpty(Msg))
            {
                return false;
            }

            // Times above 100 ms grade as poor, 51–100 ms as medium and 21–50 ms as good. For
            // example, 60 ms grades as medium. Every grade here still returns false.
            string content = "差";
            if (PingTime > 100) content = "差";
            else if (PingTime > 50) content = "中等";
            else content = "良";

            Msg = string.Format("您当前网络情况为 {0} ，建议您优化网络后执行访问业务系统 / 上传标书等操作", content);
            return false;
        }


    }
}
