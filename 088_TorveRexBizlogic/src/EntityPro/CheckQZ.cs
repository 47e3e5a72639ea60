/*
 * Holds one row of check settings as six string properties, nested inside the otherwise empty
 * CheckQZ class.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class CheckQZ
    {
        /// <summary>
        /// The outer class has only this empty constructor; the settings type is reached as
        /// CheckQZ.PreviewCheckBSSetting.
        /// </summary>
        public CheckQZ() { }
        public class PreviewCheckBSSetting
        {
            private string Xh_;
            private string CheckItem_;
            private string CheckItemName_;
            /// <summary>
            /// IsCheck and IsSetKey are strings, not bools, so no set of values is enforced, and
            /// any test on them is a string comparison made by the caller.
            /// </summary>
            private string IsCheck_;
            private string IsSetKey_;
            private string KeyInfo_;

            public string Xh
            {
                get { return Xh_; }
                set { Xh_ = value; }
            }
            public string CheckItem
            {
                get { return CheckItem_; }
                set { CheckItem_ = value; }
            }
            public string CheckItemName
            {
                get { return CheckItemName_; }
                set { CheckItemName_ = value; }
            }
            public string IsCheck
            {
                get { return IsCheck_; }
                set { IsCheck_ = value; }
            }
            public string IsSetKey
            {
                get { return IsSetKey_; }
                set { IsSetKey_ = value; }
            }
            public string KeyInfo
            {
                get { return KeyInfo_; }
                set { KeyInfo_ = value; }
            }
        }
    }
}
