// Own code written for the build: no part holds StartUpFunctions. Written from its only callers, the programs'
// start-up (085 GalnoRia.App.Main/BimOpen; 070 is the older copy), which take it from the compose factory
// (EnumApplication.StartUp) and call InitialTheme() and LoadRegister(null) before the main window is made.
namespace Alvorio.WPF.ZaoJia.Core
{
    public class StartUpFunctions
    {
        /// <summary>
        /// Sets up the window theme. The callers name no theme and register the theme catalogs themselves
        /// afterwards, so nothing more is done here.
        /// </summary>
        public void InitialTheme()
        {
        }

        /// <summary>
        /// Loads the registration (licence) of this copy. It is held by the dongle, which no driver here
        /// reports, so the copy stays unregistered: false.
        /// </summary>
        public bool LoadRegister(object owner)
        {
            return false;
        }
    }
}
