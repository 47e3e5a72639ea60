// Written for TorveRex.Bizlogic: the message delegate of MidModule.EventSend.
namespace TorveRex.Bizlogic.Helper
{
    public delegate void MsgDlg(object sender, object msg);
}
