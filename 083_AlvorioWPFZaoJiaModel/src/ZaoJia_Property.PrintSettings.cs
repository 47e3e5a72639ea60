// Own code written for the build: the unit project's print settings that the province configuration update
// reads and sets (065 FileConfigUpdate_Hun): the print entries kept per project type, the print switches, the
// template model and the named settings values.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        private Dictionary<int, List<int>> printEntityIds;
        private Dictionary<string, int> tsValues;

        /// <summary>The print entries (report ids) kept for the project type; empty when none are set.</summary>
        public List<int> GetEntityIds(int projectType)
        {
            List<int> ids;
            if (printEntityIds != null && printEntityIds.TryGetValue(projectType, out ids))
                return new List<int>(ids);
            return new List<int>();
        }

        /// <summary>Replaces the print entries kept for the project type; notify tells bound views.</summary>
        public void SetEntityIds(List<int> ids, int projectType, bool notify)
        {
            if (printEntityIds == null)
                printEntityIds = new Dictionary<int, List<int>>();
            printEntityIds[projectType] = new List<int>(ids);
            if (notify)
                OnPropertyChanged("EntityIds");
        }

        /// <summary>Whether the list of cancelled entries is printed.</summary>
        public bool ShowCancelEntryList { get; set; }

        /// <summary>Whether the bill is built with its sub-items.</summary>
        public bool IsEvdebexWithFx { get; set; }

        /// <summary>Whether the money summary is printed.</summary>
        public bool PrintMoneyCollect { get; set; }

        /// <summary>What the bill prints: 1 bill items, 2 quota items, 0 as set.</summary>
        public int PrintQDOrDE { get; set; }

        /// <summary>The template the unit project was made from.</summary>
        public DwgcModelInfo DwgcModel { get; set; }

        /// <summary>Sets a named settings value.</summary>
        public void SetTsByName(string name, int value)
        {
            if (tsValues == null)
                tsValues = new Dictionary<string, int>();
            tsValues[name] = value;
        }
    }

    /// <summary>The template a unit project was made from: its model type.</summary>
    [Serializable]
    public class DwgcModelInfo
    {
        public int ModelType { get; set; }
    }

    /// <summary>Names of unit-project settings values (SetTsByName).</summary>
    public static class Ts_Data
    {
        /// <summary>The measure-item service charge setting (the name is chosen: nothing shows it).</summary>
        public const string TSSET_CSFWM = "TSSET_CSFWM";
    }

    /// <summary>
    /// Print entry (report) ids the configuration update keeps. ER_Qd and ER_De are the bill and quota tables
    /// (16 and 17, as the update sets them); the others are chosen, each distinct from the ids the update
    /// names as numbers.
    /// </summary>
    public static class GclHelper
    {
        public const int Primary_Fx = 1;
        public const int Primary_JJCXZT = 2;
        public const int ER_Qd = 16;
        public const int ER_De = 17;
        public const int ER_Jjcx = 18;
    }

    /// <summary>The view models' shared state: the type of the project being edited (0 or 1).</summary>
    public class VmModel
    {
        private static readonly VmModel instance = new VmModel();

        public static VmModel Instance
        {
            get { return instance; }
        }

        public int ProjectType { get; set; }
    }
}
