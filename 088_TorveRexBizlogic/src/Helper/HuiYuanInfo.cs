// Written for TorveRex.Bizlogic: the member service's JSON answer about the user's unit kinds
// (ZiLiaoHelper and 052's material selector read it): msg, when not empty, is the refusal to show;
// danweitype the unit-type codes separated by ';'.
namespace TorveRex.Bizlogic.Helper
{
    public class HuiYuanInfo
    {
        public string msg { get; set; }
        public string danweitype { get; set; }
    }
}
