/*
 * Pairs a field key and display title with the value a scan found; all three are unchecked strings
 * that start null.
 */
namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 扫描字段
    /// </summary>
    public class ScanFileField
    {
        string key;
        /// <summary>
        /// 字段key
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        string value;
        /// <summary>
        /// 扫描到的值
        /// </summary>
        public string Value
        {
            get { return this.value; }
            // this.value is required because the field shares its name with the setter's implicit
            // value parameter.
            set { this.value = value; }
        }

        string title;
        /// <summary>
        /// 字段标题
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
    }
}
