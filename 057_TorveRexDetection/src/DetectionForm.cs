/*
 * Unless it is open in the designer, ShowLoad builds a new detection page, docks it to fill the
 * main panel and adds it, so the page takes the panel's whole area.
 */
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace TorveRex.Detection
{
    /// <summary>
    /// 交易平台环境检测功能
    /// </summary>
    public partial class DetectionForm : BaseForm
    {
        public DetectionForm()
            : base()
        {
            this.InitializeComponent();
        }

        public override void ShowLoad()
        {
            if (this.DesignMode)
                return;
            Component.DetectionPage t1 = new Component.DetectionPage();

            t1.Dock = DockStyle.Fill;

            this.mainPanel.Controls.Add(t1);
        }
    }
}
