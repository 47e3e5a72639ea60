/*
 * User control that keeps the integer passed to its constructor in the Qdlb field after loading
 * its XAML layout.
 */
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class JsShFzAccountView : UserControl, IView, IMvvmData
    {
        private string tag = "";
        public string tagGuid { get { return null; } set { } }
        /// <summary>
        /// Assigned once in the constructor and not changed afterwards.
        /// </summary>
        private int Qdlb;

        public JsShFzAccountView(int Qdlb)
        {
            InitializeComponent();
            this.Qdlb = Qdlb;
        }

        public void CreateVm()
        {
            
        }
        public void Dispose()
        { }

    }
}
