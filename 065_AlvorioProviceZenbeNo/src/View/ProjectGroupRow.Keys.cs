// Own code written for the build: the keys ProjectGroupRow.RebuildParentChildren links rows by.
namespace Alvorio.Provice.ZenbeNo.View
{
    public partial class ProjectGroupRow
    {
        /// <summary>The row's kind: 1 is a row under another project row (Gcpid names it).</summary>
        public int Gclx { get; set; }

        /// <summary>The row's own key.</summary>
        public string Guid { get; set; }

        /// <summary>The key (Guid) of the row it hangs under.</summary>
        public string Gcpid { get; set; }
    }
}
