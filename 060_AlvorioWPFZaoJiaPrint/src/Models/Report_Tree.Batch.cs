// Own code written for the build: what the batch print (ReportBatchSetting.GetRpList) reads of a report
// node: whether it is ticked for the batch, and the report's template file.
namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public partial class Report_Tree
    {
        private bool batchCheck;

        /// <summary>Ticked for the batch print.</summary>
        public bool BatchCheck
        {
            get { return batchCheck; }
            set { batchCheck = value; OnPropertyChanged("BatchCheck"); }
        }

        private string reportFile;

        /// <summary>The report's template file: as set, else the path of the report loaded for the node.</summary>
        public string ReportFile
        {
            get { return reportFile ?? (Report == null ? null : Report.Path); }
            set { reportFile = value; }
        }
    }
}
