/*
 * Runs the shared MNJM2Form load steps, then hides both tip extension controls for this variant.
 */
using TorveRex.DAL;
using TorveRex.DAL.Model;
using TorveRex.Pro.ProForm;

namespace TorveRex.UI.IxriRen.ProForm
{
    public class MNJM2Form : TorveRex.Pro.MNJM2Form
    {
        public override void ShowLoad()
        {
            base.ShowLoad();
            this.tipExtension1.Visible = false;
            this.tipExtension2.Visible = false;
        }

     

    }
        
}
