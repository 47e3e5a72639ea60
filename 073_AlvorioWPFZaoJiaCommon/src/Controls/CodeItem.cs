namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    /// <summary>
    /// A plain value/caption pair with no change notification.
    /// </summary>
    public class CodeItem
    {
        private string _ItemValue;
        public string ItemValue
        {
            get { return _ItemValue; }
            set { _ItemValue = value; }
        }


        private string _ItemText;
        public string ItemText
        {
            get { return _ItemText; }
            set { _ItemText = value; }
        }
    }
}
