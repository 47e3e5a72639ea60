/*
 * Extends the base import's delayed initialisation for units whose Lb is 3. For each
 * ChengBaoRenCeCl entry of ListQtxmEx, it stores in ClRef the ListRcjhzMx row with the same RcjId.
 */
namespace Alvorio.ImportMem
{
    using DataBaseInterFace.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class Import_henanYDJC : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            this.SetJLReference(gc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetJLReference(Dwgc dwgc)
        {
            if (dwgc.Lb == 3)
            {
                // Rows are indexed by RcjId. When several rows share an id, the first one met is
                // kept and later duplicates are ignored.
                Dictionary<string, QingBiaoData> dictionary = new Dictionary<string, QingBiaoData>();
                foreach (QingBiaoData data in dwgc.ListRcjhzMx)
                {
                    if (!dictionary.ContainsKey(data.RcjId))
                    {
                        dictionary.Add(data.RcjId, data);
                    }
                }
                foreach (QingBiaoData data2 in from p in dwgc.ListQtxmEx
                    where p.DataType == EnumDataType.ChengBaoRenCeCl
                    select p)
                {
                    // Entries whose RcjId has no matching row leave ClRef as it was.
                    if (dictionary.ContainsKey(data2.RcjId))
                    {
                        data2.ClRef = dictionary[data2.RcjId];
                    }
                }
            }
        }
    }
}
