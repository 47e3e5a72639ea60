// Written from its callers: LogHelper.LogMessage / LogException are called without a using
// from App_EncryptUtility and App_SignUtility (so the class is in the global namespace, like GlobalParams);
// FormScanQRCode names the namespace alnedor.Utills.Helpers. Writes through log4net, which FormMain configures
// from the <log4net> node of <exe>.xml.
using System;
using log4net;

public static class LogHelper
{
    private static readonly ILog log = LogManager.GetLogger("alnedor");

    public static void LogMessage(string msg)
    {
        log.Info(msg);
    }

    public static void LogException(Exception ex)
    {
        log.Error(ex.Message, ex);
    }
}

namespace alnedor.Utills.Helpers
{
}
