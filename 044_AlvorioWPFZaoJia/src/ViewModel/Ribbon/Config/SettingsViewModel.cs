// Own code written for the build: the view model of the ribbon's settings (046 SettingsView), whose province forms
// (065 SettingsViewModel_Hun) add their own values: it loads the program's settings for the page asked for; saving
// and restoring the defaults are the province's (the base settings hold nothing of their own to write here).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    public class SettingsViewModel : ModelBase
    {
        /// <summary>The settings page shown.</summary>
        public int PageIndex { get; protected set; }

        public Alvorio.WPF.ZaoJia.Model.Settings Config { get; protected set; }

        public virtual void LoadData(int n)
        {
            PageIndex = n;
            Config = Alvorio.WPF.ZaoJia.Model.Settings.getInstance();
        }

        protected virtual void SaveConfig(bool isRegZy = true)
        {
        }

        public virtual void LoadDefault()
        {
        }
    }
}
