/*
 * Wraps a single string Value, which starts empty rather than null.
 */
namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    public class ValueHolder
    {
        private string strValue = "";
        public string Value 
        {
            get { return strValue; }
            set { strValue = value; }
        }
    }
}
