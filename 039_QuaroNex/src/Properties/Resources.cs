namespace QuaroNex.Properties
{
    /// <summary>
    /// 资源：lognet 为 log4net 配置文本（Program.Main 启动时加载）
    /// </summary>
    internal static class Resources
    {
        internal static string lognet
        {
            get
            {
                return @"<?xml version=""1.0"" encoding=""utf-8""?>
<log4net>
  <appender name=""RollingFile"" type=""log4net.Appender.RollingFileAppender"">
    <file value=""logs/QuaroNex_"" />
    <appendToFile value=""true"" />
    <rollingStyle value=""Date"" />
    <datePattern value=""yyyyMMdd'.log'"" />
    <staticLogFileName value=""false"" />
    <layout type=""log4net.Layout.PatternLayout"">
      <conversionPattern value=""%date [%thread] %-5level %logger - %message%newline"" />
    </layout>
  </appender>
  <root>
    <level value=""ALL"" />
    <appender-ref ref=""RollingFile"" />
  </root>
</log4net>";
            }
        }
    }
}
