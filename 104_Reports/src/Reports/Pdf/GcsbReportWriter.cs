/*
 * Builds the PDF section for the quantity calculation explanation sheet. It writes a title and the
 * unit project line, then builds a seven-column table with a header row. It then walks the
 * "GcsbList" XML tree recursively to add one numbered row per detail item, before placing the
 * table in the section and starting a new page.
 */
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    /// <summary>
    /// 工程测算说明表
    /// </summary>
    public class GcsbReportWriter
    {
        /// <summary>
        /// Running value for the 序号 column. WriteGcsb resets it to 1, and it keeps counting across
        /// the whole recursive walk rather than restarting per node.
        /// </summary>
        private static int rowIndex = 1;

        private static PdfPTable CreateTableHeader(PDFGenerate oPDFGenerate, GlobalCache gCache)
        {
            oPDFGenerate.SetFont(PDFFontInfo.DEFAULT, 9.0F, Font.BOLD);

            float[] widths;
            PdfPTable tableHeader;
            
            // The relative widths make 项目编码 six units wide, and every other column takes one or
            // two units.
            widths = new float[] { 1,6,2, 2, 2, 2, 2 };           
            tableHeader = oPDFGenerate.CreatePDFTable(7, widths);
            
            // Marks the first row as a header row so the captions repeat when the table breaks
            // across pages.
            tableHeader.HeaderRows = 1; 

            oPDFGenerate.AddToCell2("序号");
            oPDFGenerate.AddToCell2("项目编码");
            oPDFGenerate.AddToCell2("工作内容");
            oPDFGenerate.AddToCell2("计量单位");
            oPDFGenerate.AddToCell2("说明和计算式");
            oPDFGenerate.AddToCell2("工程量");
            oPDFGenerate.AddToCell2("备注");

            return tableHeader;
        }

        /// <summary>
        /// 工程测算表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section;

            section = pdfGenerate.CreateSection("工程量测算说明表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFFontInfo.DEFAULT, 18.0F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量测算说明表"), section);
            pdfGenerate.SetFont(PDFFontInfo.DEFAULT, 9.0F);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称:");

            // The page numbers inside the brackets are left blank in this text.
            Chunk chunkDwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " " + globalCache.strDwgcBH + "          [第    页    / 共    页]");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunkDwgc), section);

            //表头
            PdfPTable tableGcclbhb = CreateTableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont(PDFFontInfo.DEFAULT, 9.0F);
            //序号
            rowIndex = 1;
            //明细
            XmlNode n = globalCache.ReadNode_Temp("GcsbList");
            // Returning here skips adding the table and calling NewSectionPage, so the section
            // ends after the unit project line.
            if (n == null)
                return;
            
            ArrayList objDwgc = new ArrayList();
            //单位工程
            XmlElement elDwgc = (XmlElement)n;
            // Rows are written only when the root carries iIDLevel "3". For any other level the
            // table holds just its header.
            if (elDwgc.GetAttribute("iIDLevel") == "3")
            {
                WriteDetailRows(pdfGenerate, globalCache, objDwgc, n);
            }
            pdfGenerate.AddInSection(tableGcclbhb, section);

            pdfGenerate.NewSectionPage(section);
        }

        private static void WriteDetailRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList arrList, XmlNode node)
        {
            XmlElement el;
            // Child "Node" elements are recursed into first. This means nested items are numbered
            // before the current node's own Jgdw entries.
            foreach (XmlNode nd in node.SelectNodes("Node"))
            {
                WriteDetailRows(pdfGenerate, globalCache, arrList, nd);
            }
            foreach (XmlNode nd in node.SelectNodes("Jgdw"))
            {
                el = (XmlElement)nd;
                // Only Detail rows are printed, each as seven cells forming one table row.
                if (el.GetAttribute("strType") == "Detail")
                {
                    pdfGenerate.AddToCell2((rowIndex++).ToString());
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("strUnitCode"), 1, 1);
                    pdfGenerate.AddToCell2(el.GetAttribute("strItemName"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("UnitQuantity")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("UnitQuality")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("JgMaterial")), 1, 1);
                    // The empty cell fills the 备注 column, which completes the seven cells for the
                    // row.
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
            }
        }
    }
}
