/*
 * Specializes CreateZbViewModel so that CreatZbXml does nothing for any iFace value and
 * CheckGcInfo accepts every input.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel.Win;
using System.Security.Cryptography;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.View;
using Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Win.Base.Ztb;

namespace Alvorio.Provice.GarneTia.ViewModel.Ribbon.Ztb
{
    public class CreateZbViewModel_GarneTia : CreateZbViewModel
    {
        /// <summary>
        /// The body makes no base call, so any base logic is skipped.
        /// </summary>
        public override void CreatZbXml(int iFace)
        {
        }

        /// <summary>
        /// Returns true whatever obj holds and never assigns bEditXmxx, so the caller's variable
        /// keeps its prior value.
        /// </summary>
        public override bool CheckGcInfo(object obj, ref bool bEditXmxx)
        {
            return true;
        }
    }
}
