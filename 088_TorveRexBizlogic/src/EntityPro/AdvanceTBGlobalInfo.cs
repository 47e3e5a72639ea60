/*
 * Holds the tool's process-wide state: the current user, license and settings objects, each kept
 * in a private static field behind a public static property. InitAdvTBGlobalInfo swaps in fresh
 * instances, gives the license an empty AuthInfo list, and stamps the user with the login MAC
 * address from ComFunction and an empty login type. Reading a property before it has been assigned
 * gives null.
 */
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 工具全局
    /// </summary>
    public static partial class AdvanceTBGlobalInfo
    {
        static TBTool_User _User;
        public static TBTool_User gUser { get { return _User; } set { _User = value; } }

        static TBTool_License _License;
        public static TBTool_License gLicense { get { return _License; } set { _License = value; } }

        static QingBiao_Set _Set;
        public static QingBiao_Set gSet { get { return _Set; } set { _Set = value; } }

        /// <summary>
        /// 初始化
        /// </summary>
        public static void InitAdvTBGlobalInfo()
        {
            // Each call discards any previous user, license and settings objects, so anything set
            // on them before a re-initialisation is lost.
            gUser = new TBTool_User();
            gLicense = new TBTool_License();
            gLicense.AuthInfoList = new System.Collections.Generic.List<AuthInfo>();
            gSet = new QingBiao_Set();
            gUser.Mac = ComFunction.GetLoginMacAddress();
            gUser.LoginType = "";
        }
    }
}
