// Own code written for the build: the view models of two helper panels in 089 (PbFzView, the mix-proportion
// helper; JjcxFzView, the pricing-procedure helper), which no part holds. Each has only the members its view
// calls, doing what their names and the views say.
using System;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel.PbViewModel
{
    /// <summary>The mix-proportion (配比) helper of one list kind (Qdlb).</summary>
    public class PbFzViewModel : ModelBase, IDisposable
    {
        public PbFzViewModel(int qdlb)
        {
            Qdlb = qdlb;
        }

        public int Qdlb { get; private set; }

        /// <summary>The number of the mix-proportion book the entries are taken from.</summary>
        public string Bbbh { get; set; }

        /// <summary>The detail-grid row the user goes on at; PbUsePosHandler tells the view it changed.</summary>
        public int PbUsePos { get; set; }

        public event EventHandler PbUsePosHandler;

        /// <summary>Loads the panel: it starts at the first row.</summary>
        public void ReadData()
        {
            ChangePos(0);
        }

        /// <summary>Adds the next entry and moves the view onto it.</summary>
        public void AutoAddEntry()
        {
            ChangePos(PbUsePos + 1);
        }

        private void ChangePos(int pos)
        {
            PbUsePos = pos;
            OnPropertyChanged("PbUsePos");
            PbUsePosHandler?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            PbUsePosHandler = null;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.JjcxViewModel
{
    /// <summary>The pricing-procedure (计价程序) helper of one list kind (Qdlb), shown in uiJjcx.</summary>
    public class JjcxFzViewModel : ModelBase, IDisposable
    {
        public JjcxFzViewModel(int qdlb)
        {
            Qdlb = qdlb;
        }

        public int Qdlb { get; private set; }

        /// <summary>The grid the view shows the procedure in.</summary>
        public C1FlexGrid uiJjcx { get; set; }

        /// <summary>The column of the calculation base, which the view widens (index chosen: the one after the name).</summary>
        public int CloJc { get; set; } = 1;

        /// <summary>Queries the procedure again: the grid shows its rows from the first.</summary>
        public void ChaXun()
        {
            if (uiJjcx != null && uiJjcx.Rows.Count > 0)
                uiJjcx.ScrollIntoView(0, CloJc);
        }

        public void Dispose()
        {
            uiJjcx = null;
        }
    }
}
