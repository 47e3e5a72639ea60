// Own code written for the build: the run state of the province's 2020 bid-file writer (CreateTbViewModel20_Hun):
// whether its progress shows, whether a run is to stop, and the values handed between its steps; no part holds it.
using System.Collections.Generic;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ztb
{
    public class ZtbHelperUtility
    {
        public static ZtbHelperUtility Instance { get; } = new ZtbHelperUtility();

        /// <summary>Whether the bid-file run's progress shows.</summary>
        public bool ProgressBarShow { get; set; }
    }

    public class Model20ProviceHelper
    {
        public static Model20ProviceHelper Instance { get; } = new Model20ProviceHelper();

        /// <summary>Set to stop the running bid-file work.</summary>
        public bool Abortworks { get; set; }

        /// <summary>Values handed between the steps of one run (e.g. "Content").</summary>
        public Dictionary<string, object> Params { get; } = new Dictionary<string, object>();
    }
}

namespace Jsxy
{
    public static class HelperUtility
    {
        /// <summary>Brings the chosen workbook into the work folder under its own name, where the bid-file
        /// run reads it (the callers point at that copy); overwrite replaces a copy already there.</summary>
        public static void ReadExcelFirstLine(string file, string workFolder, bool overwrite)
        {
            string target = System.IO.Path.Combine(workFolder, System.IO.Path.GetFileName(file));
            if (overwrite || !System.IO.File.Exists(target))
                System.IO.File.Copy(file, target, true);
        }
    }
}
