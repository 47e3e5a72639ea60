// The designer part of this TechManualMake (not in the repository), holding just
// the controls the form's code names: the scoring button epBtnPF (ShowLoad hides it when the tender's
// evaluation package fixes the scoring; its click job is not in the sources, so it has none), and the
// panel panCtr that holds the document pane (InitFileShowCtl puts a new pane in it).
using System.Windows.Forms;

namespace TorveRex.UI.MibeZo
{
    public partial class TechManualMake
    {
        protected Button epBtnPF;
        protected Panel panCtr;

        public TechManualMake()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            panCtr = new Panel { Name = "panCtr", Dock = DockStyle.Fill };
            mainPanel.Controls.Remove(fileShowCtl1);
            panCtr.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(panCtr);
            panCtr.BringToFront();
            epBtnPF = AddButton("epBtnPF", "评分", null);
        }
    }
}
