/*
 * Model holding a single Name string, with no checks on null or empty values.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class UserEvdebex_CyDwList:ModelBase
    {
        private string _name;

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
    }
}
