// Own code written for the build: the project-overview and wage-standard services that RggzExtend_GdViewModel
// (the team wage list, 工队人工工资) reads, with only the members it calls. Each service selects from its table;
// the tables hold what the program loads into them (nothing in this build loads a wage standard).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Alvorio.WPF.ZaoJia.Service
{
    /// <summary>A project's overview (项目概况): its approval code and the project it belongs to.</summary>
    public class ZaoJia_Gc_XmGk
    {
        public string Guid { get; set; }
        public string ApproveCode { get; set; }
        public string ProjectGuid { get; set; }
    }

    /// <summary>One wage standard (人工工资标准) of an area.</summary>
    public class ZaoJia_RggzInfo
    {
        public string ApproveCode { get; set; }
        public string ProjectGuid { get; set; }
        /// <summary>The kind of team, e.g. 工队.</summary>
        public string TeamType { get; set; }
        public string LaborDanwei { get; set; }
        public string Area { get; set; }
        public decimal? Amount { get; set; }
    }

    /// <summary>The rows a select returns.</summary>
    public class ServiceList<T>
    {
        public List<T> Items { get; set; } = new List<T>();
    }

    public class XmgkService
    {
        /// <summary>The overview table.</summary>
        public static List<ZaoJia_Gc_XmGk> Table { get; } = new List<ZaoJia_Gc_XmGk>();

        /// <summary>The overview of the project (or unit) guid; null when there is none.</summary>
        public ZaoJia_Gc_XmGk ZaoJia_Gc_XmGk_Select(string guid, bool withChildren)
        {
            return Table.FirstOrDefault(o => o.Guid == guid);
        }
    }

    public class RggzService
    {
        /// <summary>The wage-standard table.</summary>
        public static List<ZaoJia_RggzInfo> Table { get; } = new List<ZaoJia_RggzInfo>();

        /// <summary>The wage standards of an approval code and project.</summary>
        public ServiceList<ZaoJia_RggzInfo> ZaoJia_RggzInfo_SelectList(string approveCode, string projectGuid)
        {
            return new ServiceList<ZaoJia_RggzInfo> { Items = Table.Where(o => o.ApproveCode == approveCode && o.ProjectGuid == projectGuid).ToList() };
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.Assistants
{
    public static class DispatcherExtensions
    {
        /// <summary>Runs the action on the UI dispatcher: at once when already on it (or when there is none), else by Invoke.</summary>
        public static void SwitchDispatcher(this Action action)
        {
            Dispatcher dispatcher = Application.Current == null ? null : Application.Current.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }
    }
}
