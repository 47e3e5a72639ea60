// Written for TorveRex.Bizlogic: JsonMsg, the reply of the user-centre sign-in calls
// (081 frmLoginPro, AdvanceTBHelper): "msg" (status, subject) and "common" (the user: loginid,
// userguid, username…), each itself JSON text. Written from those callers.
namespace TorveRex.Bizlogic.EntityPro
{
    public class JsonMsg
    {
        public object msg { get; set; }
        public object common { get; set; }
    }
}
