/*
 * Exposes two key strings as public compile-time constants; being const, their text is copied into
 * each calling assembly when it compiles.
 */
namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// 系统设置字段
    /// </summary>
    public class Fields
    {
        #region 加密

        /// <summary>
        /// 加密key.
        /// </summary>
        public const string pubk = "04E70F7D39D110811EA8BBD2BBE3D348CBCAEF99B7E25EB35DCE9713FA7A67425A84F15B3294588AE239C8A197180095A622D56E22BEBE826FDEA2401CE3F30C63";
        public const string prik = "YOUR_PRIVATE_KEY";

        #endregion 加密
    }
}
