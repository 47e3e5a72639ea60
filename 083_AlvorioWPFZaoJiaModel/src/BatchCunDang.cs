/*
 * Holds the state of one entry in a batch operation: a name, a selected ZaoJia_Property, three
 * independent flags and two free-text strings, Stage and Area. Every property is a plain get and
 * set over a private field, with no validation and no change notification. Nothing here ties the
 * flags to each other, so a combination such as deleted and also verified is stored as given.
 */
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class BatchCunDang//批量存档
    {
        private string name;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Declared as a public field, unlike every other member, which is a property over a
        /// private field.
        /// </summary>
        public ZaoJia_Property SelectedGc;
        private bool isVerified;
        public bool IsVerified
        {
            get
            {
                return this.isVerified;
            }
            set
            {
                this.isVerified = value;
            }
        }
        private bool isDeleted;
        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
            set
            {
                this.isDeleted = value;
            }
        }
        private bool isRecheckRequired;
        public bool IsRecheckRequired
        {
            get
            {
                return this.isRecheckRequired;
            }
            set
            {
                this.isRecheckRequired = value;
            }
        }
        private string stage;
        public string Stage
        {
            get
            {
                return this.stage;
            }
            set
            {
                this.stage = value;
            }
        }
        private string area;
        public string Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;
            }
        }

        /// <summary>
        /// Leaves every field at its type default: strings and SelectedGc null, flags false.
        /// </summary>
        public BatchCunDang() { }
    }
}
