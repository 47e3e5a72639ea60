// MessageObject's remoting object: the UI host registers it as a well-known singleton on its IPC
// server channel; the checker (095) gets a proxy and sends its results, which land in qMsg.
using System;
using System.Collections.Generic;

namespace MessageObject
{
    public class ChannelQueue : MarshalByRefObject
    {
        /// <summary>The messages received in this process, oldest first.</summary>
        public static Queue<KeyValuePair<string, IpcMsg>> qMsg = new Queue<KeyValuePair<string, IpcMsg>>();

        public void SendQueueMsg(KeyValuePair<string, IpcMsg> msg)
        {
            lock (qMsg)
            {
                qMsg.Enqueue(msg);
            }
        }
    }
}
