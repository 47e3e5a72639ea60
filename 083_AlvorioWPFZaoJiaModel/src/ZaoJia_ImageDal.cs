// Own code written for the build: the project-image table 060's print tree (Xm_Tree) reads a project's picture from;
// no part holds or fills it (baId: the project's Id, ImagePAth: the picture's file), so a project has no image rows.
using System.Data;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class ZaoJia_ImageDal
    {
        /// <summary>The image rows of the project with that Id: none, as nothing keeps project images.</summary>
        public static DataTable GetImageByGc_BgDataBybaId(int baId)
        {
            var t = new DataTable("ZaoJia_Image");
            t.Columns.Add("baId", typeof(int));
            t.Columns.Add("ImagePAth", typeof(string));
            return t;
        }
    }
}
