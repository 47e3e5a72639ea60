/*
 * Adds the 报价表 section to the chapter held in globalCache. The section has a title, a line naming
 * the unit and project, and a nine-column table with one row per child of Root/XJG in doc_temp,
 * followed by a total row. CreateTableCsxm1 builds the table and its caption row through the
 * shared PDFGenerate. WriteCsxm1 then fills the rows in column order and adds the table to the
 * section before starting a new page.
 */
using Alvorio.ZTB.Core;
using iTextSharp;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class DetailListSection
    {
        #region WriteCsxm1
        /// <summary>
        /// Sets the 9-point font, creates a nine-column table with relative widths
        /// 1:4:4:4:2:2:2:2:2, and adds the nine captions in column order.
        /// </summary>
        static PdfPTable CreateTableCsxm1(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            float[] ColumnsWidths2 = new float[] { 1f, 4f, 4f,4f,2f ,2f,2f,2f,2f};
            PdfPTable tb_Cx = o.CreatePDFTable(9, ColumnsWidths2);
            // HeaderRows = 1 makes the caption row repeat on each page the table runs onto.
            tb_Cx.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("子目序号");
            o.AddToCell2("子目名称");
            o.AddToCell2("工程量清单子目名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("单价");
            o.AddToCell2("金额");
            o.AddToCell2("备注");
            return tb_Cx;
        }


        #region CSXM1
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section_Csxm1 = pdfGenerate.CreateSection("报价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报价表"), section_Csxm1);
            pdfGenerate.SetFont("宋体", 9);

            Phrase pPhrase = pdfGenerate.CreatePhrase("单位名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "+工程编号：" + globalCache.strDwgcBH + "+工程名称");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPhrase, chunk), section_Csxm1);


            PdfPTable backtable = CreateTableCsxm1(pdfGenerate);
            decimal count_total;
            count_total = 0;
            int i = 1;
            XmlNode xmlNode_XJG = globalCache.doc_temp.SelectSingleNode("Root/XJG");
            // Each child is cast to XmlElement, so Root/XJG must exist and hold only element
            // children. Each pass writes exactly nine cells, which is one full row.
            foreach (XmlNode node_Item in xmlNode_XJG.ChildNodes)
            {
                XmlElement item = (XmlElement)node_Item;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2(item.GetAttribute("ZMXH"));
                pdfGenerate.AddToCell2_Left(item.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2_Left(item.GetAttribute("QCMC"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }


            // Together with the four empty cells that follow, this fills the nine columns, so 合计
            // takes up the first five.
            pdfGenerate.AddToCell2("合计：", 1, 5);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");




            pdfGenerate.AddInSection(backtable, section_Csxm1);
            pdfGenerate.NewSectionPage(section_Csxm1);
        #endregion
        }
        #endregion
    }
}
