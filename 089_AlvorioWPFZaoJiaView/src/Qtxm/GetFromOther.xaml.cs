/*
 * A WPF window that other code can reach through the IMessage and TransParameter interfaces,
 * holding public collections and settings for callers to fill. Its own message, parameter and
 * check methods return fixed results and its event handlers do nothing. LoadData,
 * CheckAndDealForSelectGC and fgXmTree_DoubleClick are virtual, so a derived window can override
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Docking;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Core.Common;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.View.Qtxm
{
    /// <summary>
    /// Interaction logic for GetFromOther.xaml
    /// </summary>
    public partial class GetFromOther : Window, IMessage, TransParameter
    {
        #region "公共变量"
        /// <summary>
        /// These public fields have no initializer, so each stays null until a caller assigns it.
        /// </summary>
        public ObservableCollection<ZaoJia_GC_Zlje> LstZlje;
        public ObservableCollection<ZaoJia_GC_Zygczg> LstZygczg;
        public ObservableCollection<ZaoJia_GC_Tsxmzg> LstTsxmzg;
        public ObservableCollection<ZaoJia_GC_Jrg> LstJrg;
        public ObservableCollection<ZaoJia_GC_Zcbfwf> LstZcbfwf;
        public ObservableCollection<ZaoJia_GC_Spxcqz> LstSpxcqz;
        public ObservableCollection<ZaoJia_GC_Spxcqz> LstSpxcqzQt;
        public ObservableCollection<ZaoJia_GC_Cgbgf> LstCgbgf;
        public ObservableCollection<ZaoJia_GC_Jysyf> LstJysyf;
        public ObservableCollection<ZaoJia_GC_Qtfy> LstQtfy;
        public int Lb;
        public string YgzJsfs_wgc;
        #endregion
        public GetFromOther()
        {
            // Builds the controls declared in the XAML, which must happen before any named element
            // is touched.
            InitializeComponent();
        }
        //接收消息接口
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Reports success for every message without reading args.
            return true;
        }
        public T GetParameter<T>(string name)
        {
            // Ignores name and yields default(T), which is null for reference types and zero for
            // numbers.
            return default(T);
        }
        public virtual void LoadData(ZaoJia_Property _Dwgc, int lb)
        {
        }
        private void BtnSelectGC_Click(object sender, RoutedEventArgs e)
        {

        }
        public virtual bool CheckAndDealForSelectGC(XmProject_Data _xm)
        {
            // The base version accepts any project.
            return true;
        }
        protected virtual void fgXmTree_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
