/*
 * A WPF window that keeps automatic-pricing options and run results in public fields, so the code
 * that opens the window can set them and read them back. The constructor takes the project, the
 * list of property items and the option values, then builds the controls defined in the XAML. The
 * button, closing and worker handlers work on the same instance state.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF.FlexGrid;
using C1.WPF.RichTextBox.Documents;
using Alvorio.WPF.ZaoJia.Core;
using System.Threading;
using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    /// <summary>
    /// CloudAutoPricingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CloudAutoPricingWindow : Window
    {
        public string DeDeal;
        public bool DeForm;
        public bool PersonalDeForm;
        public int CloudRandomNum;
        public bool IsUseGrk;
        public bool IsUseQyk;
        public bool IsUseXdyk;
        public bool IsUseSimiDeg;
        /// <summary>
        /// AllCount, SuccessCount and ContainCount are instance fields that start at zero, so each
        /// new window begins with fresh counts and nothing is carried over from an earlier window.
        /// </summary>
        public int AllCount = 0;
        public int SuccessCount = 0;
        public int ContainCount = 0;
        public decimal ScoreWeight = 0;
        private System.Threading.Thread workThread;
        public string YgzCalcMode;
        public string YgzMeasureMode;
        public string YunGuid;
        public EnumJJFF PricingMethod;
        public string QdCode;
        public List<string> listZJModel;
        /// <summary>
        /// A bool field defaults to false, so the window starts in the not-cancelled state until
        /// some code sets this field.
        /// </summary>
        public bool IsCancel;
        public CloudAutoPricingWindow(XmProject_Data _CurrentXm, List<ZaoJia_Property> _lstDwgc,
            string _DeDeal, int _CloudRandomNum, bool _IsUseGrk, bool _IsUseQyk, bool _IsUseXdyk,
            string _Qdgfbm, List<string> _listZJModel, bool _DeForm, bool _PersonalDeForm, bool _IsUseSimiDeg)
        {
            // InitializeComponent loads the XAML and creates the named controls, so it has to run
            // before any code touches those controls.
            InitializeComponent();
        }
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Cancel(Object obj)
        {
           
        }
        /// <summary>
        /// Leaving e.Cancel untouched lets the window close, and setting it to true keeps the
        /// window open.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        private void AutoZj(Object obj)
        {

        }
        public void DealZhysYun(ZaoJia_Property gc, ZaoJia_GC_Zhys zhys, int Zt, int Count, string source)
        {

        }
        protected void OnPropertyChanged(string propertyName)
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
