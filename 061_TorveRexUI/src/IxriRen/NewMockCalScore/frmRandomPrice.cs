/*
 * Checks the count, minimum and maximum price fields, packs them into a RandomParm, raises
 * ExecuteHandler with it, then closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using AlvorioWinLib.Common;
 
namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    public partial class frmRandomPrice : TorveRex.BaseForm
    {
        /// <summary>
        /// The sender passed to subscribers is the RandomParm, not the form, so they cast sender to
        /// read the values.
        /// </summary>
        public event EventHandler ExecuteHandler;
        public frmRandomPrice()
        {
            InitializeComponent();
        }
        private void btnApply_Click(object sender, EventArgs e)
        {
            RandomParm arg = new RandomParm();;
            int count;
            // Each check returns on its first failure and leaves the dialog open; a count of "0"
            // or "abc" shows the error.
            if (!int.TryParse(this.txtCount.Text, out count) || count <= 0)
            {
                MsgBox.ShowError("[报价数量]请填写正整数！");
                return;
            }
            arg.Count = count;
            decimal min;
            if (!decimal.TryParse(this.txtMin.Text, out min) || min <= 0)
            {
                MsgBox.ShowError("[最低报价]请填写正确的数字格式！");
                return;
            }
            arg.MinPrice = min;
            decimal max;
            if (!decimal.TryParse(this.txtMax.Text, out max) || max <= 0)
            {
                MsgBox.ShowError("[最高报价]请填写正确的数字格式！");
                return;
            }
            arg.MaxPrice = max;
            // Equal bounds pass, e.g. min 5 and max 5.
            if (min > max)
            {
                MsgBox.ShowError("[最高报价]必须大于[最低报价]！");
                return;
            }
            if (this.ExecuteHandler != null)
                this.ExecuteHandler(arg, e);
            // Set only after the handlers return.
            this.DialogResult = DialogResult.OK;
        }
    }
}
