// Own code written for the build: CommonCore, as 044's DwppViewModel calls it (the grid being edited, the interface
// language, re-reading the shared data after a write). This build has one interface language, so a text is its own
// description, and it keeps no cached copy of the shared data to re-read.
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class CommonCore
    {
        /// <summary>The grid whose cell is being edited.</summary>
        public static C1FlexGrid EditingGrid { get; set; }

        public static void InitializationDatabaseS()
        {
        }

        public static class InitLanguage
        {
            public static string GetLanguageDesc(string text)
            {
                return text;
            }
        }
    }
}
