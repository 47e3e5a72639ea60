// Written for TorveRex.Bizlogic: the BasicDB settings the H5 signing windows read (InitFromDB
// fills them from the DQBasicInfo column of the same name): T_SHOW_Devtools "1" lets F12/F5 open the
// embedded browser's tools (PreSmartSignShowCtl), T_H5_SignTip the signer's name the H5 viewer shows
// (SZYQFileShowCtl's GetInitCmd).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        public string T_SHOW_Devtools { get; set; }
        public string T_H5_SignTip { get; set; }
    }
}
