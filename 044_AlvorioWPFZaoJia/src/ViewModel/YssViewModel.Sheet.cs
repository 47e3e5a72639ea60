// Own code written for the build: what 086's settlement sheet (YssViewModel_Jssh) uses of the budget sheet's view
// model and no part holds: the sheet's rows, the unit project it shows (found by its tagGuid) and that project's
// stores, the section (分部) view models by view, and the sheet's UI commands made by name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The views of the budget sheet that have a section (分部) view model of their own (values chosen).</summary>
    public enum EnumViewBgfs_Yss
    {
        P2_Fb = 0,
        K2_Fb = 1,
    }

    /// <summary>The view model of a section (分部) view of the budget sheet.</summary>
    public class FbViewModel : ModelBase
    {
    }

    public partial class YssViewModel
    {
        /// <summary>The section view models of the sheet, by view.</summary>
        protected Dictionary<EnumViewBgfs_Yss, FbViewModel> dicYssVm_Fb_Child = new Dictionary<EnumViewBgfs_Yss, FbViewModel>();

        /// <summary>The sheet's rows, in their order.</summary>
        public ObservableCollection<CostItem> ChildrenZhys { get; set; } = new ObservableCollection<CostItem>();

        /// <summary>The project that holds the unit project of this sheet (tagGuid); null when none is open.</summary>
        protected XmProject_Data XmsDB
        {
            get { return GlobalZaoJia.LstXm.FirstOrDefault(xm => xm.gGcList != null && xm.gGcList.Any(gc => gc.tagGuid == tagGuid)); }
        }

        /// <summary>The unit project of this sheet (tagGuid); null when none is open.</summary>
        protected ZaoJia_Property GcProject
        {
            get { XmProject_Data xm = XmsDB; return xm == null ? null : xm.gGcList.First(gc => gc.tagGuid == tagGuid); }
        }

        /// <summary>The data of the sheet's unit project.</summary>
        protected Dwgc_Data Db
        {
            get { ZaoJia_Property gc = GcProject; return gc == null ? null : gc.dwgc_data; }
        }

        /// <summary>The data the sheet's UI commands work on: the unit project's.</summary>
        protected Dwgc_Data SyncDbcontext
        {
            get { return Db; }
        }
    }

    /// <summary>A UI command of the budget sheet, made by its name for a sheet and the data it works on.</summary>
    public abstract class YssUiCommand : ICommand
    {
        public YssViewModel Vm { get; internal set; }
        public Dwgc_Data Data { get; internal set; }

        public event EventHandler CanExecuteChanged;

        public abstract bool CanExecute(object parameter);
        public abstract void Execute(object parameter);
    }

    /// <summary>Makes the budget sheet's UI commands by name: the YssUiCommand class of that name among the loaded
    /// assemblies. A name no class has gives a command that cannot run and does nothing.</summary>
    public class UiCommandFacCreator_YssUiCommand
    {
        private readonly Dwgc_Data data;

        public UiCommandFacCreator_YssUiCommand(Dwgc_Data data)
        {
            this.data = data;
        }

        public ICommand CreateCommand(YssViewModel vm, string name)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.Name == name && typeof(YssUiCommand).IsAssignableFrom(t) && !t.IsAbstract);
            YssUiCommand command = type == null ? new NoCommand() : (YssUiCommand)Activator.CreateInstance(type);
            command.Vm = vm;
            command.Data = data;
            return command;
        }

        private class NoCommand : YssUiCommand
        {
            public override bool CanExecute(object parameter) { return false; }
            public override void Execute(object parameter) { }
        }
    }
}
