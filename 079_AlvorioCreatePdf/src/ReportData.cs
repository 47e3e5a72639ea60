/*
 * Holds report values in four shapes: one map, a list of maps, a string list and a string-to-int
 * map.
 */
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    class ReportData
    {
        public Dictionary<string, string> DicData { get; set; }
        public List<Dictionary<string, string>> ListDicData { get; set; }
        public List<string> ListData { get; set; }
        public Dictionary<string, int> ListData_Dic { get; set; }
    }

}
