/*
 * Adds a region subclass of QingBiaoST whose overrides have empty bodies, so calls to them return
 * without doing anything.
 */
using System.Windows;
using System.Collections.Generic;
using TalmeLia;
using Microsoft.Win32;
using StimulsoftTools;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Controls;
using Alvorio.WPF.ZaoJia.Core.CustomExcelReport;
using Microsoft.Win32.SafeHandles;


namespace Alvorio.Provice.ZenbeNo.Core.CoreFunctions.QingBiao
{
    /// <summary>
    /// 湖南的
    /// </summary>
    public class QingBiao_Hun : QingBiaoST
    {
        /// <summary>
        /// Neither this class nor its methods read or set this flag.
        /// </summary>
        public bool IsNewQb;

        /// <summary>
        /// Whatever paths or flag are passed, this override returns at once.
        /// </summary>
        public override void CallWelrimexJstb(List<string> zbPath, List<string> tbPath, bool ShowTip)
        {
        }

        /// <summary>
        /// All arguments, including the SQLite flag, are accepted and left untouched.
        /// </summary>
        public override void CallWelrimexXml(string zbPath, string tbPath, string strArea_Ztb, bool IsBD,int ShowTip,string strDQ, bool IsSqlite)
        {
        }

        /// <summary>
        /// This method is private with an empty body, so it raises no event.
        /// </summary>
        private void FireProcessChanged(string _Title, int _Value, ProcessState _state = ProcessState.Normal)
        {
        }
    }

}
