/*
 * Pairs a Name with an integer WorkstationId. The id is 0 until assigned, and neither value is
 * validated.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class UserEvdebex_DwWsList:ModelBase
    {
        private string _name;
        private int _ws;

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public int WorkstationId
        {
            get { return this._ws; }
            set { this._ws = value; }
        }
    }
}
