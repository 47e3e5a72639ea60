using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon
{
    /// <summary>
    /// The view model of a ribbon toggle button that opens a window (the window gets it as Tag and clears IsChecked
    /// when it closes). Written from those callers: IsChecked only.
    /// </summary>
    public class RibbonButtonViewModel : INotifyPropertyChanged
    {
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked))); }
        }
    }
}
