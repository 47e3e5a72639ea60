// Own code written for the build: a single project (单项工程) of a project, the level above a unit project that
// 044's check page takes its title from (DataOptCommonFunctions.FindParentData<ShortProject_Data>).
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class ShortProject_Data : ModelBase
    {
        public string Name { get; set; }
        public object Parent { get; set; }
    }
}
