/*
 * Carries one message between processes: a WParam command, an LParam status, a raw byte payload
 * and a custom window handle, each exposed as a settable property.
 */
using System;

namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    public class CqsMessage
    {
        public WParam Message { get; set; }
        public LParam Param { get; set; }
        public byte[] Data { get; set; }

        public IntPtr CustomWndIntPtr { get; set; }

        public CqsMessage()
        {
        }

        /// <summary>
        /// Both argument constructors default the status to LParam.Success when none is given.
        /// </summary>
        public CqsMessage(WParam message,IntPtr customIntPtr, string data = null,LParam param = LParam.Success)
        {

        }

        public CqsMessage(WParam message, string data = null, LParam param = LParam.Success)
        {
        }

        public string GetStringData()
        {
            return null;
        }

    }
}
