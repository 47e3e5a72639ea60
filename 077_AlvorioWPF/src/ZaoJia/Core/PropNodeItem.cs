/*
 * One tree node with an icon, a label, child nodes of the same type, and an expanded flag that
 * starts true.
 */
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class PropNodeItem : ModelBase
    {
        public string Icon { get; set; }
        public string Label { get; set; }
        public ObservableCollection<PropNodeItem> Children { get; set; }

        public bool IsExpanded { get; set; } = true;
    }
}
