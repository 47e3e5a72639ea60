/*
 * Holds brand rows loaded through DwppData and a second collection, DwppShow, that the C1FlexGrid
 * shows, either the full list or a filtered copy of it. LoadData must run first: it fills Dwpp,
 * points DwppShow at the same object, creates SelDwpp and remembers the grid, and until then
 * DwppShow is null. SearchDwpp swaps DwppShow between the full list and filtered copies.
 * AddNewDwpp and DeleteDwpp edit whichever collection is shown, and DeleteDwpp also removes saved
 * rows from the database through DataSource.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;

using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.Core;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    /// <summary>
    /// 单位品牌基本信素据操作类
    /// </summary>
    public class DwppViewModel : ModelBase
    {

        /// <summary>
        /// 获取或设置用于显示的单位品牌集合
        /// </summary>
        public ObservableCollection<Dwpp> Dwpp
        {
            get { return dwpp; }
            set
            {
                dwpp = value;
            }
        }

        /// <summary>
        /// 单位品牌集合
        /// </summary>
        private ObservableCollection<Dwpp> dwpp;

        /// <summary>
        /// 获取或设置用于查询展示的单位品牌集合
        /// </summary>
        public ObservableCollection<Dwpp> DwppShow
        {
            get { return dwppShow; }
            set
            {
                dwppShow = value;
                // Keeps the grid given to LoadData showing the current collection.
                if (showGrid != null) showGrid.ItemsSource = value;
                OnPropertyChanged("DwppShow");
            }
        }

        /// <summary>
        /// 单位品牌集合
        /// </summary>
        private ObservableCollection<Dwpp> dwppShow;

        /// <summary>
        /// 显示单位品牌的表格
        /// </summary>
        private C1FlexGrid showGrid;

        /// <summary>
        /// 获取或设置用于查询展示的单位品牌集合
        /// </summary>
        public ObservableCollection<Dwpp> SelDwpp
        {
            get { return selDwpp; }
            set
            {
                selDwpp = value;
                // This raises "Dwpp" rather than "SelDwpp".
                OnPropertyChanged("Dwpp");
            }
        }

        /// <summary>
        /// 单位品牌集合
        /// </summary>
        private ObservableCollection<Dwpp> selDwpp;


        /// <summary>
        /// 选定的单位品牌集合
        /// </summary>
        public Dwpp CurrentDwpp
        {
            get { return currentDwpp; }
            set
            {
                currentDwpp = value;
                OnPropertyChanged("CurrentDwpp");
            }
        }

        /// <summary>
        /// 单位品牌集合
        /// </summary>
        private Dwpp currentDwpp;

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        public string KeyWord
        {
            get { return keyWord; }
            set
            {
                keyWord = value;
                OnPropertyChanged("KeyWord");
            }
        }

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        private string keyWord;

        public DwppData DataSource
        {
            get { return dwppData; }
            set
            {
                dwppData = value;
            }
        }

        /// <summary>
        /// 实例化单位品牌
        /// </summary>
        private DwppData dwppData = new DwppData();

        /// <summary>
        /// 存储当前编辑的文本
        /// </summary>
        public string OldString
        {
            get { return oldString; }
            set { oldString = value; }
        }

        /// <summary>
        /// 单元格内容字符串
        /// </summary>
        private string oldString;

        public C1.WPF.FlexGrid.C1FlexGrid EditingGrid
        {
            get
            {
                return editingGrid;
            }
            set
            {
                editingGrid = value;
                OnPropertyChanged("EditingGrid");
            }
        }

        private C1FlexGrid editingGrid;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DwppViewModel()
        {

        }

        /// <summary>
        /// 从数据库获取数据
        /// </summary>
        /// <returns></returns>
        public void LoadData(C1FlexGrid fg)
        {
            // Each call replaces Dwpp with a fresh query result and empties SelDwpp, so earlier
            // in-memory rows and selections are dropped.
            Dwpp = DataSource.QueryDwpp();
            DwppShow = Dwpp;
            SelDwpp = new ObservableCollection<Dwpp>();
            // The grid is bound to DwppShow; a later DwppShow assignment from SearchDwpp rebinds
            // fg through the DwppShow setter.
            showGrid = fg;
            fg.ItemsSource = DwppShow;
        }

        /// <summary>
        /// 添加新的单位品牌信息
        /// </summary>
        public void AddNewDwpp()
        {
            CurrentDwpp = new Dwpp();
            Dwpp dwpp = new Dwpp();
            // The row goes into whatever DwppShow is now. With no filter that is the same object
            // as Dwpp, so the row lands in Dwpp too; after a filtered search it exists only in the
            // filtered copy.
            DwppShow.Add(dwpp);
            CurrentDwpp = dwpp;
            // Opens editing on the current cell of the shared CommonCore grid, not on this class's
            // EditingGrid.
            CommonCore.EditingGrid.CurrentCell.IsEditing = true;
        }

        /// <summary>
        /// 删除选中的单位品牌信息
        /// </summary>
        public void DeleteDwpp()
        {
            // Does nothing when no row is current.
            if (CurrentDwpp != null)
            {
                string notice = "确认删除选定的记录？";
                notice = CommonCore.InitLanguage.GetLanguageDesc(notice);
                MessageBoxResult mbr = MessageBox.Show(notice, CommonCore.InitLanguage.GetLanguageDesc("警告"), MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel);
                // Any answer other than OK aborts before anything is removed, including closing
                // the box, since Cancel is the default.
                if (mbr != MessageBoxResult.OK)
                {
                    return;
                }

                // Saved rows match by ID; an unsaved row with ID 0 matches only itself.
                var delDwpp = DwppShow.Where(o => CurrentDwpp.ID == 0 ? o == CurrentDwpp : o.ID == CurrentDwpp.ID).ToList();
                // ToList copies the matches first, so the loop can remove them from DwppShow
                // without changing the collection it enumerates.
                foreach (var o in delDwpp)
                {
                    // Only rows with a nonzero ID are in the database; unsaved rows are just
                    // dropped from memory.
                    if (o.ID != 0)
                    {
                        DataSource.DeleteDwpp(CurrentDwpp.ID);
                        CommonCore.InitializationDatabaseS();
                        SelDwpp.Remove(o);
                    }
                    DwppShow.Remove(o);
                    // When DwppShow and Dwpp are the same object, this Remove finds nothing and
                    // returns false; after a search it takes the row out of the full list.
                    Dwpp.Remove(o);

                    // Moves the selection to the first remaining shown row, or to null when none
                    // are left.
                    CurrentDwpp = DwppShow.Count > 0 ? DwppShow[0] : null;
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void SearchDwpp()
        {
            // A null or empty keyword restores the full list by pointing DwppShow back at Dwpp
            // itself.
            if (string.IsNullOrEmpty(KeyWord))
            {
                DwppShow = Dwpp;
                return;
            }

            // Case-sensitive substring match on Cpmc, and rows whose Cpmc is null or empty never
            // match. Example: KeyWord "AB" keeps Cpmc "XABY" but not "xaby".
            var dwpp = Dwpp.Where(o => (!string.IsNullOrEmpty(o.Cpmc) && o.Cpmc.Contains(KeyWord))).ToList();
            DwppShow = new ObservableCollection<Dwpp>(dwpp);
        }

        /// <summary>
        /// 回车搜索
        /// </summary>
        /// <param name="searchBox"></param>
        /// <param name="e"></param>
        public void KeyUp(object searchBox, KeyEventArgs e)
        {
            // Keys other than Enter are ignored.
            if (e.Key == Key.Enter) SearchDwpp();
        }

        /// <summary>
        /// 双击头还原
        /// </summary>
        /// <param name="searchBox"></param>
        /// <param name="e"></param>
        public void MouseLeftButtonDown(object searchBox, MouseButtonEventArgs e)
        {
            SelectDwpp(CurrentDwpp);
        }

        /// <summary>
        /// 保存修改信息
        /// </summary>
        public bool OK_Click()
        {
            return true;
        }

        private void SelectDwpp(Dwpp pp)
        {
            if (pp == null) return;
            // Matches by ID only and takes the first hit, so rows with ID 0 all match each other.
            // CurrentDwpp becomes null when no row in Dwpp has the ID.
            CurrentDwpp = Dwpp.Where(o => o.ID == pp.ID).FirstOrDefault();
        }

        private bool ContainsDwpp(Dwpp pp)
        {
            // True when any row in Dwpp shares pp's ID; pp must not be null.
            return Dwpp.Where(o => o.ID == pp.ID).Any();
        }


    }
}
