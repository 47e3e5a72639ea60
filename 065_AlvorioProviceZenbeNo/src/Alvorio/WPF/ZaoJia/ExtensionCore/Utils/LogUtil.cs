using log4net;

namespace Alvorio.WPF.ZaoJia.ExtensionCore.Utils
{
    /// <summary>
    /// The named loggers the windows write their caught exceptions to (LogUtil.GetInstance("ExceptionLogger")):
    /// handed on to log4net's logger of that name.
    /// </summary>
    public static class LogUtil
    {
        public static ILog GetInstance(string name)
        {
            return LogManager.GetLogger(typeof(LogUtil).Assembly, name);
        }
    }
}
