// Own code written for the build: the command-type and audit-flag constants the cost views compare with
// (077 GzyczModel, SelectableItem); no part holds them. The values are chosen: SHENHE_OK_FLAG is 1 because
// SelectableItem treats Sh_Flag == 1 as approved; the two subtotal command types differ from each other.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ZaoJiaConstCommon
    {
        /// <summary>Subtotal row of a sub-item section (分部小计); value chosen.</summary>
        public const int EC_CMD_TYPE_TJ_XIAOJI_FX = 1;
        /// <summary>Subtotal row of a project (工程小计); value chosen.</summary>
        public const int EC_CMD_TYPE_TJ_XIAOJI_GC = 2;

        public static class ZJ_Constants
        {
            /// <summary>Audit passed (审核通过).</summary>
            public const int SHENHE_OK_FLAG = 1;
        }
    }
}
