// Own code no part holds (the MIS framework's entities), written from 011's calls.
namespace Alvorio.MisBizLogic2.Entity
{
    public class Detail_Code_Item
    {
        public string ItemText = "";
        public string ItemValue = "";
        public string Bak1 = "";
    }

    public class Detail_Code_Main
    {
        public string CodeName = "";
        private readonly System.Collections.Generic.List<Detail_Code_Item> items;

        public Detail_Code_Main(string codeName, System.Collections.Generic.List<Detail_Code_Item> items)
        {
            CodeName = codeName;
            this.items = items;
        }

        /// <summary>The code's items, in order.</summary>
        public System.Collections.Generic.List<Detail_Code_Item> GetCodeItems()
        {
            return items;
        }
    }

    public class Detail_Table_Struct
    {
        public string fieldName = "";
        /// <summary>The field's data type (e.g. "numeric", "datetime", "nvarchar").</summary>
        public string fieldType = "";
        /// <summary>How the field is shown (e.g. "TextBox", "DatePick", "DropdownList").</summary>
        public string fieldDisplayType = "";
        /// <summary>The code whose items give the field's texts ("" for none).</summary>
        public string DataSource_CodeName = "";
        /// <summary>Decimal places of a number.</summary>
        public int FieldJD;
        public int GridWidth;
        public bool IsForeignKey;
        /// <summary>1 when the field is shown.</summary>
        public int Bak1;
    }
}
