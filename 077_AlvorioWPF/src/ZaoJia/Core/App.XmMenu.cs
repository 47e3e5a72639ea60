// Own code written for the build: the project outline the program holds (App.XmMenuOut), which 046's XmSetZszbView
// shows; no part holds it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class App
    {
        /// <summary>The outline of the open project.</summary>
        public static ZaoJia_XmOutLineG XmMenuOut { get; set; }

        /// <summary>The selected node of the outline; null until the outline is built.</summary>
        public static ZaoJia_XmOutLineG SelectedXmOut { get; set; }

        /// <summary>Builds the outline (a construction-project root when none is held) and selects its root.</summary>
        public static void XmMenuInit()
        {
            if (XmMenuOut == null)
                XmMenuOut = new ZaoJia_XmOutLineG { Xmlx = EnumXmlx.建设项目, XmMenuOut = new ZaoJia_XmMenuOut { Xmlx = EnumXmlx.建设项目 } };
            SelectedXmOut = XmMenuOut;
        }
    }
}
