/*
 * Builds a log4net repository in code, named after appenderName, with one rolling file appender.
 * The appender writes UTF-8 lines to Log\appenderName.log and rolls by date. CreateRepository
 * throws if a repository with that name already exists, so each appenderName can be set up once
 * per process.
 */
using log4net;
using log4net.Appender;
using System.IO;
using log4net.Config;
using log4net.Core;
using log4net.Repository;
using log4net.Repository.Hierarchy;
using System.Text;
using log4net.Layout;

namespace IPCCheckServer.Bizlogic
{
    public class LogConfig
    {
        public static void InitLog4netCfg(Level level, string appenderName)
        {
            var repository = (Hierarchy)LogManager.CreateRepository("NETCoreRepository" + appenderName);

            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = "my" + appenderName;
            appender.AppendToFile = true;
            appender.File = string.Format(@"Log\{0}.log", appenderName);
            appender.ImmediateFlush = true;
            appender.MaxSizeRollBackups = 90;
            appender.StaticLogFileName = false;
            // Because StaticLogFileName is false, the formatted date, with its quoted dot and
            // semicolon, is added to the base file name.
            appender.DatePattern = "'.'yyyy-MM-dd';'";
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;

            PatternLayout patternLayout = new PatternLayout();
            // Writes the date, the level padded to six characters, the logger and method name, the
            // message, and a newline.
            patternLayout.ConversionPattern = "%d %-6p %c.%M - %m%n";
            patternLayout.ActivateOptions();

            appender.Layout = patternLayout;
            appender.Encoding = Encoding.UTF8;
             
            appender.ActivateOptions();
            repository.Root.Level = level;
            repository.Root.AddAppender(appender);
            repository.Configured = true;
            // This also attaches the same appender to the default repository.
            BasicConfigurator.Configure(appender);
        }
    }
}
