// Own code written for the build: the rest of the partial class ProjectCommonCore (no part holds it): the shared
// copy buffers its static constructor makes, next to the ones ProjectCommonCore.cs declares.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public partial class ProjectCommonCore
    {
        public static List<ZaoJia_GC_Czysmxb> LstCzys;
        public static List<ZaoJia_GC_Backup> LstBackupValue;
        public static List<ZaoJia_GC_Gcljss> LstCopyGclJss;
        public static List<CostItem3> ListZhysCopy;
    }
}
