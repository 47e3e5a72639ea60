/*
 * Builds the measure-item cost analysis section (措施项目费用分析表, comprehensive unit-price method) in
 * `globalCache.chap`. It writes a centred title, a bid-section line and a nine-column header
 * table. It then selects every `Item` with `Sheetid` 9 under the `ItemCategory` named 措施项目工程量.
 * Each item becomes one row of nine attribute values. The table is added to the section
 * afterwards, followed by a page break.
 */
using System.Runtime.CompilerServices;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using GALVEVAN.ZB;
using PdfWriterDialog;
using System.Xml;
using System.Windows.Forms;
namespace GALVEVAN.ZB
{
    public class FBR_New
    {
        /// <summary>
        /// Column widths 1,2,3,3,1,2,2,2,2 sum to 18, so each name or feature column takes 3/18 of
        /// the width. The nine headings are written in column order, and each data row must supply
        /// nine cells in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate m)
        {
            m.SetFont(BaseFont.BOLD, 10f, Font.BOLD);
            float[] t1 = new float[] { 1f, 2f, 3f, 3f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable tbl1 = m.CreatePDFTable(9, t1);
            tbl1.HeaderRows = 1;

            m.AddToCell2("序号");
            m.AddToCell2("序码编码");
            m.AddToCell2("项目名称");
            m.AddToCell2("项目特征");
            m.AddToCell2("计量单位");
            m.AddToCell2("工程量");
            m.AddToCell2("综合单价");
            m.AddToCell2("综合合价");
            m.AddToCell2("备注");

            return tbl1;
        }
        /// <summary>
        /// Writes one row of nine cells in the same order as the headings.
        /// `XmlElement.GetAttribute` returns an empty string for an absent attribute, so missing
        /// values leave blank cells rather than failing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteItemRow(XmlElement e, PDFGenerate m)
        {
            m.SetFont(BaseFont.BOLD, 10f, Font.BOLD);

            m.AddToCell2(e.GetAttribute("xh"));
            m.AddToCell2(e.GetAttribute("ItemCode"));
            m.AddToCell2(e.GetAttribute("ItemName"));
            m.AddToCell2(e.GetAttribute("ItemItemFeature"));
            m.AddToCell2(e.GetAttribute("ItemUnit"));
            m.AddToCell2(e.GetAttribute("ItemQuantities"));
            m.AddToCell2(e.GetAttribute("cost"));
            m.AddToCell2(e.GetAttribute("cost2"));
            m.AddToCell2(e.GetAttribute("ItemRemark"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section sec5 = pdfGenerate.CreateSection("措施项目费用分析表（综合单价法）", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.BOLD, 16f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "措施项目费用分析表（综合单价法）"), sec5);

            pdfGenerate.SetFont(BaseFont.BOLD, 12f, Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("标段：");
            pdfGenerate.SetFont(BaseFont.HELVETICA_BOLD, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +"（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sec5);
            PdfPTable tbl7 = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.BOLD, 9f);

            XmlNodeList nodes2;
            // The leading `//` searches the whole of `doc_temp` at any depth. If nothing matches,
            // the loop does not run and the table holds only its headings.
            nodes2 = globalCache.doc_temp.SelectNodes("//ItemCategory[@CategoryName='措施项目工程量']/Item[@Sheetid='9']");


            for (int i44 = 0; i44 < nodes2.Count; i44++)
            {
                XmlElement elem2 = (XmlElement)nodes2[i44];
                WriteItemRow(elem2, pdfGenerate);
            }
            // The table is attached to the section after all rows are written, and
            // `NewSectionPage` then ends the section's page.
            pdfGenerate.AddInSection(tbl7, sec5);
            pdfGenerate.NewSectionPage(sec5);

        }
    }
}
