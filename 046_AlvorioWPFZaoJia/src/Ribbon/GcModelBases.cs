// Own code written for the build: the component class (构件类) and component batch (构件批量)
// models that AddGcPl edits, with the members it reads and writes.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class Gc_ClassModelBase : ModelBase
    {
        public string ID { get; set; }
    }

    public class Gc_PlModelBase : ModelBase
    {
        /// <summary>The ID of the component class the batch belongs to.</summary>
        public string Gc_ClassID { get; set; }

        /// <summary>The number of components in the batch.</summary>
        public int Gc_PlSums { get; set; }
    }
}
