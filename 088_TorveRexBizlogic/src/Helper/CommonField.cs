/*
 * Holds one key/value string pair, which ZiLiaoHelper fills from XML nodes and web-service results
 * and returns in lists of display rows.
 */
namespace TorveRex.Bizlogic.Helper
{
    public class CommonField
    {

        private string keyField;
        private string valueField;

        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
