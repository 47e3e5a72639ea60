/*
 * Lists the other sub-projects under the same father project as the given one and lets the user
 * tick which to keep. Only those whose XMStatus matches the given project go into ens. On OK,
 * every unticked entry in ens is removed from the model through RemoveGc, and Opt becomes enOk
 * only if at least one entry was ticked. Callers read Opt after the dialog closes.
 */
using Alvorio.WPF.ZaoJia.Model;
using Stimulsoft.Base.Report;
using Stimulsoft.Report.Dictionary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Print.DataSource;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// SelectChildGcView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectChildGcView : Window, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds only the entries of lstGcAll whose XMStatus equals the passed project's.
        /// Select-all and OK act on this subset alone.
        /// </summary>
        ObservableCollection<SelectGc> ens = new ObservableCollection<SelectGc>();
        /// <summary>
        /// Stays enCancel unless OK is pressed with at least one ticked entry.
        /// </summary>
        public EnumSelectResult Opt = EnumSelectResult.enCancel;
        public ObservableCollection<SelectGc> lstGcAll
        {
            get;
            set;
        }
        public SelectChildGcView(ZaoJia_Property gc)
        {
            InitializeComponent();
            //先找是父工程还是子工程
            ZaoJia_Gc fugc = null;
            // A father project is used as the parent directly. Otherwise the father is looked up
            // through the project's Control_Id.
            if (gc.IsFatherGC)
                fugc = gc as ZaoJia_Gc;
            else
                fugc = gc.FindFather(gc.Control_Id) as ZaoJia_Gc;
            lstGcAll = new ObservableCollection<SelectGc>();
            if (null != fugc.ChildGcs && fugc.ChildGcs.Count > 0)
            {
                fugc.ChildGcs.ForEach((o) =>
                {
                    // Skips the entry whose Id equals the passed project's, so a sub-project is
                    // never offered alongside itself.
                    if (gc.Id != o.Id)
                    {
                        SelectGc selgc = new SelectGc(o);
                        lstGcAll.Add(selgc);
                    }
                });
            }
            ens.Clear();
            foreach (var item in lstGcAll)
            {
                if (item.Gc.XMStatus == gc.XMStatus)
                {
                    ens.Add(item);
                }
            }
            this.DataContext = this;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool bsel = false;
            ens.ToList().ForEach((o) =>
            {
                // Unticked entries are removed at once, even when the result ends up enCancel. For
                // example, if none are ticked, every entry in ens is removed and Opt stays
                // enCancel.
                if (o.IsSel == true)
                    bsel = true;
                else
                    RemoveGc(o.Gc);
            });
            Opt = bsel == true ? EnumSelectResult.enOk : EnumSelectResult.enCancel;
            // Closes the dialog with true whether or not anything was ticked, so callers must
            // check Opt.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Opt = EnumSelectResult.enCancel;
            this.DialogResult = false;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies the checkbox state to each entry in ens, not to the whole of lstGcAll.
            bool bIschecked = (bool)SelectAll.IsChecked;

            ens.ToList().ForEach((o) =>
            {
                o.IsSel = bIschecked;
            });
        }

        private void C1FlexGrid_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Edits on the grid's first row are cancelled.
            if (e.Row.Index == 0)
            {
                e.Cancel = true;
            }
        }

        //从父工程中删除工程
        private void RemoveGc(ZaoJia_Property curgc)
        {
            // A father project is removed through its data node from XmlHelper.FindData. A child
            // project is removed from its father's ChildGcs list.
            if (curgc.IsFatherGC)
            {
                ContentNodeGc nd = XmlHelper.FindData(curgc);
                if (nd != null)
                    nd.RemoveNode();
                return;
            }
            else
            {
                //先找父工程，然后从父工程的子工程中删除该工程
                ZaoJia_Property father = curgc.FindFather(curgc.Control_Id);
                if (null != father)
                    father.ChildGcs.Remove(curgc);
            }
        }
    }
    /// <summary>
    /// Pairs a project with an IsSel flag. The flag raises change notification, so bound views
    /// update when select-all sets it.
    /// </summary>
    public class SelectGc : ModelBase
    {
        bool _isSel = false;
        public bool IsSel
        {
            get { return _isSel; }
            set
            {
                _isSel = value;
                OnPropertyChanged("IsSel");
            }
        }
        public SelectGc(ZaoJia_Property gc)
        {
            this.Gc = gc;
        }
        public ZaoJia_Property Gc
        {
            get;
            set;
        }
    }
}
