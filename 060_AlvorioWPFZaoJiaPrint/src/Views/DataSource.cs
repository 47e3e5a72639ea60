/*
 * Holds one report source entry: a ReportSourceInfo plus its level, a data-source flag, a report
 * type and a visibility flag, each exposed as a read-write property over a private field.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.Print.ViewModels;

    public class DataSource : ModelBase
    {
        private ReportSourceInfo sourceInfo;
        private int level;
        private bool isDataSource;
        private int reportType;
        private bool visible;

        /// <summary>
        /// Fills four of the five fields from its arguments; visible is not among them, so a new
        /// instance starts with Visible false until a caller sets it.
        /// </summary>
        public DataSource(ReportSourceInfo source, int level, bool isDatasource, int reportType)
        {
            this.sourceInfo = source;
            this.level = level;
            this.isDataSource = isDatasource;
            this.reportType = reportType;
        }
        /// <summary>
        /// 数据源
        /// </summary>
        public ReportSourceInfo SourceInfo
        {
            get { return this.sourceInfo; }
            // Each setter here and below only stores the value; no check or other code in this
            // class runs on assignment.
            set { this.sourceInfo = value; }
        }
        /// <summary>
        /// 级别
        /// </summary>
        public int Level
        {
            get { return this.level; }
            set { this.level = value; }
        }
        /// <summary>
        /// 是否是从数据源
        /// </summary>
        public bool IsDataSource
        {
            get { return this.isDataSource; }
            set { this.isDataSource = value; }
        }

        public int ReportType
        {
            get { return this.reportType; }
            set { this.reportType = value; }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }
    }
}
