/*
 * Builds the project total quotation section (工程项目总报价表) with a seven-column table. Row numbers
 * come from the static counter `xh`, which `WriteGcsb` resets to 1 before walking the unit tree
 * from its root. `LoopUnitNode` visits child units before the node's own `SingleItem` children. It
 * writes a row only for items whose `SingleItemType` is "other" and whose `otherCostType` is
 * "sinSumCost". Because `xh` is static, every call shares one counter.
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
    public class GcsbReportWriter
    {
        /// <summary>
        /// Widths 1,6,2,2,2,2,2 sum to 17, giving the name column 6/17 of the width. The seven
        /// headings fix the cell count that each data row must match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate m)
        {
            m.SetFont(BaseFont.BOLD, 10f, Font.BOLD);
            float[] t1 = new float[] { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tbl1 = m.CreatePDFTable(7, t1);
            tbl1.HeaderRows = 1;

            m.AddToCell2("序号");
            m.AddToCell2("名称");
            m.AddToCell2("投标报价");
            m.AddToCell2("费率(%)");
            m.AddToCell2("金额");
            m.AddToCell2("计价方法");
            m.AddToCell2("备注");

            return tbl1;
        }
        /// <summary>
        /// Holds the next row number across the recursive calls of `LoopUnitNode`.
        /// </summary>
        static int xh = 1;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section sec3 = pdfGenerate.CreateSection("工程项目总报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.BOLD, 16f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程项目总报价表"), sec3);
            pdfGenerate.SetFont(BaseFont.BOLD, 12f, Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("标段：");
            pdfGenerate.SetFont(BaseFont.HELVETICA_BOLD, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC+ "（" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sec3);
            PdfPTable tbl7 = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.BOLD, 10f);
            // Without this reset, numbering would continue from the previous report's final value.
            xh = 1;
            XmlNode node4 = globalCache.ReadNode_Temp("Unit[@UnitParentUID='-1']");

            ArrayList list = new ArrayList();
            if (((XmlElement)node4).GetAttribute("UnitType") == "Unit")
            {
                LoopUnitNode(pdfGenerate,globalCache, list, node4);
            }
            pdfGenerate.AddInSection(tbl7, sec3);
            pdfGenerate.NewSectionPage(sec3);
        }

        /// <summary>
        /// Walks the tree in post-order, so a unit's qualifying items are written after all its
        /// descendants' items. For example, if the root holds item r1 and its child unit A holds
        /// item a1, then a1 is numbered 1 and r1 is numbered 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoopUnitNode(PDFGenerate PDF, GlobalCache Cache, ArrayList aList, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("Unit"))
            {
                LoopUnitNode(PDF, Cache, aList, node2);
            }

            
            foreach (XmlNode node2 in node.SelectNodes("SingleItem"))
            {
                XmlElement elem = (XmlElement)node2;
                // Both conditions must hold. Items of any other type or cost type are skipped and
                // consume no number.
                if (elem.GetAttribute("SingleItemType") == "other" && elem.GetAttribute("otherCostType") == "sinSumCost")
                {
                    // The post-increment writes the current value before advancing it, so the
                    // first row shows 1.
                    PDF.AddToCell2((xh++).ToString());
                    PDF.AddToCell2_Left(elem.GetAttribute("UnitName"), 1, 1);
                    PDF.AddToCell2(elem.GetAttribute("UnitUnit"));
                    // An empty `UnitQuantities` becomes 0, and the value is then rounded to three
                    // decimals; for example, 2.0004 becomes "2".
                    double q = double.Parse(elem.GetAttribute("UnitQuantities") == "" ? "0" : elem.GetAttribute("UnitQuantities"));
                    PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(q, 3).ToString()), 1, 1);
                    PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elem.GetAttribute("cost")), 1, 1);
                    PDF.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elem.GetAttribute("cost2")), 1, 1);
                    PDF.AddToCell2_Left(elem.GetAttribute(""), 1, 1);
                }
            }
        }
    }
}
