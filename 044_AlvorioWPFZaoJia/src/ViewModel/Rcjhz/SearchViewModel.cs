/*
 * Backs a search form: SearchViewModel fills a list of unit names from the data layer when it is
 * constructed and holds a SearchContent whose properties carry the entered criteria. Callers pass
 * an existing SearchContent to LoadData, and the bound view then reads and edits that same object.
 * Most SearchContent setters raise change notification by property name; bolAnd and bolOr also
 * write direct, the text recording which of the two was last switched on.
 */
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class SearchViewModel : ModelBase
    {

        private List<string> listDW;
        public List<string> ListDW
        {
            get { return listDW; }
            set
            {
                listDW = value;
                NotifyPropertyChanged("ListDW");
            }
        }

        private SearchContent cznr;
        public SearchContent Cznr
        {
            get { return cznr; }
            set
            {
                cznr = value;
                NotifyPropertyChanged("Cznr");
            }
        }

        public SearchViewModel()
        {
            // Runs the query at construction and keeps only each unit's UnitName, in the order
            // returned; assigning through the ListDW setter raises its notification.
            ListDW = new BaoJiaDal().GetUnits_List().Select(p => p.UnitName).ToList();
        }

        public void LoadData(SearchContent sContent) 
        {
            // Stores the passed object itself, not a copy, so edits made through the view land in
            // the caller's instance; a null argument is stored as well.
            Cznr = sContent;
        }
    }

    public class SearchContent : ModelBase
    {
        /// <summary>
        /// 查找优先级
        /// </summary>
        private int intLY;
        /// <summary>
        /// 项目名称
        /// </summary>
        private string _mc;
        /// <summary>
        /// 项目编号
        /// </summary>
        private string _bh;
        /// <summary>
        /// 工程单位
        /// </summary>
        private string _dw;

        /// <summary>
        /// Start at zero, so an untouched form carries 0 for both.
        /// </summary>
        private decimal _xxj;
        private decimal _xhl;

        private string _xxjczf;
        private string _xxjDiffCzf;
        private string _xhlczf;

        /// <summary>
        /// Both start false and direct starts null, so direct has no value until one of the flags
        /// is first set true.
        /// </summary>
        private bool _bolAnd = false;
        private bool _bolOr = false;

        private string _direct;

        private bool _showMessage;

        /// <summary>
        /// 查找优先级
        /// </summary>
        public int IntLY
        {
            get { return intLY; }
            set
            {
                intLY = value;
                NotifyPropertyChanged("IntLY");
            }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string mc
        {
            get { return _mc; }
            set
            {
                this._mc = value;
                NotifyPropertyChanged("mc");
            }
        }

        /// <summary>
        /// 项目编号
        /// </summary>
        public string bh
        {
            get { return _bh; }
            set
            {
                this._bh = value;
                NotifyPropertyChanged("bh");
            }
        }

        /// <summary>
        /// 工程单位
        /// </summary>
        public string dw
        {
            get { return this._dw; }
            set
            {
                this._dw = value;
                NotifyPropertyChanged("dw");
            }
        }

        public decimal xxj
        {
            get { return this._xxj; }
            set
            {
                this._xxj = value;
                NotifyPropertyChanged("xxj");
            }
        }

        public decimal xhl
        {
            get { return this._xhl; }
            set
            {
                this._xhl = value;
                NotifyPropertyChanged("xhl");
            }
        }

        public string xxjczf
        {
            get { return this._xxjczf; }
            set
            {
                this._xxjczf = value;
                NotifyPropertyChanged("xxjczf");
            }
        }

        public string XxjDiffCzf
        {
            get { return this._xxjDiffCzf; }
            set
            {
                this._xxjDiffCzf = value;
                NotifyPropertyChanged("XxjDiffCzf");
            }
        }

        public string xhlczf
        {
            get { return this._xhlczf; }
            set
            {
                this._xhlczf = value;
                NotifyPropertyChanged("xhlczf");
            }
        }

        public bool bolAnd
        {
            get { return _bolAnd; }
            set
            {
                _bolAnd = value;
                // Only a true value writes direct; setting false leaves it as it was, and bolOr is
                // not cleared, so both flags can be true at once and direct reflects whichever was
                // set true last.
                if (_bolAnd == true)
                {
                    direct = "AND";
                }
                NotifyPropertyChanged("bolAnd");
            }
        }

        public bool bolOr
        {
            get { return _bolOr; }
            set
            {
                _bolOr = value;
                // For example, setting bolAnd true and then bolOr true leaves direct as OR with
                // both flags true; setting bolOr back to false does not restore AND.
                if (_bolOr == true)
                {
                    direct = "OR";
                }
                NotifyPropertyChanged("bolOr");
            }
        }

        public string direct
        {
            get { return this._direct; }
            set
            {
                this._direct = value;
                NotifyPropertyChanged("direct");
            }
        }

        /// <summary>
        /// 显示弹窗信息
        /// </summary>
        public bool ShowMessage
        {
            get { return this._showMessage; }
            // Unlike the other properties, this setter raises no notification, so a view bound to
            // ShowMessage does not see later changes.
            set { this._showMessage = value; }
        }

    }
}
