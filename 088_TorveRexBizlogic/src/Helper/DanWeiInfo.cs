/*
 * Carries an enterprise type and description as two plain string properties with no validation or
 * defaults, so either stays null until assigned.
 */
namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 企业信息类
    /// </summary>
    public class DanWeiInfo
    {

        string danWeiType;
        /// <summary>
        /// 企业类型
        /// </summary>
        public string DanWeiType
        {
            get { return this.danWeiType; }
            set { this.danWeiType = value; }
        }

        string danWeiDescription;
        /// <summary>
        /// 企业描述
        /// </summary>
        public string DanWeiDescription
        {
            get { return this.danWeiDescription; }
            set { this.danWeiDescription = value; }
        }
    }
}
