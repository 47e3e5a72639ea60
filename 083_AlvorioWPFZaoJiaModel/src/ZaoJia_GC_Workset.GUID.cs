// Own code written for the build: the workset's GUID as 089's RenameWindow reads it (its Id).
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Workset
    {
        public Guid GUID { get { return Id; } }
    }
}
