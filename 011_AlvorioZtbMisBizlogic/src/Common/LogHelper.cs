// Called as Alvorio.ZtbMis.Bizlogic.Common.LogHelper, written
// from its callers: error, warning and info lines through log4net.
using System;
using log4net;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public static class LogHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LogHelper));

        public static void Error(string message)
        {
            Log.Error(message);
        }

        public static void Error(string message, Exception ex)
        {
            Log.Error(message, ex);
        }

        public static void Warn(string message)
        {
            Log.Warn(message);
        }

        public static void Info(string message)
        {
            Log.Info(message);
        }
    }
}
