// MessageObject's IPC message: one check result as the checker (095) sends it and the UIs (057, 097)
// read it. Written from those callers.
using System;
using System.Collections.Generic;

namespace MessageObject
{
    /// <summary>One message on the ChannelQueue; crosses the process boundary by value.</summary>
    [Serializable]
    public class IpcMsg
    {
        public string msgHead;
        public string msgType;
        /// <summary>"TRUE"/"FALSE", or a status code ("0", "1", "2", "4") for the UI's items.</summary>
        public string rtnResut;
        public string rtnMsg;
        public Dictionary<string, string> rtnExtends;

        /// <summary>Whether the result reports a pass: "TRUE" (any case) or the status code "1".</summary>
        public bool IsTrue()
        {
            return rtnResut != null && (rtnResut.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || rtnResut == "1");
        }
    }
}
