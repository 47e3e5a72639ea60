// Own code written for the build: the rows of 046's bill-adjustment window (TreeGridEditorWindow, 清单调整): a node of
// the bill tree (清单明细: its kind, whether it comes from the provincial standard, the lines under it) and a line of
// it (施工目录项目信息). No part holds them; only what the window reads is here.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class Qdmx : ModelBase
    {
        /// <summary>The node's kind (Constant.QDTZ_LX_DXB, QDTZ_LX_ZY, or another).</summary>
        public int Lx { get; set; }
        /// <summary>1 when the node comes from the provincial standard (是否省级标准), which keeps it read-only.</summary>
        public int Sfsjsbzc { get; set; }
        public List<object> Children { get; set; } = new List<object>();
    }

    [Serializable]
    public class Sgmlxmxx : ModelBase
    {
    }
}
