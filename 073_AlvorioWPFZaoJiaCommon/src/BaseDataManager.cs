// Own code written for the build: the holder of the application's main data object, from which the sheet view
// models (044 CostSheetViewModel) read the current unit project (its CurrentGc property); no part holds it.
namespace Alvorio.WPF.ZaoJia.Common
{
    public class BaseDataManager
    {
        private static readonly BaseDataManager _instance = new BaseDataManager();

        public static BaseDataManager Instance { get { return _instance; } }

        /// <summary>The main window's view model; set by the program when it starts.</summary>
        public object BaseObject { get; set; }
    }
}
