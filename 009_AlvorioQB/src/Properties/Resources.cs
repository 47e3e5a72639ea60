namespace Alvorio.QB.Properties
{
    /// <summary>
    /// The tool's embedded resources (its .resx is not in the repo). The message texts are given
    /// as their resource names; the check-item and area lists are empty documents; the template
    /// database is an empty file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>The areas' check items (regions, new/old databases, unpacking, XSD codes, licence ids).</summary>
        internal static string DQCheckItem { get { return "<Data />"; } }

        /// <summary>The check queries of the old and new result databases.</summary>
        internal static string DQCheckSearchItem { get { return "<SearchSql />"; } }

        internal static string Area_DQChongQi { get { return "<Root />"; } }
        internal static string Area_DQLiaoNing { get { return "<Root />"; } }
        internal static string Area_FenreVik { get { return "<Root />"; } }
        internal static string Area_DQShangDong { get { return "<Root />"; } }

        internal static string Log_未找到临时数据库 { get { return "Log_未找到临时数据库"; } }
        internal static string Log_未找到临时数据文件 { get { return "Log_未找到临时数据文件"; } }
        internal static string QBDecrypt_创建临时数据库异常 { get { return "QBDecrypt_创建临时数据库异常"; } }
        internal static string QBDecrypt_新清单检查不通过_tbbijiantypenoChangeTo { get { return "QBDecrypt_新清单检查不通过_tbbijiantypenoChangeTo"; } }
        internal static string QBDecrypt_新清单检查不通过_zbbijiantypenoChangeTo { get { return "QBDecrypt_新清单检查不通过_zbbijiantypenoChangeTo"; } }

        /// <summary>The template result database copied out for each check.</summary>
        internal static byte[] db3 { get { return new byte[0]; } }
    }
}

// Namespaces MyThreads imports (using lines) of which no type is in the repo.
namespace Alvorio.QB.ZLGLCommon.FileOperate { }
namespace CodeOPMgmt { }
