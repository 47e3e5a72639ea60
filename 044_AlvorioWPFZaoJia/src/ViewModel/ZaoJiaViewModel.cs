// Own code written for the build: the main window's view model under the name the bid-file view models
// (058's CreateTbViewModel_GarneTia) read it: the folder the bid files go into (beside the program; name chosen).
// 044's MainWinViewModel, the main window's DataContext, is one.
using System;
using System.IO;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class ZaoJiaViewModel
    {
        public string ZtbFileDir { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZtbFile") + "\\";
    }
}
