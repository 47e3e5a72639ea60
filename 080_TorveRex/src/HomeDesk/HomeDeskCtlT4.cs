// Own code written for the build: the home desk of theme 4, which frmHomePro creates for BasicDB.ThemeType "4"
// (001 refers to it too) but which no part holds. Written from that caller: a desk control
// (DSkinUserControl, filled into mainPanel) with parentForm and tBContext; its page was not shipped.
using DSkin.Controls;
using TorveRex.Bizlogic.@global;

namespace TorveRex.HomeDesk
{
    public class HomeDeskCtlT4 : DSkinUserControl
    {
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }
    }
}
