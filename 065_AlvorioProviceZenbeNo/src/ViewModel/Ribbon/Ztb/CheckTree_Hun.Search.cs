// Own code written for the build: the members the province's tender-info view model (UpdateZbInfoViewModel_Hun)
// gives its check tree's nodes and its inspection items; no part holds them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public partial class CheckTree_Hun
    {
        /// <summary>A node built from its name alone (set by the initializer).</summary>
        public CheckTree_Hun() : this(null, null, 0, null)
        {
        }

        /// <summary>The winning-bid category (中标价类别) the node stands for; none for the fixed sheets.</summary>
        public string ZbjCategoryOid { get; set; }

        public ObservableCollection<CheckTree_Hun> Children { get; set; }

        /// <summary>The search windows opened under this node, by the search tool that opened them.</summary>
        public Dictionary<object, FrameworkElement> InnerSearchWindows { get; } = new Dictionary<object, FrameworkElement>();

        /// <summary>The search window shown for this node.</summary>
        public FrameworkElement SelectedWindow { get; set; }
    }

    public partial class InspectionItem
    {
        /// <summary>An item built from its name, tools and category alone (set by the initializer).</summary>
        public InspectionItem() : this(null, null, null, null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        public string Name { get; set; }

        /// <summary>The search tools (type names) that edit the item; the first is opened.</summary>
        public List<string> AppName { get; set; }

        /// <summary>The kinds of row the item's search looks for.</summary>
        public List<Type> Tag { get; set; }
    }
}
