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

        /// <summary>The item's code; StgsControl keeps it in the value box's Tag.</summary>
        public string Code { get; set; }

        /// <summary>The names StgsControl reads: Text is ItemText, Value is ItemValue.</summary>
        public string Text
        {
            get { return _ItemText; }
            set { _ItemText = value; }
        }

        public string Value
        {
            get { return _ItemValue; }
            set { _ItemValue = value; }
        }
    }
}
