// Own code written for the build: the members of a fee row (FyShow) that 044's XmSetZszbViewModel (转自设置) copies
// from the unit's fee properties. Written from that caller, with only the members it calls.
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FyShow
    {
        /// <summary>The config the row is shown for.</summary>
        public string Z_ZID { get; set; }
        /// <summary>The fee property's id (_Property.ID).</summary>
        public string ID { get; set; }
        /// <summary>The fee's name: the same value as ItemName.</summary>
        public string Name { get { return ItemName; } set { ItemName = value; } }
        public string ShowName { get; set; }
        public string name { get; set; }
        public string Expression { get; set; }
        public string Value { get; set; }
        public string value { get { return Value; } set { Value = value; } }
        public string shjrexpr { get; set; }
        public string shExpress { get; set; }
        public decimal shmoney { get; set; }
        public decimal shwork { get; set; }
        public bool BDonly { get; set; }
    }
}
