// Own code written for the build: the record filter 065's SetRates hands to Dwgc_Operator.GetList: the records
// stored under the keys (SGSID, PROJCODE) of the given schema.
using System;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Common
{
    public class SearchToken
    {
        public static SearchToken Instance { get; } = new SearchToken();

        public Func<ZaoJia_Property, bool> Filter(ZaoJia_Property scheMa)
        {
            return o => o.SGSID == scheMa.SGSID && o.PROJCODE == scheMa.PROJCODE;
        }
    }
}
