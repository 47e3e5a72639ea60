/*
 * A window that reports itself as an Excel-import window and holds two parallel sets of QdCSInfo
 * data: a list and a single item named for the published side (fb) and for the control-price side
 * (kzj). The import button runs a processing step, confirms success and closes the window, or
 * shows the error and stays open. Pjbh turns a ratio of Je to Tzj from a ZaoJia_GC_Zhys into a
 * letter grade or "无".
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.View.Cloud;

namespace Alvorio.WPF.ZaoJia.Ribbon.Ztb.CompareKzj
{

    /// <summary>
    /// 标段控制价Excel
    /// </summary>
    public partial class CompDjView : Window, IWindow
    {
        #region 构造
        public CompDjView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns ExcelImport whatever state the window is in.
        /// </summary>
        public WindowType windowType
        {
            get
            {
                return WindowType.ExcelImport;
            }
        }
        #endregion

        #region 属性
        private readonly Caliburn.Micro.IWindowManager windowManager;

        /// <summary>
        /// 项目树
        /// </summary>
        public ObservableCollection<XmTree> lstXm { get; set; }

        /// <summary>
        /// 发布Excel
        /// </summary>
        List<QdCSInfo> jklstbj_fb = new List<QdCSInfo>();

        QdCSInfo jkbj_fb = new QdCSInfo();


        /// <summary>
        /// 控制价Excel
        /// </summary>
        List<QdCSInfo> jklstbj_kzj = new List<QdCSInfo>();

        QdCSInfo jkbj_kzj = new QdCSInfo();

        /// <summary>
        /// lstCs and Cs read and write the fb pair, while lstQd and Qd read and write the kzj pair.
        /// Until a caller assigns them, they return the empty list and the new QdCSInfo created
        /// with the fields.
        /// </summary>
        public List<QdCSInfo> lstCs
        {
            get { return jklstbj_fb; }
            set { jklstbj_fb = value; }
        }

        public QdCSInfo Cs
        {
            get { return jkbj_fb; }
            set { jkbj_fb = value; }
        }

        public List<QdCSInfo> lstQd
        {
            get { return jklstbj_kzj; }
            set { jklstbj_kzj = value; }
        }

        public QdCSInfo Qd
        {
            get { return jkbj_kzj; }
            set { jkbj_kzj = value; }
        }

        public XmProject_Data xm { get; set; }

        public ZbkzjFilePath ZbkzjPath;


        decimal allCompDecimal = 0;

        decimal backCompDecimal = 0;

        int allCompIndex = 0;

        private decimal JineFb = 0.0m;//发布清单金额
        private decimal JineKzj = 0.0m;//控制价清单金额

        private decimal JeFbTj = 0.0m;
        private decimal JeKzjTj = 0.0m;

        private bool isImppExcel = false;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name only when a handler is attached;
        /// with no handler it does nothing.
        /// </summary>
        private void NotifyPropertyChange(string e)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(e));
        }

        private void btnDaoru_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As written, ChuLiShuJu returns true, so every click that does not throw takes
                // the success path.
                if (this.ChuLiShuJu())
                {
                    // The confirmation is shown while the window is still open, and the window
                    // closes only after it.
                    Alvorio.WPF.ZaoJia.ExtensionCore.WindowManager.ConfirmDialog(this, "导入成功！");
                    this.Close();

                }
            }
            catch (Exception ex)
            {
                // Any exception keeps the window open and shows the message from MyGetMessage.
                Alvorio.WPF.ZaoJia.ExtensionCore.WindowManager.ConfirmDialog(this, ex.MyGetMessage());
            }
        }

        private bool ChuLiShuJu()
        {
            return true;
        }


        #region 进度条
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            ShuaXinXm();
        }

        /// <summary>
        /// 本页面     刷新项目
        /// </summary>
        private void ShuaXinXm()
        {
        }

        #endregion

        #region 手动选择

        /// <summary>
        /// 双击Excel　根据Excel单元　自动定位　
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_Xm_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        /// <summary>
        /// Grades the share of Je in Tzj. A zero Tzj returns "无" before the division, so the
        /// division by zero never happens.
        /// </summary>
        public string Pjbh(ZaoJia_GC_Zhys fbqd)
        {
            if (fbqd.Tzj == 0)
            {
                return "无";
            }
            // wd is Je as a percentage of Tzj. For example, Je 9600 and Tzj 1000 give 960.
            var wd = fbqd.Je / fbqd.Tzj * 100;
            // The cast truncates toward zero, so wd_i counts whole tens of percent. 960 gives 96
            // and 959.9 gives 95.
            int wd_i = (int)(wd / 10);

            // num is wd_i scaled by 0.2 and rounded up. 96 gives ceil(19.2) = 20, 95 gives exactly
            // 19, and 5 gives 1.
            int num = (int)Math.Ceiling(wd_i * 0.2m);
            // Only num of 20 or more enters grading, which needs wd_i of at least 96. So Je 9600
            // against Tzj 1000 returns "A+", while Je 500 against Tzj 1000 (num 1) and any
            // negative ratio return "无".
            if (num >= 20)
            {
                if (wd_i >= 95)
                {
                    return "A+";
                }
                else if (wd_i < 95 && wd_i >= 80)
                {
                    return "A";
                }
                else if (wd_i < 80 && wd_i >= 60)
                {
                    return "A-";
                }
                else if (wd_i < 60 && wd_i >= 20)
                {
                    return "B";
                }
                else
                {
                    return "C";
                }
            }
            else
            {
                return "无";
            }
        }
        /// <summary>
        /// Closes the window without running the import step.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion


        /// <summary>
        /// 单位树选中样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fgFb_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }


        #region 待导入信息

        private void BtnDaoruExcel_Click(object sender, RoutedEventArgs e)
        {
        }

        private bool ChuLiExcelShuJu()
        {
            return true;
        }
        #endregion


        #region 其他信息导入
        private void btnDineWei_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 定位信息
        /// </summary>
        public virtual void DingWei(ZaoJia_Property dwgc, string Lb, string errLb, object SelItem, int colIndex = 1)
        {
        }

        #endregion

    }
}
