// The tool-tip component SmartSignCompleteLoading's designer uses (its declaration and
// creation are absent from the Designer file), and the progress thread the lorvenia subclass (061) starts.
namespace TorveRex.UI.SmartSign
{
    public partial class SmartSignCompleteLoading
    {
        private DSkin.Controls.DSkinToolTip dSkinToolTip = new DSkin.Controls.DSkinToolTip();
        protected System.Threading.Thread cacheThread;
    }
}
