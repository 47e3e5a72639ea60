/*
 * A partial model derived from ModelBase that holds one entry as four strings: its key, current
 * value, default value and description.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class UserEvdebex_Basic_Expand : ModelBase
    {
        public string key
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }

        public string defaultvalue
        {
            get;
            set;
        }

        public string description
        {
            get;
            set;
        }
    }
}
