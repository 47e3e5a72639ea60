/*
 * Gives the partial FzViewModel class a static constructor, so ResetView runs once for the type
 * before any instance is built or static member used.
 */
using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.DataOperation;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model.DataCheck;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq.Expressions;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Core.Datalists;
using Alvorio.WPF.ZaoJia.Core.FactoryInfos;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FzViewModel : BzhsBase, IViewModel, IMvvmData, IDisposable
    {
        /// <summary>
        /// An exception thrown here leaves the type unusable, with later access raising
        /// TypeInitializationException.
        /// </summary>
        static FzViewModel()
        {
            // Called from a static context, so ResetView must be static and cannot depend on
            // instance state.
            ResetView();//初始化
        }
    }
}
