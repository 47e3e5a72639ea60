using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    /// <summary>
    /// The two-argument GetDataList QB_Jscwjc calls (DataCommon has only the filtered forms): every record of the kind, unfiltered.
    /// </summary>
    internal static class DataCommonExtensions
    {
        public static List<QingBiaoData> GetDataList(this DataCommon dataCommon, Dwgc gc, EnumDataType dt)
        {
            return dataCommon.GetDataList(gc, dt, null, (List<string>)null);
        }
    }
}
