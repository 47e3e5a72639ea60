/*
 * Runs the base About form load, then hides the company link labels and the label named lblMore.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao;

namespace TorveRex.UI.中铝
{
    public class frmAbout : global::LorroLin.frmAbout
    {

        protected override void frmAbout_Load(object sender, EventArgs e)
        {
            base.frmAbout_Load(sender, e);
            lblCompanyUrl.Visible = false;
            lblCompanyUrlH.Visible = false;
            lblMore.Visible = false;
        }
    }
}
