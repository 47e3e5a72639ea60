/*
 * Backs a template-selection dialog that shows one of three option lists, of CostUnitSummary,
 * EconomicItem or OtherItem entries. The constructor reads an EnumMobanLB value, loads only the
 * matching list through a McFileOper built for TreeType.MB, and sets the paired Visibility
 * property so the view shows that list alone. The file tree (LstFile, SelFile), the breadcrumb
 * root and DialogResult are separate state.
 */
#pragma warning disable 1591, 0105

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

using System.Windows;
using System.IO;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Navigation;
using Alvorio.WPF.ZaoJia.Share;
using Ladder;
using Alvorio.WPF.ZaoJia.BLL;
using Alvorio.WPF.ZaoJia.DAL;


namespace Alvorio.WPF.ZaoJia.Core.Views
{
    public class SelectMobanViewModel : ModelBase
    {

        /// <summary>
        /// 用来显示的 路径
        /// </summary>
        public BreadcrumbItem rootItem
        {
            get;
            set;
        }



        /// <summary>
        /// 单位工程汇总
        /// </summary>
        public ObservableCollection<CostUnitSummary> LstGchz
        {
            get;
            set;
        }

        /// <summary>
        /// 技经措施
        /// </summary>
        public ObservableCollection<EconomicItem> LstJjcx
        {
            get;
            set;
        }

        /// <summary>
        /// 其他项目
        /// </summary>
        public ObservableCollection<OtherItem> LstQtxm
        {
            get;
            set;
        }

        /// <summary>
        /// Neither dicZtbjk nor PathFilter is assigned by the constructor, so both stay null until
        /// a caller sets them.
        /// </summary>
        public Dictionary<string, string> dicZtbjk
        {
            get;
            set;
        }


        public string PathFilter
        {
            get;
            set;
        }


        /// <summary>
        /// 当前视图 显示或隐藏
        /// </summary>
        public Visibility VisibleJjcx
        {
            get;
            set;
        }

        public Visibility VisibleGchz
        {
            get;
            set;
        }

        public Visibility VisibleQtxm
        {
            get;
            set;
        }

        /// <summary>
        /// 文件
        /// </summary>
        public ObservableCollection<McTree> LstFile
        {
            get;
            set;
        }

        /// <summary>
        /// 当前选中的文件
        /// </summary>
        public McTree SelFile
        {
            get;
            set;
        }

        /// <summary>
        /// 对话框是否结束
        /// </summary>
        public bool DialogResult
        {
            // The getter always returns true and the setter discards any assigned value, so the
            // result never depends on what the dialog sets.
            get { return true; }
            set { }
        }


        #region 函数

        public void OnSelectedPathChanged(object sender, StringPropertyChangedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// 以第一层文件夹为基础，刷新其子文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnTreeSelectedItemChanged(object sender, EventArgs e)
        {
        }

        public void BtnSelectMB()
        {
        }

        #endregion


        /// <summary>
        /// Exactly one of LstGchz, LstJjcx and LstQtxm is filled, and the other two remain null.
        /// Bindings to the hidden lists therefore see null, not an empty collection.
        /// </summary>
        public SelectMobanViewModel(EnumMobanLB _nType)
        {


            // LstFile starts empty and SelFile starts null, so the file tree shows nothing until
            // items are added.
            LstFile = new ObservableCollection<McTree>();
            rootItem = new BreadcrumbItem();

            // All three views are collapsed first. Each switch branch then makes only its own view
            // visible, so exactly one is shown.
            VisibleGchz = Visibility.Collapsed;
            VisibleJjcx = Visibility.Collapsed;
            VisibleQtxm = Visibility.Collapsed;

            // One McFileOper instance serves whichever option list the switch loads.
            McFileOper mfo = new McFileOper(TreeType.MB);

            switch (_nType)
            {
                case EnumMobanLB.JJCX:
                    VisibleJjcx = Visibility.Visible;
                    LstJjcx = mfo.GetOptionJjcx();

                    break;
                case EnumMobanLB.QTXM:
                    VisibleQtxm = Visibility.Visible;
                    LstQtxm = mfo.GetOptionQtxm();

                    break;
                // The default label shares the GCHZ branch. Any value other than JJCX or QTXM
                // loads the CostUnitSummary list and shows that view.
                default:
                case EnumMobanLB.GCHZ:

                    VisibleGchz = Visibility.Visible;
                    LstGchz = mfo.GetOptionGchz();
                    break;
            }
        }

        public void SetRootPath(string path)
        {
        }

        private void AddFoldersRecursively(BreadcrumbItem item, DirectoryInfo directoryInfo)
        {
        }

        private void AddPath(string a)
        {
        }

        /// <summary>
        /// 增加子文件
        /// </summary>
        /// <param name="_DtInfo"></param>
        /// <param name="_McTree"></param>
        private void AddChildFiles(DirectoryInfo _DtInfo, McTree _McTree)
        {
        }
    }
}
