// Written for TorveRex.Bizlogic: the key's PIN check that PopplerPDFSignHelper.CheckUserPin asks
// of the CA context, through the native AlvoRioCA.Dll (1 correct, 0 wrong, 2 locked).
namespace TorveRex.Bizlogic.@global
{
    public partial class TBCABase
    {
        public virtual int CheckUserPin(string pwd)
        {
            return AlvoRioCA.Ep_CheckUserPin(pwd);
        }
    }
}
