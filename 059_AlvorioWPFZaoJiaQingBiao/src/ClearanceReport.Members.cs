// Own code written for the build: the members ClearanceReport's tree calls that no part holds.
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.QingBiao
{
    public partial class ClearanceReport
    {
        /// <summary>
        /// Shows the result page of the chosen tree node; like the other display hooks it does nothing
        /// here, and the province's review class overrides it.
        /// </summary>
        public virtual void ResetDisplay(int nType)
        {
        }
    }

    public partial class PropNodeItem
    {
        public PropNodeItem()
        {
        }

        /// <summary>A node shown under its name, with an empty list of children.</summary>
        public PropNodeItem(string name, string icon)
        {
            Name = name;
            Label = name;
            Icon = icon;
            Children = new ObservableCollection<PropNodeItem>();
        }

        /// <summary>The name the tree's click handler matches.</summary>
        public string Name { get; set; }

        /// <summary>The node's text colour.</summary>
        public Brush ColorSet { get; set; }
    }
}
