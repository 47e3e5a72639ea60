// Own code written for the build: the cloud project's id, which 077's SaveWithOutKey reads from the projects the
// server lists (project.XMID) to link templates to one.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>The project's id on the cloud server.</summary>
        public string XMID { get; set; }
    }
}
