// Own code written for the build: a row of the summary grid of the province's summary view (065 RcjHzView_Hun),
// with the members it reads: the item code and the flag that hides the row.
using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class RcjHzGrid_UI : INotifyPropertyChanged
    {
        private bool _isVisable = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The item code.</summary>
        public string YJXMDM { get; set; }

        /// <summary>Whether the row is shown.</summary>
        public bool IsVisable
        {
            get { return _isVisable; }
            set
            {
                _isVisable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisable)));
            }
        }
    }
}
