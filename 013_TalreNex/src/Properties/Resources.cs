// Resources of TalreNex. The images are not in the repository, so each is a blank
// placeholder of the name the controls use.
using System.Drawing;

namespace TalreNex.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap Downdeep { get { return Blank(); } }
        internal static Bitmap Downshallow { get { return Blank(); } }
        internal static Bitmap TransverseLine { get { return Blank(); } }
        internal static Bitmap TreeErrBtn { get { return Blank(); } }
        internal static Bitmap TreeRightBtn { get { return Blank(); } }
        internal static Bitmap Updeep { get { return Blank(); } }
        internal static Bitmap Upshallow { get { return Blank(); } }
        internal static Bitmap VerticalLine { get { return Blank(); } }
        internal static Bitmap _goto { get { return Blank(); } }
        internal static Bitmap beta { get { return Blank(); } }
        internal static Bitmap btn_delete { get { return Blank(); } }
        internal static Bitmap calendar { get { return Blank(); } }
        internal static Bitmap calendar_Hover { get { return Blank(); } }
        internal static Bitmap chkFlag { get { return Blank(); } }
        internal static Bitmap circle_none { get { return Blank(); } }
        internal static Bitmap circle_normal { get { return Blank(); } }
        internal static Bitmap circle_warning { get { return Blank(); } }
        internal static Bitmap circle_wrong { get { return Blank(); } }
        internal static Bitmap close { get { return Blank(); } }
        internal static Bitmap close_tab { get { return Blank(); } }
        internal static Bitmap comboxB_Down { get { return Blank(); } }
        internal static Bitmap comboxB_Up { get { return Blank(); } }
        internal static Bitmap combox_Down { get { return Blank(); } }
        internal static Bitmap combox_Up { get { return Blank(); } }
        internal static Bitmap dwtype_gys { get { return Blank(); } }
        internal static Bitmap dwtype_jl { get { return Blank(); } }
        internal static Bitmap dwtype_js { get { return Blank(); } }
        internal static Bitmap dwtype_kc { get { return Blank(); } }
        internal static Bitmap dwtype_sg { get { return Blank(); } }
        internal static Bitmap dwtype_sj { get { return Blank(); } }
        internal static Bitmap dwtypebase { get { return Blank(); } }
        internal static Bitmap dwtypebase_hover { get { return Blank(); } }
        internal static Bitmap error { get { return Blank(); } }
        internal static Bitmap extmenu { get { return Blank(); } }
        internal static Bitmap extmenu_hover { get { return Blank(); } }
        internal static Bitmap file_Folder { get { return Blank(); } }
        internal static Bitmap file_bd { get { return Blank(); } }
        internal static Bitmap file_dy { get { return Blank(); } }
        internal static Bitmap file_other { get { return Blank(); } }
        internal static Bitmap file_tb { get { return Blank(); } }
        internal static Bitmap file_txt { get { return Blank(); } }
        internal static Bitmap file_zb { get { return Blank(); } }
        internal static Bitmap float_back { get { return Blank(); } }
        internal static Bitmap float_back_hover { get { return Blank(); } }
        internal static Bitmap floatcontrol_back { get { return Blank(); } }
        internal static Bitmap floatcontrol_back_hover { get { return Blank(); } }
        internal static Bitmap folderbutton { get { return Blank(); } }
        internal static Bitmap folderbutton_hover { get { return Blank(); } }
        internal static Bitmap gou { get { return Blank(); } }
        internal static Bitmap horizontalLine { get { return Blank(); } }
        internal static Bitmap logo_CustomerService { get { return Blank(); } }
        internal static Bitmap logo_check { get { return Blank(); } }
        internal static Bitmap logo_sign { get { return Blank(); } }
        internal static Bitmap magnifier { get { return Blank(); } }
        internal static Bitmap matchFileError { get { return Blank(); } }
        internal static Bitmap matchFileOK { get { return Blank(); } }
        internal static Bitmap matchFileWarn { get { return Blank(); } }
        internal static Bitmap normal { get { return Blank(); } }
        internal static Bitmap picNoNet { get { return Blank(); } }
        internal static Bitmap pic_float { get { return Blank(); } }
        internal static Bitmap pic_rightBottomHover { get { return Blank(); } }
        internal static Bitmap signcheck_correct { get { return Blank(); } }
        internal static Bitmap signcheck_warning { get { return Blank(); } }
        internal static Bitmap signcheck_wrong { get { return Blank(); } }
        internal static Bitmap stateRight { get { return Blank(); } }
        internal static Bitmap stateTime { get { return Blank(); } }
        internal static Bitmap stateWait { get { return Blank(); } }
        internal static Bitmap treeArrowClose { get { return Blank(); } }
        internal static Bitmap treeArrowOpen { get { return Blank(); } }
        internal static Bitmap treeFile { get { return Blank(); } }
        internal static Bitmap treeFile_Hover { get { return Blank(); } }
        internal static Bitmap treeNodeDown { get { return Blank(); } }
        internal static Bitmap treeNodeUp { get { return Blank(); } }
        internal static Bitmap treeSonFile { get { return Blank(); } }
        internal static Bitmap treeSonFile_Hover { get { return Blank(); } }
        internal static Bitmap treeclosebtn { get { return Blank(); } }
        internal static Bitmap treeopenbtn { get { return Blank(); } }
        internal static Bitmap unChkFlag { get { return Blank(); } }
        internal static Bitmap vertialLine_short { get { return Blank(); } }
        internal static Bitmap vertialLine_solid { get { return Blank(); } }
        internal static Bitmap vip { get { return Blank(); } }
    }
}
