/*
 * Provides a process-wide message channel. Any code can subscribe a MsgDlg handler to EventSend,
 * and any code can raise it through SendMessage with a sender and an arbitrary payload. All
 * subscribers live in one static delegate field shared by every caller.
 */
using Alvorio.Data;
using Alvorio.Data.Framework;
using Alvorio.Data.Framework.Sqlce;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Helper
{
    public class MidModule
    {
        #region

        /// <summary>
        /// 消息处理
        /// </summary>
        private static MsgDlg eventSend = null;
        /// <summary>
        /// 消息处理
        /// </summary>
        public static event MsgDlg EventSend
        {
            // Combines the new handler with a snapshot and swaps it in only if the field still
            // holds that snapshot. If another thread changed the field first, CompareExchange
            // returns the newer value and the loop retries, so no concurrent subscription is lost.
            add
            {
                MsgDlg msgDlg = eventSend;
                MsgDlg msgDlg2;
                do
                {
                    msgDlg2 = msgDlg;
                    msgDlg = System.Threading.Interlocked.CompareExchange<MsgDlg>(ref eventSend, (MsgDlg)System.Delegate.Combine(msgDlg2, value), msgDlg);
                }
                while (msgDlg != msgDlg2);
            }
            // Uses the same compare-and-swap retry as add, built on Delegate.Remove.
            remove
            {
                MsgDlg msgDlg = eventSend;
                MsgDlg msgDlg2;
                do
                {
                    msgDlg2 = msgDlg;
                    msgDlg = System.Threading.Interlocked.CompareExchange<MsgDlg>(ref eventSend, (MsgDlg)System.Delegate.Remove(msgDlg2, value), msgDlg);
                }
                while (msgDlg != msgDlg2);
            }
        }

        /// <summary>
        /// 传递消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="msg"></param>
        public static void SendMessage(object sender, object msg)
        {
            // With no subscribers the message is dropped silently. Otherwise every handler runs
            // synchronously on the caller's thread in subscription order.
            if (eventSend != null)
            {
                eventSend(sender, msg);
            }
        }

        #endregion
    }
}
