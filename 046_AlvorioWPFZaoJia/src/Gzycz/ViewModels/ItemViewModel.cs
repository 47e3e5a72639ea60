// Own code written for the build: a fee item of the installation-fee dialogs (Gzycz: 安装费用) as their view
// models list it; no part holds it. Members as 046's Azfy09XsView reads them: its name and source (FAFrom), its
// bid unit price (dj_zbdj from the detail, DJ_ZBDJ on the shown row, Str_ZBdj the price as text), whether it is a
// fee that the bid settings let take its price (class_shrl) and of which kind (人工/材料/设备/机械… flags), whether
// its materials stay (MaterialRetain), and whether it is ticked.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public class ItemViewModel : ModelBase
    {
        public string Name { get; set; }
        /// <summary>Where the item comes from, e.g. "定额台班".</summary>
        public string FAFrom { get; set; }
        public string Str_ZBdj { get; set; }
        public decimal? dj_zbdj { get; set; }
        public decimal? DJ_ZBDJ { get; set; }
        public bool class_shrl { get; set; }
        public bool IsRgf { get; set; }
        public bool IsRSFG { get; set; }
        public bool IsClf { get; set; }
        public bool IsSbf { get; set; }
        public bool IsRgJx { get; set; }
        public bool IsRgcs { get; set; }
        public bool IsJxzj { get; set; }
        public bool IsJxcs { get; set; }
        public bool MaterialRetain { get; set; }
        public bool IsSelected { get; set; }
    }
}
