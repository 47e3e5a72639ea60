/*
 * Builds the risk-range (风险范围) section of the report, which is added to `globalCache.chap`. It
 * writes a centred title and a bid-section line made from `strDwgcMC` and `strDwgcBH`. It then
 * reads the root `Unit` node, whose `UnitParentUID` is -1. When that root's `UnitType` is "Unit",
 * each direct child unit gets its own table, titled with the child's `UnitName`. The child's
 * nested units are then walked recursively by `LoopUnitNode`, which writes six cells per unit. The
 * section closes with `NewSectionPage`.
 */
using System;
using System.Collections;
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
    public class FBFX_New
    {
        /// <summary>
        /// Sets up a six-column table with relative widths 2:5:2:2:2:2, so the feature column takes
        /// 5/15 of the width. A second table receives a title row holding `p` across all six
        /// columns, followed by six column headings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateUnitTable(PDFGenerate m, string p)
        {
            m.SetFont(BaseFont.BOLD, 10f, Font.BOLD);
            float[] t1 = new float[] {2f,5f,2f,2f,2f,2f };
            PdfPTable tbl1 = m.CreatePDFTable(6, t1);
            // In iTextSharp, `HeaderRows = 1` repeats the first row at the top of every page the
            // table spans.
            tbl1.HeaderRows = 1;

            t1 = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable tbl = m.CreatePDFTable(t1);
            // The colspan of 6 makes the unit name span the full table width as a caption row.
            tbl.AddCell(m.CreateCell2(p, Element.ALIGN_CENTER, 6));
            tbl.AddCell(m.CreateCell2("清单名称"));
            tbl.AddCell(m.CreateCell2("项目特征"));
            tbl.AddCell(m.CreateCell2("计量单位"));
            tbl.AddCell(m.CreateCell2("工程量"));
            tbl.AddCell(m.CreateCell2("风险系数(%)"));
            tbl.AddCell(m.CreateCell2("风险范围"));
            m.AddToCell2(tbl, Element.ALIGN_CENTER, 6);

            return tbl1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section sec2 = pdfGenerate.CreateSection("风险范围", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.BOLD, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "风险范围"), sec2);

            pdfGenerate.SetFont(BaseFont.BOLD, 12f, Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("标段：");
            pdfGenerate.SetFont(BaseFont.HELVETICA_BOLD, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC+ "（" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sec2);

            // Only a root whose `UnitType` is exactly "Unit" produces tables; for any other type
            // the section holds just the title and the bid-section line.
            XmlNode node4 = globalCache.ReadNode_Temp("Unit[@UnitParentUID='-1']");
            ArrayList list = new ArrayList();

            if (((XmlElement)node4).GetAttribute("UnitType") == "Unit")
            {
                foreach (XmlNode n1 in node4.SelectNodes("Unit"))
                {
                    XmlElement x1 = (XmlElement)n1;
                    PdfPTable tbl1 = CreateUnitTable(pdfGenerate,x1.GetAttribute("UnitName"));

                    pdfGenerate.SetFont(BaseFont.BOLD, 10f);
                    // The walk starts from the children of `n1`, so `n1` itself appears only as
                    // the table's title row and never as a data row.
                    LoopUnitNode(pdfGenerate, globalCache, list, n1);
                    // The table is added to the section only after `LoopUnitNode` returns, so it
                    // is placed after all of its nested units have been written.
                    pdfGenerate.AddInSection(tbl1, sec2);
                }
            }
            pdfGenerate.NewSectionPage(sec2);

        }

        /// <summary>
        /// Walks the unit tree depth-first in pre-order: each child unit writes its row before its
        /// own children are visited. As a result, a unit's row always precedes the rows of its
        /// descendants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoopUnitNode(PDFGenerate PDF, GlobalCache Cache, ArrayList aList, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("Unit"))
            {

                PDF.SetFont(BaseFont.BOLD, 10f);

                XmlElement elem = (XmlElement)node2;
                PDF.AddToCell2(elem.GetAttribute("UnitCode"));
                PDF.AddToCell2_Left(elem.GetAttribute("UnitName"), 1,1);
                PDF.AddToCell2(elem.GetAttribute("UnitUnit"));
                // An empty or missing `UnitQuantities` becomes 0. A non-numeric value makes
                // `double.Parse` throw a `FormatException`, and parsing follows the current
                // culture.
                double q = double.Parse(elem.GetAttribute("UnitQuantities") == "" ? "0" : elem.GetAttribute("UnitQuantities"));
                // Rounds the quantity to three decimals before formatting; for example, 12.34567
                // becomes "12.346".
                PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(q, 3).ToString()),1,1);
                PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elem.GetAttribute("")), 1, 1);
                PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elem.GetAttribute("")), 1, 1);

                LoopUnitNode(PDF, Cache, aList, node2);
            }
        }
    }
}
