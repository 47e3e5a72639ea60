// Own code written for the build: the quota lines of a unit project, as 044's machinery-fee statistics
// (JxfTJViewModel) asks for them: the lines of its quota compositions (Data_Zhys.gDicDezc).
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions
    {
        public List<ActionRecord> QueryDetailDeclistByProojid(ZaoJia_Property dwgc)
        {
            if (dwgc == null || dwgc.dwgc_data == null || dwgc.dwgc_data.gZhys == null || dwgc.dwgc_data.gZhys.gDicDezc == null)
                return new List<ActionRecord>();
            return dwgc.dwgc_data.gZhys.gDicDezc.OfType<ActionRecord>().ToList();
        }
    }
}
