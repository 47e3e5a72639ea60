namespace AlvorioWinLib.Common.Helper
{
    /// <summary>
    /// Names shared with the configuration database (missing own class, written from its callers:
    /// BasicDB.VipCheckFunction holds "code;" items; "Sign" is the ini section of the signed-in
    /// enterprise).
    /// </summary>
    public class BaseDBHelper
    {
        public const string SemicolonString = ";";

        public const string Sign = "Sign";
    }
}
