/*
 * Initialises each unit project before PDF export and gathers all their ListFbfx entries into the
 * project-level xmdw list.
 */
using DataBaseInterFace.Model;
using PdfExport;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 山东2.0HDG 其他专业单位工程的往来明细表
    /// </summary>
    public class Pdf_shandongsjk20 : IPdfDataPreparer
    {
        /// <summary>
        /// 山东2.0甲方在工程量清单报告里面显示其他专业调整报告往来明细表
        /// </summary>
        /// <param name="xm"></param>
        public void InitDataBeforePdf(XmData xm)
        {
            foreach (Dwgc gc in xm.gGcList)
            {
                DataOperate.InitialDwgc(gc);
                // Appends without clearing, so existing xmdw entries stay first, followed by each
                // unit's entries in gGcList order.
                xm.xmdw.ListFbfx.AddRange(gc.ListFbfx);
            }
        }
    }
}
