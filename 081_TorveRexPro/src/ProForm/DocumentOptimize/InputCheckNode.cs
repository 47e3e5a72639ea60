/*
 * Pairs a fixed caption label with an editable text box: the string constructor sets the caption,
 * getText reads it back, and getValue and setText read and write the entered text.
 */
using System;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.DocumentOptimize {
    public partial class InputCheckNode : DSkin.Controls.DSkinUserControl {
        public InputCheckNode() {
            InitializeComponent();
        }
        public InputCheckNode(string anbiao) {
            InitializeComponent();
            anBiaolable.Text = anbiao;
        }
        private void InputCheckNode_Load(object sender, EventArgs e) {

        }

        public string getValue() {
            return this.anbiaoText.Text;
        }

        public string getText() {
            return this.anBiaolable.Text;
        }

        public void setText(string val) {
            this.anbiaoText.Text = val;
        }
    }
}
