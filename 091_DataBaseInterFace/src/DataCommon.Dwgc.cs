using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    public partial class DataCommon
    {
        /// <summary>
        /// The project-tree form of GetAllParent(QingBiaoData, ...), which Import_hainan10 calls:
        /// appends ancestors from the nearest parent to the root.
        /// </summary>
        public void GetAllParent(Dwgc gc, ref List<Dwgc> AllParent)
        {
            if (gc.Parent != null)
            {
                AllParent.Add(gc.Parent);
                GetAllParent(gc.Parent, ref AllParent);
            }
        }
    }
}
