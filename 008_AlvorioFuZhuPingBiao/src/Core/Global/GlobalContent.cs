/*
 * Holds process-wide static settings, namely provider type, region code, method name and database
 * file path. IFactoryBase.GetObjectByJsonBase writes them from each request, and DBOperateBase
 * reads the type and path in its constructor. Since they are shared statics, each request
 * overwrites the values seen by every later reader.
 */
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;

namespace Alvorio.FuZhu.PingBiao.Core.Global
{
    public static class GlobalContent
    {
        private static ProviderType _DBType;
        /// <summary>
        /// 数据库类型
        /// </summary>
        public static ProviderType DBType
        {
            get { return _DBType; }
            set { _DBType = value; }
        }

        private static string _XiaQuCode;
        /// <summary>
        /// 行政区划编码
        /// </summary>
        public static string XiaQuCode
        {
            get { return _XiaQuCode; }
            set { _XiaQuCode = value; }
        }

        private static string _methodName;
        /// <summary>
        /// 对应方法名称
        /// </summary>
        public static string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        private static string _DBPath;
        /// <summary>
        /// 数据库文件位置
        /// </summary>
        public static string DBPath
        {
            get { return _DBPath; }
            set { _DBPath = value; }
        }
    }
}
