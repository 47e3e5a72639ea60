/*
 * After the base initialization, gives each Clzg item of every unit project a QbKey.sczb entry
 * equal to its Dj as text, unless that key is already present.
 */
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 上海水利_2016_1220
    /// </summary>
    public class Import_shanghai1220 : Import
    {
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            this.InitSczb(xm);
        }

        #region
       
        private void InitSczb(XmData xm)
        {
            foreach (var dwgc in xm.gGcList)
            {
                foreach (var qtxm in dwgc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
                {
                    // An existing value is kept, so only items that lack the key are filled.
                    if (!qtxm.DicData.ContainsKey(QbKey.sczb))
                    {
                        qtxm.DicData.Add(QbKey.sczb,qtxm.Dj.ToString());
                    }
                }
            }
        }
        #endregion
    }
}
