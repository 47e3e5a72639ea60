/*
 * Carries one code change: an old and a new code string, plus a DekID.
 */
namespace Alvorio.WPF.Core.Model
{
    #region 转换编号-实体类
    /// <summary>
    /// 转换编号-实体类
    /// </summary>
    public class ZhysCodeChange
    {
        string _DekID;
        public string DekID { get { return _DekID; } set { _DekID = value; } }

        string _OldBh;
        public string OldBh { get { return _OldBh; } set { _OldBh = value; } }

        string _NewBh;
        public string NewBh { get { return _NewBh; } set { _NewBh = value; } }

        /// <summary>
        /// Only the two codes are set here, so DekID stays null until assigned; note the argument
        /// order is new code first, then old.
        /// </summary>
        public ZhysCodeChange(string newBh, string oldBh)
        {
            _NewBh = newBh;
            _OldBh = oldBh;
        }
    }
    #endregion
}
