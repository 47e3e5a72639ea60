// Own code written for the build: what DownXxjViewModel (the floating-price statistic, 下浮价统计) calls and no
// part holds: the application's main model (its cities and user), the price-information areas of a province,
// the statistic's print, the business log and the progress window it shows while it runs.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class DownXxjViewModel
    {
        /// <summary>Tells the views that the calling property changed.</summary>
        protected void SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The application's main model.</summary>
    public static class AppModel
    {
        public static AppMainModel VmMain { get; set; } = new AppMainModel();
    }

    public class AppMainModel : ModelBase
    {
        /// <summary>The provinces/cities whose price information is at hand.</summary>
        public ObservableCollection<string> ObsCity { get; set; } = new ObservableCollection<string>();

        /// <summary>The user signed in.</summary>
        public string SysUserName { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Business
{
    public static class DownXxjBusiness
    {
        /// <summary>The price-information areas of each province, as the program loads them.</summary>
        public static Dictionary<string, ObservableCollection<string>> Areas { get; } = new Dictionary<string, ObservableCollection<string>>();

        /// <summary>The areas of the province; empty when none are loaded.</summary>
        public static ObservableCollection<string> GetArea(string province)
        {
            ObservableCollection<string> list;
            return province != null && Areas.TryGetValue(province, out list) ? new ObservableCollection<string>(list) : new ObservableCollection<string>();
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Print.XxjStatistic
{
    /// <summary>The floating-price statistic's output: each specialty printed, in order.</summary>
    public class DownXxjPrint
    {
        /// <summary>Set before each print: the statistic is of the floating-price kind.</summary>
        public static bool XxjBusinessType { get; set; }

        /// <summary>The specialties printed by this statistic.</summary>
        public List<XxjInfo> Printed { get; } = new List<XxjInfo>();

        public void PrintXxj(XxjInfo item)
        {
            Printed.Add(item);
            GlobalZaoJia.WriteLog("下浮价统计: " + item.SpecialtyCombox + " " + item.XxjMin + "-" + item.XxjMax);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Common.Log
{
    public static class BusinessLog
    {
        /// <summary>Writes a business event (who, what) to the program's log.</summary>
        public static void Log_Business(string who, string message)
        {
            GlobalZaoJia.WriteLog(who + ": " + message);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Win.CommandExtension
{
    public enum ProgressEventStatus { Running, Complete }

    /// <summary>The model of the progress window a long job shows; the job sets Complete when it ends.</summary>
    public class ProgressWinViewModel : ModelBase
    {
        private ProgressEventStatus eventStatus;
        public string Title { get; private set; }

        public ProgressEventStatus EventStatus
        {
            get { return eventStatus; }
            set { eventStatus = value; OnPropertyChanged("EventStatus"); }
        }

        public void UpdateTitle(string title)
        {
            Title = title;
            OnPropertyChanged("Title");
        }
    }

    public static class CommandProgressWinViewModelManager
    {
        public static ProgressLoop cpwvmLoop { get; } = new ProgressLoop();
    }

    /// <summary>Keeps the progress models of the jobs running, until each reports Complete.</summary>
    public class ProgressLoop
    {
        public List<ProgressWinViewModel> Running { get; } = new List<ProgressWinViewModel>();

        public void do_Event_EndInvoke(ProgressWinViewModel vm)
        {
            Running.Add(vm);
            vm.PropertyChanged += (s, e) =>
            {
                if (vm.EventStatus == ProgressEventStatus.Complete)
                    Running.Remove(vm);
            };
        }
    }
}
