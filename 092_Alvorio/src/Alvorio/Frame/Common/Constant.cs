// Written from its caller SQLOperate: the quote pair used by DBEncode, and the
// four pairs ReplaceSql (the quote) and ReplaceLikeValueSql (the LIKE wildcards, '[' first) swap.
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 框架常量
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 单引号及其转义
        /// </summary>
        public static readonly string[] AlvorioDoubleMark = new string[] { "'", "''" };

        /// <summary>
        /// 单引号及 LIKE 通配符的转义(成对: 原字符, 替换)
        /// </summary>
        public static readonly string[] AlvorioFourMark = new string[] { "'", "''", "[", "[[]", "%", "[%]", "_", "[_]" };
    }
}
