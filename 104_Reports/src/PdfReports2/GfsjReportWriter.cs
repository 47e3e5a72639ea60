/*
 * Builds appendix table 14 of a PDF report: a section heading, the unit-project name line, then a
 * five-column table filled by walking a tree of Sheet nodes in the cached XML document. WriteGFSJ
 * creates the section and header, resets the two static fields, and passes the root node and the
 * EXCELSGF element to GetWriteTableTextIssue. That method recurses through the tree, writing one
 * row per qualifying node and adding to the running total. The total becomes the closing subtotal
 * row before the table is placed in the section. Because the counter and the total are static,
 * each walk depends on WriteGFSJ resetting them first.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class GfsjReportWriter
    {
        //固废设备清单表
        private static int i_GFSJbh = 1;
        /// <summary>
        /// Running sum of the amount column. GetWriteTableTextIssue adds to it at every recursion
        /// level, and WriteGFSJ resets it to 0 together with the row counter above it.
        /// </summary>
        private static decimal d_GfsjZj = 0;
        /// <summary>
        /// Creates the five-column table with relative widths 1:5:5:2:2 and writes its header
        /// cells. HeaderRows = 1 makes iTextSharp repeat that first row on every page the table
        /// spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable GetJSTable_14(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] width = { 1f, 5f, 5f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, width);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("设备名称");
            pdfGenerate.AddToCell2("设备规格及型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section chap2 = pdfGenerate.CreateSection("十四、工程施工机械清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            if (Jsfs == "1")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（预算附表14）"), chap2);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（清单附表14）"), chap2);

            pdfGenerate.SetFont("宋体", 9);
            Phrase SOLSATIA = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk dwnameText = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（固废处理）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(SOLSATIA, dwnameText), chap2);

            /****************表格主体*****************/
           
            PdfPTable table14 = GetJSTable_14(pdfGenerate);
           
            // Restarts numbering at 1 and the sum at 0, so a second report run does not continue
            // from the previous one.
            i_GFSJbh = 1;
            d_GfsjZj = 0;   
            // Root of the walk is the SheetName node whose BZ attribute is "4". The walk calls
            // SelectNodes on it, so this node must exist.
            XmlNode ExcelNode4 = globalCache.doc_temp.SelectSingleNode("/Gczbj/DXBWWNode/SheetName[@BZ='" + 4 + "']");
            // This element carries the SBLFGF11 to SBLFGF15 attributes that supply the quantity
            // cell for rows whose SBLBZ is 1 to 5.
            XmlNode tablebody = globalCache.doc_temp.SelectSingleNode("/Gczbj/EXCELSGF");
            XmlElement tabnode = (XmlElement)tablebody;
            GetWriteTableTextIssue(pdfGenerate, globalCache, ExcelNode4, tabnode);
            // The label spans four columns and the total fills the fifth, so the grid closes.
            pdfGenerate.AddToCell2("本表小计", 1, 4);
            // Rounds to two places away from zero: 12.345 becomes 12.35, where banker's rounding
            // would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d_GfsjZj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table14, chap2);
            pdfGenerate.NewSectionPage(chap2);
        }
        /// <summary>
        /// Depth-first walk. For each Sheet child of x it writes a row when SBLBZ is 1 to 6, then
        /// recurses into that child whether or not a row was written. Parents therefore print
        /// before their descendants, and numbering runs across the whole tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetWriteTableTextIssue(PDFGenerate o, GlobalCache s, XmlNode x, XmlElement y)
        {
            // In XPath, != is false when the attribute is absent. Children without SBLFS are
            // skipped along with their subtrees, as are those whose SBLFS is 新增费.
            foreach (XmlNode BCLNode in x.SelectNodes("Sheet[@SBLFS!='新增费']")) //序号、编码(无)、名称、规格、单位、块   （BCLNode：工程量清单项）
            {
                XmlElement BCLNodeXE = (XmlElement)BCLNode;
                if (BCLNodeXE.GetAttribute("SBLBZ") == "1" || BCLNodeXE.GetAttribute("SBLBZ") == "2" || BCLNodeXE.GetAttribute("SBLBZ") == "3" || BCLNodeXE.GetAttribute("SBLBZ") == "4" || BCLNodeXE.GetAttribute("SBLBZ") == "5" || BCLNodeXE.GetAttribute("SBLBZ") == "6")//根据SBLBZ识别
                {
                    o.AddToCell2((i_GFSJbh++).ToString());
                    o.AddToCell2_Left(BCLNodeXE.GetAttribute("ExcelJLXMName"), 1, 1);
                    o.AddToCell2_Left(BCLNodeXE.GetAttribute("ExcelTzsm"), 1, 1);
                    // For the quantity cell, SBLBZ 1 to 5 read SBLFGF11 to SBLFGF15 from the
                    // shared EXCELSGF element, so all rows with the same code show the same value.
                    // Only SBLBZ 6 reaches the else branch and uses the node's own ExcelTZDW.
                    if (BCLNodeXE.GetAttribute("SBLBZ") == "1")
                    {
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(y.GetAttribute("SBLFGF11")), 1, 1);
                    }
                    else if (BCLNodeXE.GetAttribute("SBLBZ") == "2")
                    {
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(y.GetAttribute("SBLFGF12")), 1, 1);
                    }
                    else if (BCLNodeXE.GetAttribute("SBLBZ") == "3")
                    {
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(y.GetAttribute("SBLFGF13")), 1, 1);
                    }
                    else if (BCLNodeXE.GetAttribute("SBLBZ") == "4")
                    {
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(y.GetAttribute("SBLFGF14")), 1, 1);
                    }
                    else if (BCLNodeXE.GetAttribute("SBLBZ") == "5")
                    {
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(y.GetAttribute("SBLFGF15")), 1, 1);
                    }
                    else
                        o.AddToCell2_Right(PDFGenerate.ConvertFl(BCLNodeXE.GetAttribute("ExcelTZDW")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(BCLNodeXE.GetAttribute("ExcelTZDWTZBH")), 1, 1);
                    // An empty amount counts as 0. Any other non-numeric text makes
                    // Convert.ToDecimal throw out of the walk.
                    d_GfsjZj = d_GfsjZj + Convert.ToDecimal(BCLNodeXE.GetAttribute("ExcelTZDWTZBH") == "" ? "0" : BCLNodeXE.GetAttribute("ExcelTZDWTZBH"));
                }
                GetWriteTableTextIssue(o, s, BCLNode, y);
            }
        }
    }
}
