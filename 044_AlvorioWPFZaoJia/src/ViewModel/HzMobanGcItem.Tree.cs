// Own code written for the build: the node of a summary template (an element of the template XML's <tree>,
// read attribute by attribute into these properties by 044's GchzMobanSetViewModel), with its children.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class HzMobanGcItem
    {
        private List<HzMobanGcItem> _children = new List<HzMobanGcItem>();

        public string uuid { get; set; }
        public string treeid { get; set; }
        public string parentid { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        /// <summary>"√" when the node is a summary unit.</summary>
        public string isopen { get; set; }
        public string elementKind { get; set; }
        public string deleted { get; set; }
        public string IsTemp { get; set; }
        public int mobanStep { get; set; }
        public int sortnum { get; set; }
        public decimal bzf { get; set; }
        public decimal dj { get; set; }
        public decimal jsl { get; set; }
        public bool IsRoot { get; set; }
        public bool isLeaf { get; set; }

        public List<HzMobanGcItem> children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
