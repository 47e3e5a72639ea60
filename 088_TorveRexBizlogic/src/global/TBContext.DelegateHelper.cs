// Written for TorveRex.Bizlogic (TBContext, continued): the posts the forms hand on
// (081's frmLoginPro posts its no-login QR request through TBContext.DelegateHelper.JsonApiPost).
namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        private Helper.DelegateHelper delegateHelper;

        public Helper.DelegateHelper DelegateHelper
        {
            get { return delegateHelper ?? (delegateHelper = new Helper.DelegateHelper()); }
        }
    }
}
