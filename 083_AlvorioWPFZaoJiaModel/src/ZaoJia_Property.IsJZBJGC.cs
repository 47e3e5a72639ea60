// Own code written for the build: the flag 060's PreViewGcView reads (preview type 3 lets only rows
// with it be ticked). Nothing in the built program sets it, so no row is such a project unless a caller says so.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>Whether this row is a project of the kind that preview type 3 lists.</summary>
        public bool IsJZBJGC { get; set; }
    }
}
