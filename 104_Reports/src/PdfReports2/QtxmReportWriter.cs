/*
 * Writes the other-items table as a PDF section: a heading whose number and appendix label depend
 * on Jsfs, the unit-project name line, and a five-column table listing Sheet4 nodes whose XHBCL is
 * 'C'. Each node's DXBH decides whether it is listed and summed, only listed, or skipped. The sum
 * becomes the closing subtotal row.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class QtxmReportWriter
    {
        //暂列金额一览表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable GetQTXM_1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] width = { 1f, 4f, 2f, 2f, 3f };
            // Five columns with relative widths 1:4:2:2:3. HeaderRows = 1 repeats the header on
            // every page the table spans.
            PdfPTable table = pdfGenerate.CreatePDFTable(5, width);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("暂定金额（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            XmlNodeList gczdjenode;
            Section chap2 = null;
            // Jsfs "1" titles the section 五 with 预算附表5, and any other value gives 二 with 清单附表2.
            if (Jsfs == "1")
            {
                chap2 = pdfGenerate.CreateSection("五、其他项目合价表", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（预算附表5）"), chap2);
            }
            else
            {
                chap2 = pdfGenerate.CreateSection("二、其他项目合价表", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（清单附表2）"), chap2);
            }
            pdfGenerate.SetFont("宋体", 9);
            Phrase SOLSATIA = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk dwnameText = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（固废处理）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(SOLSATIA, dwnameText), chap2);

            /****************表格主体*****************/
            PdfPTable table2 = GetQTXM_1(pdfGenerate);

            // Matches Sheet4 nodes at any depth of the document, in document order.
            gczdjenode = globalCache.doc_temp.SelectNodes("//Sheet4[@XHBCL='C']");//不可预见基本预备费
            decimal qg = 0;
            for (int i = 0; i < gczdjenode.Count; i++)
            {
                XmlNode node = gczdjenode[i];
                XmlElement gczdje_qt = (XmlElement)node;
                string bz = gczdje_qt.GetAttribute("DXBH");
                // DXBH 2, ZLJE and GFJZFXQF rows are shown and summed. Any other code except
                // JSDWGLFF is shown but not summed, and JSDWGLFF is skipped. For example, 2 at
                // 100, ZLJE at 30 and XYZ at 50 give three rows and qg = 130.
                if (bz == "2" || bz == "ZLJE" || bz == "GFJZFXQF")
                {
                    // The first cell shows the node's own ExcelTZBH, not a running counter.
                    pdfGenerate.AddToCell2(gczdje_qt.GetAttribute("ExcelTZBH"));
                    pdfGenerate.AddToCell2_Left(gczdje_qt.GetAttribute("ExcelJLXMMC"),1,1);
                    // An empty amount adds 0. Other non-numeric text makes Convert.ToDecimal throw
                    // out of this method.
                    qg = qg + Convert.ToDecimal(gczdje_qt.GetAttribute("ExcelTZDWTZBH") == "" ? "0" : gczdje_qt.GetAttribute("ExcelTZDWTZBH"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gczdje_qt.GetAttribute("ExcelTZDWTZBH")),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(gczdje_qt.GetAttribute("ETC"),1,1);
                }
                else if (bz != "JSDWGLFF")
                {
                    // Same five-cell row as above, but its amount is not added to qg.
                    pdfGenerate.AddToCell2(gczdje_qt.GetAttribute("ExcelTZBH"));
                    pdfGenerate.AddToCell2_Left(gczdje_qt.GetAttribute("ExcelJLXMMC"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gczdje_qt.GetAttribute("ExcelTZDWTZBH")),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(gczdje_qt.GetAttribute("ETC"),1,1);
                }
            }
            // The label spans two columns, the qg total fills the amount column, and two empty
            // cells complete the five columns.
            pdfGenerate.AddToCell2("小计", 1, 2);
            // qg is shown as summed, without rounding.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qg.ToString()),1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table2, chap2);
            pdfGenerate.NewSectionPage(chap2);
        }

    }
}
