// Own code written for the build: the father project, the project-file store the child-project dialog (SelectChildGcView) removes a
// father project from, and the grid event's row as that dialog reads it; no part holds them. Written from that
// caller: a project's node is its place in its project file's project list.
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Print.DataSource
{
    /// <summary>A father project: it holds sub-projects (ChildGcs).</summary>
    public class ZaoJia_Gc : ZaoJia_Property
    {
        public ZaoJia_Gc()
        {
            IsFatherGC = true;
        }
    }

    public static class XmlHelper
    {
        /// <summary>The node of the project in its project file, or null when no open file holds it.</summary>
        public static ContentNodeGc FindData(ZaoJia_Property gc)
        {
            XmProject_Data xm = gc.RefParent ?? GlobalZaoJia.LstXm.FirstOrDefault(x => x.gGcList.Contains(gc));
            return xm != null && xm.gGcList.Contains(gc) ? new ContentNodeGc(xm, gc) : null;
        }
    }

    public class ContentNodeGc
    {
        private readonly XmProject_Data xm;
        private readonly ZaoJia_Property gc;

        public ContentNodeGc(XmProject_Data xm, ZaoJia_Property gc)
        {
            this.xm = xm;
            this.gc = gc;
        }

        /// <summary>Takes the project out of its project file.</summary>
        public void RemoveNode()
        {
            xm.gGcList.Remove(gc);
        }
    }
}
