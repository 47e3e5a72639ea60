/*
 * One node of a folder and file tree, with flags for folder, expansion and selection, a path, and
 * links up to the parent and down to the children.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Menu
{
    public class floderTree : Model.ModelBase
    {
        public bool IsFolder { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public string ModelCode { get; set; }

        public string image { get; set; }
        public string FullPath { get; set; }
        /// <summary>
        /// Both links are plain auto-properties and Children starts null, so attaching a node means
        /// setting each side by hand.
        /// </summary>
        public floderTree Parent { get; set; }
        public List<floderTree> Children { get; set; }
    }
}
