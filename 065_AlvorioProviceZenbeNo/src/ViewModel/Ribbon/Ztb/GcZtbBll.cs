// Own code written for the build: the tender (招标) tree of the open project and the look-ups the province's
// bid-file rows make in it (CostTreeItem: a unit work's tender, the tender a bid file's unit work names, the
// tender of a project file); no part holds them. The tree is set by whoever loads the tenders.
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public class GcZtbBll
    {
        public static GcZtbBll Instance { get; } = new GcZtbBll();

        /// <summary>The tenders of the open project, as a tree.</summary>
        public ObservableCollection<ZtbTree> ZtbTrees { get; set; } = new ObservableCollection<ZtbTree>();

        ZtbTree Find(System.Func<ZtbTree, bool> match)
        {
            return Find(ZtbTrees, match);
        }

        static ZtbTree Find(ObservableCollection<ZtbTree> nodes, System.Func<ZtbTree, bool> match)
        {
            if (nodes == null) return null;
            foreach (var node in nodes)
            {
                if (match(node)) return node;
                var found = Find(node.Items, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The tender of the unit work: the node with the unit work's code; null when none.</summary>
        public ZtbTree FindZtbTree(ZaoJia_Property gcxx)
        {
            return Find(t => t.Code == gcxx.Bs);
        }

        /// <summary>The tender a bid file's unit-work element names (its zbmc attribute); null when none.</summary>
        public ZtbTree FindZtbTreeByZbGcXml(XmlElement gc)
        {
            string name = gc.GetAttribute("zbmc");
            return Find(t => t.Name == name);
        }

        /// <summary>The tender of a project file: the node holding that file, else one named after the file.</summary>
        public ZtbTree ZbInfoTb(string mdbPath)
        {
            return Find(t => t.pathMDB == mdbPath)
                ?? new ZtbTree { Name = Path.GetFileNameWithoutExtension(mdbPath), pathMDB = mdbPath };
        }
    }

    public static class ZtbTreeTemplate
    {
        /// <summary>A tender template's folder in the library (AppPath\ztbs\&lt;Attribute&gt;): the node's source flag;
        /// Eleval: the name its copy takes in the project, the node's code.</summary>
        extension(ZtbTree t)
        {
            public string Attribute { get { return t.Category; } set { t.Category = value; } }
            public string Eleval { get { return t.Code; } set { t.Code = value; } }
        }
    }
}
