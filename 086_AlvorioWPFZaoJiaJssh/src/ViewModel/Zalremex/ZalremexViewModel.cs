using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Zalremex
{
    /// <summary>
    /// View model of ZalremexView (the settlement-index sheet shown in its property grid), written from the view's calls.
    /// Nothing in the first commit shows how the rows are loaded or what the combo box's modes mean: the rows are a plain
    /// collection the host fills, and the choices below are the plainest the view's handlers imply.
    /// </summary>
    public class ZalremexViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string tagGuid { get; set; }

        public ObservableCollection<ZalremexMx> Items { get; } = new ObservableCollection<ZalremexMx>();

        /// <summary>Each row's code with its P1 (fixed-point hours): the values a cost-score formula may name.</summary>
        public Dictionary<string, string> CbfFormData { get; private set; } = new Dictionary<string, string>();

        /// <summary>Index chosen in the sheet's combo box (-1: none).</summary>
        public int _currentValue = -1;

        /// <summary>Sum of the rows' P1, kept by SetDingDian.</summary>
        public decimal DingDianHj { get; private set; }

        /// <summary>
        /// The mode chosen in the combo box, kept by CheckForJsSjs (chosen: 0 = calculated counts, 1 = actual counts).
        /// </summary>
        public bool IsJsSjs { get; private set; }

        public ZalremexViewModel(string tagGuid)
        {
            this.tagGuid = tagGuid;
        }

        /// <summary>Rebuilds CbfFormData from the rows (a row without a code is skipped, a repeated code keeps the last).</summary>
        public void RefreshCbfFormData()
        {
            var data = new Dictionary<string, string>();
            foreach (var mx in Items.Where(o => !string.IsNullOrEmpty(o.Bm)))
                data[mx.Bm] = mx.P1;
            CbfFormData = data;
            OnPropertyChanged("CbfFormData");
        }

        /// <summary>Totals the rows' fixed-point hours (P1); a P1 that is no number counts 0.</summary>
        public void SetDingDian()
        {
            decimal sum = 0;
            foreach (var mx in Items)
            {
                decimal d;
                if (decimal.TryParse(mx.P1, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                    sum += d;
            }
            DingDianHj = sum;
            OnPropertyChanged("DingDianHj");
        }

        /// <summary>Takes the combo box's choice (_currentValue) as the counting mode.</summary>
        public void CheckForJsSjs()
        {
            IsJsSjs = _currentValue == 1;
            OnPropertyChanged("IsJsSjs");
        }

        void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
