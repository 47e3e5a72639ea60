/*
 * Plain data record with three string properties: item name, code and category. Each starts as an
 * empty string rather than null, and each setter stores what it is given.
 */
namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    public class ItemRecord
    {
        private string itemName = "";

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        private string itemCode = "";

        public string ItemCode
        {
            get { return itemCode; }
            set { itemCode = value; }
        }

        private string category = "";

        public string Category
        {
            get { return category; }
            set { category = value; }
        }
    }
}
