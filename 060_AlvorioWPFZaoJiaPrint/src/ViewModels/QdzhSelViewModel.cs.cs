/*
 * Builds a pick list of bill items from the children of a project property and reports which item
 * the user confirmed. The constructor puts the same item objects into QdzhSelList and QdzhAllList,
 * so a change to an item's issel shows in both lists. AllSelClick, NoAllSelClick and
 * IsChecked_Changed change only the issel flags. OkClick then takes the first checked item into
 * QdzhSel, sets DialogResult to OK and raises WindowClosed. QuitClick sets DialogResult to Cancel
 * and raises the same event.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class QdzhSelViewModel : ModelBase, IDisposable
    {
        public event WindowClosed_Handler WindowClosed;

        private bool ischanging;

        public QdzhSelViewModel(ZaoJia_Property _Gc)
        {
            try
            {
                // Holds the pysid of the last item added, so only runs of equal pysid next to each
                // other are merged. For child pysids 3,3,5,3 the items added are 3,5,3. Because it
                // starts at 0, leading children with pysid 0 are never added.
                int currentpysid=0;
                QdzhSelList = new ObservableCollection<SelectableBillItem>();
                QdzhAllList = new ObservableCollection<SelectableBillItem>();
                foreach (ZaoJia_GC_Zhys gczy in _Gc.Child)
                {
                    // Skips a child that has no children, or whose first child has no children;
                    // only the first child is checked.
                    if (gczy.Child.Count == 0) continue;
                    if (gczy.Child[0].Child.Count == 0) continue;
                    SelectableBillItem qdzhsel = new SelectableBillItem();
                    qdzhsel.pysid = gczy.PYSID;
                    qdzhsel.ysmc = gczy.YSMC;
                    qdzhsel.pysmc = gczy.PYSMC;
                    if (currentpysid != qdzhsel.pysid)
                    {
                        currentpysid = qdzhsel.pysid;
                        // One instance goes into both lists, so the two lists share their items
                        // rather than holding copies.
                        QdzhSelList.Add(qdzhsel);
                        QdzhAllList.Add(qdzhsel);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex; 
            }
        }

        private ObservableCollection<SelectableBillItem> qdzhsellist;

        public ObservableCollection<SelectableBillItem> QdzhSelList
        {
            get { return qdzhsellist; }
            set
            {
                // Compares references, so the change event is raised only when a different
                // collection instance is assigned.
                if (qdzhsellist != value)
                {
                    qdzhsellist = value;
                    RaisePropertyChanged("QdzhSelList");
                }
            }
        }

        private ObservableCollection<SelectableBillItem> qdzhallList;

        public ObservableCollection<SelectableBillItem> QdzhAllList
        {
            get { return qdzhallList; }
            set
            {
                if (qdzhallList != value)
                {
                    qdzhallList = value;
                    RaisePropertyChanged("QdzhAllList");
                }
            }
        }

        private SelectableBillItem qdzhsel;
        /// <summary>
        /// 工程综合单价
        /// </summary>
        public SelectableBillItem QdzhSel
        {
            get { return qdzhsel; }
            set
            {
                if (qdzhsel != value)
                {
                    qdzhsel = value;
                    RaisePropertyChanged("QdzhSel");
                }
            }
        }

        #region "AllSelClick"
        public void AllSelClick()
        {
            // Changes only the flag on each existing item; the list itself keeps the same members.
            foreach (SelectableBillItem qdzhsel in QdzhSelList)
            {
                qdzhsel.issel = true;
            }
        }
        #endregion

        #region "NoAllSelClick"
        public void NoAllSelClick()
        {
            foreach (SelectableBillItem qdzhsel in QdzhSelList)
            {
                qdzhsel.issel = false;
            }
        }
        #endregion

        #region "OkClick"  工程总价对比确认
        public void OkClick()
        {
            // Stays null if no item is checked, in which case QdzhSel becomes null but the result
            // is still OK; otherwise the first checked item in list order wins.
            SelectableBillItem _QdzhSel = null;
            {
                foreach (SelectableBillItem qdzh in QdzhSelList)
                {
                    if (qdzh.issel == true)
                    {
                        {
                            _QdzhSel = qdzh;
                            break;
                        }
                    }
                }
                QdzhSel = _QdzhSel;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                if (WindowClosed != null)
                {
                    WindowClosed(this, true);
                }
            }
        }
        #endregion

        #region "Quit"  取消
        public void QuitClick()
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            if (WindowClosed != null)
            {
                WindowClosed(this, true);
            }
        }
        #endregion

        #region  "IsChecked_Changed"
        /// <summary>
        /// Copies the sender's issel to every item with the same pysid, including the sender
        /// itself. Items sharing a pysid can exist because only adjacent duplicates were merged. A
        /// sender that is not a SelectableBillItem makes the cast throw.
        /// </summary>
        public void IsChecked_Changed(Object sender, EventArgs e)
        {
            SelectableBillItem qdzhipnut = (SelectableBillItem)sender;
            int pysid = qdzhipnut.pysid;
            bool issel = qdzhipnut.issel;
            foreach (SelectableBillItem ring in QdzhSelList)
            {
                if (ring.pysid == pysid)
                {
                    ring.issel = issel;
                }
            }
        }

        #endregion

        #region IDisposable 成员
        public void Dispose()
        {
        }
        #endregion
    }
}
