/*
 * Runs the shared ZBAnalysisForm ShowLoad, then hides the filter label, so this variant shows no
 * filter caption.
 */
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.BLL;
using TorveRex.Pro.Tools;
using System.Net.Http;
using System.Web.Services.Description;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.ProForm
{
	public class ZBAnalysisForm: TorveRex.Pro.ProForm.ZBAnalysisForm
	{
        public override void ShowLoad()
        {
			base.ShowLoad();
			this.lblFilter.Visible = false;
		}
    }
}
