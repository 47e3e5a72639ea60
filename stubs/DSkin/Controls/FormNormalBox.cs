// Stand-in for DSkin (not served): DSkinForm's "restore" system button (NormalBox), shown in place of
// MaxBox while the window is maximised. Added for 078's frmAbout.
namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        private readonly Controls.SystemButton normalBox = new Controls.SystemButton();

        public Controls.SystemButton NormalBox { get { return normalBox; } }
    }
}
