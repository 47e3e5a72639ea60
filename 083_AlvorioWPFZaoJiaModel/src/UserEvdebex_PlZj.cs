/*
 * A partial class with no base class, holding a name, a selection flag, BxSl and three
 * Area/DataTime pairs, all kept as unparsed strings.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class UserEvdebex_PlZj
    {
        public string Name
        {
            get;
            set;
        }

        public bool IsSelected
        {
            get;
            set;
        }

        public string Area
        {
            get;
            set;
        }

        /// <summary>
        /// DataTime is a string, so this class neither parses nor validates it as a date.
        /// </summary>
        public string DataTime
        {
            get;
            set;
        }

        public string BxSl
        {
            get;
            set;
        }

        /// <summary>
        /// Area2/DataTime2 and Area3/DataTime3 repeat the first pair's shape as independent fields,
        /// with no rule linking them.
        /// </summary>
        public string Area2
        {
            get;
            set;
        }

        public string DataTime2
        {
            get;
            set;
        }

        public string Area3
        {
            get;
            set;
        }

        public string DataTime3
        {
            get;
            set;
        }
    }
}
