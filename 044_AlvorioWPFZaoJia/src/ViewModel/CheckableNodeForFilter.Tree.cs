// Own code written for the build: the tree members of the statistics-filter nodes (group, layer, component
// name, component number) that StatisticsFilterViewModel reads and sets.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CheckableNodeForFilter
    {
        private ObservableCollection<CheckableNodeForFilter> _nodes = new ObservableCollection<CheckableNodeForFilter>();
        private enumCheckState _checkState;

        /// <summary>The child nodes (a new node starts with none).</summary>
        public ObservableCollection<CheckableNodeForFilter> Nodes
        {
            get { return _nodes; }
            set { _nodes = value; RaisePropertyChanged("Nodes"); }
        }

        public string Guid { get; set; }
        public string ParentGuid { get; set; }

        /// <summary>The shown name: the node's Name.</summary>
        public string DisplayName
        {
            get { return Name; }
            set { Name = value; }
        }

        public enumCheckState CheckState
        {
            get { return _checkState; }
            set { _checkState = value; RaisePropertyChanged("CheckState"); }
        }
    }

    public static class ControlTextExtensions
    {
        /// <summary>A node's text as the filter shows and compares it: null as empty, and trimmed when
        /// trim is set.</summary>
        public static string ControlDisplayText(this string text, bool trim)
        {
            if (text == null)
                return string.Empty;
            return trim ? text.Trim() : text;
        }
    }
}
