/*
 * Writes a titled PDF section that lists the XML column nodes flagged BZJMLY='1' in a five-column
 * table, one row per node, followed by a total row that sums each node's ZH value. As in the
 * header, cells are written through the PDFGenerate instance rather than the table, so each row
 * must give exactly five cells to keep the columns aligned.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Windows;

namespace PdfReports2
{
    public class SummarySectionWriter2
    {

        /// <summary>
        /// The fifth header cell is left empty; the data rows fill that column with JLDW.
        /// </summary>
        private static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] relativeWidths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, relativeWidths);
            //生成表格,表格列数为5，宽度比例为1:4:2:2:3
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名 称");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("备   注");
            pdfGenerate.AddToCell2("");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate,PdfWriterDialog2.GlobalCache globalCache)
        {

            Section section1 = pdfGenerate.CreateSection("暂列金额", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase p51 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk p52 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\t" + globalCache.strDwgcBH + "\t" );

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p51, p52), section1);

            PdfPTable table1 = CreateTable1(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);

            XmlNodeList xNodel = globalCache.doc_temp.SelectNodes("//项目经理工程量/Sheets/Sheet/Columns/Row/Column[@BZJMLY='1']");
            // Decimal running sum of every ZH value; each row shows its ZH text passed through
            // ConvertJE as given, and only this sum is rounded.
            Decimal dJe=0;
            for (int i = 0; i < xNodel.Count; i++)
            {
                XmlNode xn = xNodel[i];
                XmlElement xe = (XmlElement)xn;
                pdfGenerate.AddToCell2(xe.GetAttribute("XH"));//序号
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("QDMC"), 1, 1);//名称

                // An empty ZH counts as 0; any other non-numeric text makes Convert.ToDecimal
                // throw.
                dJe = dJe + Convert.ToDecimal(xe.GetAttribute("ZH") == "" ? "0" : xe.GetAttribute("ZH"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ZH")), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute("BZ"));      //备注
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("JLDW"), 1, 1);
            }

            // The label spans two columns so that the total lands in the third, amount-aligned
            // cell.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Rounds the sum to two places with midpoints going away from zero, so 12.345 becomes
            // 12.35 rather than 12.34. The two-column label, this cell and the two empty cells
            // that follow make up the five cells of the total row.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dJe, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);

            
        }

    }
}
