// Written for TorveRex.Bizlogic: base of the REST services Service_Login, Service_LoginPro,
// Service_GetCurrentTimeStamp (and 061's ServiceFunction). It has the shape of Service_BaseNew
// (arguments, WebClient, rest address, Do run as a task, GetUserArea/DoHttpPost), so it is that
// class under its older name: joined by derivation.
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Service
{
    public class Service_Base : Service_BaseNew
    {
        public Service_Base(Dictionary<string, object> arguments) : base(arguments)
        {
        }
    }
}
