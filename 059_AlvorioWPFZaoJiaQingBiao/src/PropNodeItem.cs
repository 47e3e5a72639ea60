/*
 * Node of a recursive tree, where each node holds an icon string, a label and a collection of
 * child nodes of the same type.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.QingBiao
{
    public partial class PropNodeItem : ModelBase
    {
        private string _Icon;
        private string _Label;
        private ObservableCollection<PropNodeItem> _Children;
        /// <summary>
        /// Nodes start expanded. The setters below only store the value and make no
        /// change-notification call.
        /// </summary>
        private bool _IsExpanded = true;
        public string Icon { get { return _Icon; } set { _Icon = value; } }
        public string Label { get { return _Label; } set { _Label = value; } }
        public ObservableCollection<PropNodeItem> Children { get { return _Children; } set { _Children = value; } }
        public bool IsExpanded { get { return _IsExpanded; } set { _IsExpanded = value; } }
    }
}
