/*
 * Runs doHandler asynchronously and waits at most a given time for its ChkMsg, turning a timeout
 * into a failure result. Each DoWithTimeOut call takes a new id and resets the event under
 * syncRoot. The callback stores its result and sets the event only while its id still matches the
 * latest call. That way a late callback from an abandoned call can neither overwrite nor wake a
 * newer one.
 */
using IPCCheckServer.CheckBizlogic;
using System;
using System.Threading;

namespace IPCCheckServer.Bizlogic
{
    public class CheckHandle
    {
        private ChkMsg chkMsg;
        private ManualResetEvent CheckTimeOut;
        public DoHandler doHandler;
        private readonly object syncRoot = new object();
        private int callId;

        public CheckHandle()
        {
            // Starts signalled; each call resets it before starting work.
            CheckTimeOut = new ManualResetEvent(true);
        }

        /// <summary>
        /// 巡检阻塞超时处理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public ChkMsg DoWithTimeOut(object obj, TimeSpan timeSpan)
        {
            // With no handler assigned, the call counts as a successful check.
            if(doHandler==null)
            {
                ChkMsg rtnMsg = new ChkMsg();
                rtnMsg.rtnResut = true;
                return rtnMsg;
            }

            int id;
            lock (syncRoot)
            {
                id = ++callId;
                CheckTimeOut.Reset();
            }
            // The id travels as AsyncState so the callback can tell which call it belongs to.
            doHandler.BeginInvoke(obj, new AsyncCallback(DoAsyncCallBack), id);
            // On timeout the worker keeps running; once a following call has started, its late
            // callback is ignored.
            bool signalled = this.CheckTimeOut.WaitOne(timeSpan, false);
            lock (syncRoot)
            {
                // If the wait timed out, any result the worker delivers later is replaced by this
                // timeout message.
                if (!signalled)
                {
                    //超时
                    chkMsg = new ChkMsg();
                    chkMsg.rtnResut = false;
                    chkMsg.rtnMsg = "巡检阻塞时间超时";
                }
                return chkMsg;
            }
        }

        /// <summary>
        /// doHandler非阻塞异步回调类
        /// </summary>
        /// <param name="result">执行结果参数</param>
        private void DoAsyncCallBack(IAsyncResult result)
        {
            ChkMsg msg = null;
            try
            {
                //获取执行结果
                msg = doHandler.EndInvoke(result);
            }
            catch (Exception ex)
            {
                // An exception from the handler becomes a failed result whose text is the message
                // followed by the stack trace.
                msg = new ChkMsg();
                msg.rtnResut = false;
                msg.rtnMsg = ex.Message+ex.StackTrace;
            }
            finally
            {
                lock (syncRoot)
                {
                    // A callback from an earlier, timed-out call finds a newer id here and
                    // discards its result.
                    if ((int)result.AsyncState == callId)
                    {
                        chkMsg = msg;
                        //向执行线程发送信号
                        this.CheckTimeOut.Set();
                    }
                }
            }
        }
    }
}
