/*
 * Extends GzyczModel with two string category ids, BsfCategoryId and XjCategoryId, each starting
 * as an empty string rather than null.
 */
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    public class BsfModel : GzyczModel
    {
        private string bsfCategoryId = "";
        public string BsfCategoryId
        {
            get { return bsfCategoryId; }
            set { bsfCategoryId = value; }
        }

        private string xjCategoryId = "";
        public string XjCategoryId
        {
            get { return xjCategoryId; }
            set { xjCategoryId = value; }
        }
    }
}
