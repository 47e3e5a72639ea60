/*
 * Plain user control holding only a component container, which is created in InitializeComponent
 * and disposed with the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.Pro.Base
{
    public class OneFunctionBase : UserControl
    {
        private IContainer components;

        public OneFunctionBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
