// Own code written for the build: the unit work's detail page (单位工程明细: its pages, such as the material list and
// the quantity library), whose province form (065 DwgcPage_Hun) sets its view model and opening page before
// CreateVm; no part holds it. The page's tabs are the content's; CreateVm binds the view model and opens DefaultPage.
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ProjectPage
{
    public class DwgcPage : UserControl, IView
    {
        protected ModelBase vm;

        public DwgcPage()
        {
            Content = new TabControl();
        }

        /// <summary>The index of the page shown when the view is opened.</summary>
        public int DefaultPage { get; set; }

        public string tagGuid { get; set; }

        public virtual void CreateVm()
        {
            DataContext = vm;
            TabControl pages = Content as TabControl;
            if (pages != null && DefaultPage < pages.Items.Count)
                pages.SelectedIndex = DefaultPage;
        }

        public void Dispose()
        {
            DataContext = null;
            vm = null;
        }
    }
}
