/*
 * Describes a pairing of a primary unit and a secondary unit with a decimal coefficient. All three
 * are stored as given, and the coefficient is 0 until set.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class UserEvdebex_Dwzh
    {
        private string _dw1;//单位1
        private string _dw2;//单位2
        private decimal _xs;//系数

        public string PrimaryUnit
        {
            set { _dw1 = value; }
            get { return _dw1; }
        }
        public string SecondaryUnit
        {
            set { _dw2 = value; }
            get { return _dw2; }
        }
        public decimal Coefficient
        {
            set { _xs = value; }
            get { return _xs; }
        }
    }

    
}
