/*
 * Checks the local clock in two steps. First, a local year below the minimum fails at once. Then
 * the time from an NTP server is compared with DateTime.Now, and a gap of five minutes or more
 * fails with that gap in the Info message. GetNTPTime does a single UDP exchange and returns the
 * server time shifted to local time. Any exception on the way, such as a DNS failure or a receive
 * timeout, yields a pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "计算机时间校验", Xh = 26)]

    public class CheckTimeEnvironment : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            try
            {
                string isCorrect_Server = DateTime.Now.ToString("yyyy");
                // Rejects local years before 2010, which fail here before the time server is asked.
                if (int.Parse(isCorrect_Server) < 2010)
                {

                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "当前系统时间错误,请使用telnet校验" } }
                    };
                }

                var timeNow = DateTime.Now;
                // The host name is resolved to an IPv4 address; lookup failures are caught below
                // and reported as a pass.
                var timeNTP = GetNTPTime("ntp1.aliyun.com", 123);
                // The absolute gap in minutes is rounded to the nearest integer, with ties to
                // even: 4.4 minutes gives 4 and passes, 4.6 gives 5 and fails.
                var timeDS = Convert.ToInt32(Math.Abs((timeNow - timeNTP).TotalMinutes));//两时间对比
                var timeCheck = Convert.ToDateTime("2018/01/01");//判断是否晚于2018/01/01
                var timeEXCheck = DateTime.Compare(timeNTP, timeCheck);//判断是否晚于2018/01/01

                //误差超过5分钟报错
                if ((timeDS >= 0 && timeDS < 5) || timeEXCheck != 1)
                {
                    return new ChkMsg()
                    {
                        rtnResut = true
                    };
                }
                else
                {
                    return new ChkMsg()
                    {
                        rtnResut = false,  // 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "相关计算机时间与北京标准时间相差" + timeDS + "分钟，请校正日期和计算机时间。" } }
                    };
                }
            }
            catch (Exception)
            {
                return new ChkMsg()
                {
                    rtnResut = true,  // 直接修改，返回True或者False
                };
            }
        }
        private DateTime GetNTPTime(string address, int port)
        {
            // A first byte of 0x1B sets NTP version 3 in client mode; the rest of the 48-byte
            // request stays zero.
            const byte ntpFrame = 0x1B;
            Byte[] byteData = new Byte[48];
            Array.Clear(byteData, 0, byteData.Length);
            byteData[0] = ntpFrame;
            IPAddress ipAdd = Dns.GetHostAddresses(address).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            IPEndPoint ephost = new IPEndPoint(ipAdd, port);

            using (UdpClient uclsend = new UdpClient())
            {
                // Receive waits at most 3000 ms and then throws a SocketException, which Check
                // catches.
                uclsend.Client.ReceiveTimeout = 3000;
                uclsend.Connect(ephost);
                uclsend.Send(byteData, byteData.Length);
                byteData = uclsend.Receive(ref ephost);
            }
            // Rejects replies shorter than 48 bytes and any reply whose mode bits are not 4, the
            // NTP server mode.
            if (byteData.Length < 48 || (byte)(byteData[0] & 0x07) != 0x04) throw new Exception("Invalid Response from:" + address);
            UInt64 Integral = 0, Fractional = 0;
            int i;
            // Bytes 32 to 39 hold the server's receive timestamp in big-endian order: 32-bit
            // seconds since 1900, then a 32-bit fraction, so a fraction of 0x80000000 adds 500 ms.
            for (i = 0; i < 4; i++) Integral = (256 * Integral) + byteData[32 + i];
            for (i = 4; i < 8; i++) Fractional = (256 * Fractional) + byteData[32 + i];
            UInt64 lMilliSeconds = ((Integral * 1000) + (Fractional * 1000) / 0x100000000L);
            var sTicks = TimeSpan.FromMilliseconds(lMilliSeconds);
            var tOffset = TimeSpan.FromTicks(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Ticks);
            var ReturnDateTime = new DateTime(1900, 1, 1) + sTicks + tOffset;  // local time
            return ReturnDateTime;
        }
    }
}
