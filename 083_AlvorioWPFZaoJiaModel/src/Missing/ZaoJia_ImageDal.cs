// Own code written for the build: the project-image table 060's print tree (Xm_Tree) reads a project's picture from;
// no part holds it. It keeps the rows in memory (baId: the project's Id, ImagePAth: the picture's file).
using System.Data;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class ZaoJia_ImageDal
    {
        private static readonly DataTable images = CreateTable();

        private static DataTable CreateTable()
        {
            var t = new DataTable("ZaoJia_Image");
            t.Columns.Add("baId", typeof(int));
            t.Columns.Add("ImagePAth", typeof(string));
            return t;
        }

        /// <summary>The image rows of the project with that Id.</summary>
        public static DataTable GetImageByGc_BgDataBybaId(int baId)
        {
            lock (images)
            {
                var result = images.Clone();
                foreach (DataRow r in images.Select("baId = " + baId))
                    result.ImportRow(r);
                return result;
            }
        }
    }
}
