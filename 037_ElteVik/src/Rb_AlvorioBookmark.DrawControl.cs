// Rb_AlvorioBookmark.DrawControl, called by ThisAddIn on DocumentOpen but missing
// from the first commit. Written from its callers: true for a form opened from the server, false for any
// other document, so the add-in's ribbon group shows only with a server form.
namespace ElteVik
{
    public partial class Rb_AlvorioBookmark
    {
        internal void DrawControl(bool show)
        {
            this.TabOrder.Visible = show;
        }
    }
}
