/*
 * A password prompt window in which OK closes the window only when the password box is non-empty,
 * and otherwise shows a notice and leaves it open. Cancel closes it unconditionally. The typed
 * password is not stored or returned by anything shown here.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon;

using ZaojiaApi = BriraLin.GclZaojiaAPIV3;
using System.Security.Cryptography;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using System.Security.Principal;
using System.Windows.Interop;
using Alvorio.WPF.ZaoJia.Assert.Views.File;
using System.Timers;
using Alvorio.WPF.ZaoJia.ProjectPage.AppCode;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Menu
{
    /// <summary>
    /// BiaozhuForm.xaml 的交互逻辑
    /// </summary>
    public partial class InputPassword : Window
    {
        public InputPassword(Alvorio.WPF.ZaoJia.Model.FileInfo info)
        {
            InitializeComponent();            
        }

        private bool _pwd = true;
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // A null or zero-length password is rejected. Whitespace-only input is accepted
            // because only emptiness is checked.
            if (string.IsNullOrEmpty(txtpass.Password))
            {
                // The method returns right after the notice, so the window stays open for another
                // attempt.
                ZaojiaMessageBox.ShowInformation("密码不能为空");
                return;
            }
            // The entered text is not copied anywhere before closing, and no dialog result is set.
            this.Close();

        }

        /// <summary>
        /// Closes without validating the password box.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }


}
