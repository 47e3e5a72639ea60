/*
 * A DirectUI control whose constructor only builds its designer-made label.
 */
namespace TorveRex.Pro.ProForm.Login
{
    public partial class AreaVipTemplate : DSkin.DirectUI.DuiBaseControl
    {
        public AreaVipTemplate()
        {
            InitializeComponent();
        }
    }
}
