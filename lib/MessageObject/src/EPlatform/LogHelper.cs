// The shared log helper the checks call (EPlatform.Log.LogHelper, declared nowhere); kept in
// MessageObject with the other shared helpers of the detection tools, over log4net.
using System;
using log4net;

namespace EPlatform.Log
{
    public class LogHelper
    {
        private static readonly ILog logger = LogManager.GetLogger("EPlatform");

        public static void Warn(string message, Exception ex)
        {
            logger.Warn(message, ex);
        }
    }
}
