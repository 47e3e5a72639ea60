// Own code written for the build: the running program as 046's TreeGridEditorWindow reaches it (App.GetApp): the views
// of the program's parts come from the compose factory (GlobalCommon.gComposeFactory, 069), as the main window's do;
// a window view it hands out is not kept here, so removing one leaves nothing to drop.
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class App
    {
        private static readonly App current = new App();

        public static App GetApp()
        {
            return current;
        }

        public object GetUserControlView(EnumApplication part)
        {
            return GlobalCommon.gComposeFactory == null ? null : GlobalCommon.gComposeFactory.GetApplicationData(part);
        }

        public void RemoveWindowView(EnumApplication part, Window view)
        {
        }
    }
}
