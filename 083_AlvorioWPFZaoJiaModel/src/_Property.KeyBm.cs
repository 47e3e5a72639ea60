// Own code written for the build: a property value as the province's grid models keep it in their own list
// (065 ZaoJia_Gc_Szdlgc: key, bm, value): key the value's key (ItemCode), bm the sheet it is on, value its text.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class _Property
    {
        public string key { get { return ItemCode; } set { ItemCode = value; } }

        public string bm { get; set; }

        public string value { get { return Value; } set { Value = value; } }
    }
}
