// Own code written for the build: TorveRex.Properties.Resources (the exe's resources; no .resx was shipped).
// Written from the callers: the home desks and main windows take images (blank placeholders);
// Program.ReplaseDriverSS reads OCXInfo as XML (OCXInfo/ClassID with
// attributes Value and OCX); frmScreen's designer sets its Icon from App.
using System.Drawing;

namespace TorveRex.Properties
{
    internal static class Resources
    {
        /// <summary>Class ids of the ActiveX controls the program uses, with the .ocx to register. The list was not shipped: empty.</summary>
        internal static string OCXInfo
        {
            get { return "<OCXInfo></OCXInfo>"; }
        }

        // The images were not shipped: each is a blank placeholder.
        internal static Bitmap AlvorioHomeIcon
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap AlvorioLogo
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap HomeBackground
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap NoContent
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap PnlShadowt1
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap bqbkBg
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap btnAddPrj
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap btnNext
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap btnOpenPrj
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap btnPre
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap deskDefalut
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap deskLogo
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap info
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap ModuleIcon
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Bitmap saveSuccess
        {
            get { return new Bitmap(1, 1); }
        }

        /// <summary>The program icon (image not shipped: the system's application icon).</summary>
        internal static Icon App
        {
            get { return SystemIcons.Application; }
        }
    }
}
