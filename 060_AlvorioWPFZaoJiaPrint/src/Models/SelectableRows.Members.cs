// Own code written for the build: the members of the print dialogs' selection rows that the dialogs read and
// write and no part holds.
namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public partial class SelectableBillItem
    {
        /// <summary>Whether the bill combination is chosen.</summary>
        public bool issel { get; set; }
        /// <summary>The id of the budget row (预算 id) the combination belongs to.</summary>
        public int pysid { get; set; }
        public string ysmc { get; set; }
        public string pysmc { get; set; }
    }

    /// <summary>The summary-entry dialog (DezmSelViewModel) treats the wrapper as its entry: the selection is IsSel,
    /// the form is the entry's, and a chosen wrapper stands for its entry.</summary>
    public partial class SelectableSummaryItem
    {
        public bool IsChecked { get { return IsSel; } set { IsSel = value; } }

        /// <summary>The form (表单) the entry comes from.</summary>
        public string FromFm
        {
            get { return Dezm != null ? Dezm.FromFm : null; }
            set { if (Dezm != null) Dezm.FromFm = value; }
        }

        public string ZHYS_ID { get; set; }

        public static implicit operator Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zhys(SelectableSummaryItem item)
        {
            return item == null ? null : item.Dezm;
        }
    }
}
