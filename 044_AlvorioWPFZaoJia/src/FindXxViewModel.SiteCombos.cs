// Own code written for the build: the site-condition lists of the search window (查询信息) that a province's combo
// handlers (065 FindXxViewModel_Hun) filter: each condition has a pick box and a detail box that lists the rows of
// the picked kind. The view hands its combo boxes in; the rows come from whoever loads the lists.
using System.Collections.Generic;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A site-condition entry (能源/条件指标): its kind (种类类型) and its name.</summary>
    public class ZaoJia_NY_Nyzb : ModelBase
    {
        public string Zllx { get; set; }
        public string Sname { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>A row of a detail box: the site-condition entry it shows.</summary>
    public class NyzbRow : ModelBase
    {
        public ZaoJia_NY_Nyzb ZaoJia_NY_Nyzb { get; set; }
    }

    public partial class FindXxViewModel
    {
        /// <summary>The rows listed by kind (Zllx) under 土类别.</summary>
        public List<NyzbRow> Zsyss = new List<NyzbRow>();

        /// <summary>The rows listed by name (Sname) under the other conditions.</summary>
        public List<NyzbRow> jsonQxdjAll = new List<NyzbRow>();

        // The pick boxes (土类别, 设计场地, 海拔, 类型, 施工方法, 井回别, 坑深) and their detail boxes.
        public ComboBox cboTld, cboRsxs;
        public ComboBox cboSnqd, cboSnqd2;
        public ComboBox cboHntqd, cboHntqd2;
        public ComboBox cboLj, cboLj2;
        public ComboBox cboSls, cboSls2;
        public ComboBox cboPhb, cboPhb2;
        public ComboBox cboSjbh, cboSjbh2;
    }
}
