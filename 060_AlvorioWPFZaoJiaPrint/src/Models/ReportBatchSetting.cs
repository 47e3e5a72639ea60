/*
 * Builds the lists of report files to print in a batch, split into three groups. Callers fill the
 * three report collections and the print options, then call GetRpList with a group number to get
 * back the checked reports whose file exists on disk. The options (copies, whole-print flag,
 * printer settings, cancel value) are only stored here and are not read by this class.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.ClientCore;
using Alvorio.WPF.ZaoJia.ExtensionCore.Kernel.Data;
using Alvorio.WPF.ZaoJia.Model;
using File = System.IO.File;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    /// <summary>
    /// Holds batch print choices and filters the chosen reports per group.
    /// </summary>
    public class ReportBatchSetting
    {
        #region 字段

        /// <summary>
        /// The three source lists start as null, and GetRpList returns an empty collection for a
        /// group whose list is still null.
        /// </summary>
        private ObservableCollection<Report_Tree> _dwReports = null;
        private ObservableCollection<Report_Tree> _dxReports = null;
        private ObservableCollection<Report_Tree> _xmReports = null;
        /// <summary>
        /// Starts at zero until a caller sets a copy count.
        /// </summary>
        private int _printCopys = 0;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _isWholePrint = true;
        private System.Drawing.Printing.PrinterSettings _selectedPrinterSettings = null;
        /// <summary>
        /// Stored as an int with default 0. Its values are set and read elsewhere.
        /// </summary>
        private int _cancel = 0;

        #endregion

        #region 属性

        /// <summary>
        /// 单位报表列表
        /// </summary>
        public ObservableCollection<Report_Tree> DwReports
        {
            get { return _dwReports; }
            set { _dwReports = value; }
        }

        /// <summary>
        /// 单项报表列表
        /// </summary>
        public ObservableCollection<Report_Tree> DxReports
        {
            get { return _dxReports; }
            set { _dxReports = value; }
        }

        /// <summary>
        /// 项目报表列表
        /// </summary>
        public ObservableCollection<Report_Tree> XmReports
        {
            get { return _xmReports; }
            set { _xmReports = value; }
        }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int PrintCopys
        {
            get { return _printCopys; }
            set { _printCopys = value; }
        }

        /// <summary>
        /// 是否全整打印
        /// </summary>
        public bool IsWholePrint
        {
            get { return _isWholePrint; }
            set { _isWholePrint = value; }
        }

        /// <summary>
        /// 选中的打印机类，取设置参数
        /// </summary>
        public System.Drawing.Printing.PrinterSettings SelectedPrinterSettings
        {
            get { return _selectedPrinterSettings; }
            set { _selectedPrinterSettings = value; }
        }

        /// <summary>
        /// 是否点击了取消按钮
        /// </summary>
        public int Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 组合打印报表列表
        /// </summary>
        /// <param name="lb">类别：1单位类 2单项类 3项目类</param>
        public ObservableCollection<Report_Tree> GetRpList(int lb)
        {
            // A new collection is made on each call. It holds the same Report_Tree objects as the
            // source list, so changes to them show in both.
            ObservableCollection<Report_Tree> os = new ObservableCollection<Report_Tree>();
            switch (lb)
            {
                case 1:
                    if (DwReports == null) return os;
                    // Keeps only items whose BatchCheck equals true. ToList takes a snapshot
                    // before looping.
                    var unitList = DwReports.Where(w => w.BatchCheck == true).ToList();
                    foreach (Report_Tree model in unitList)
                    {
                        if (model.ReportFile != null)
                        {
                            bool isExist = false;
                            // Removes duplicates by exact, case-sensitive path match against the
                            // reports already added, so the first checked item with a given path
                            // wins. For example, two checked items both pointing at a.rpt give one
                            // entry.
                            foreach (Report_Tree sub in os) //是否已存在，去重操作。
                            {
                                if (sub.ReportFile == model.ReportFile)
                                {
                                    isExist = true;
                                    continue;
                                }
                            }

                            // A missing file skips the item even when it is not a duplicate.
                            // File.Exists also returns false rather than throwing for bad paths.
                            if (File.Exists(model.ReportFile))
                            {
                                if (!isExist)
                                    os.Add(model);
                            }
                        }
                    }
                    break;
                case 2:
                    if (DxReports == null) return os;
                    var itemList = DxReports.Where(w => w.BatchCheck == true).ToList();
                    foreach (Report_Tree model in itemList)
                    {
                        if (model.ReportFile != null)
                        {
                            // Unlike group 1, groups 2 and 3 do no duplicate check, so two checked
                            // items with the same path both appear.
                            if (File.Exists(model.ReportFile))
                                os.Add(model);
                        }
                    }
                    break;
                case 3:
                    if (XmReports == null) return os;
                    var prjList = XmReports.Where(w => w.BatchCheck == true).ToList();
                    foreach (Report_Tree model in prjList)
                    {
                        if (model.ReportFile != null)
                        {
                            if (File.Exists(model.ReportFile))
                                os.Add(model);
                        }
                    }

                    break;
                // Any group number other than 1, 2 or 3 returns the empty collection.
                default:
                    break;
            }

            return os;
        }

        #endregion
    }
}
