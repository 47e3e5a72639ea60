/*
 * Builds the 开标一览表 PDF section: a heading, caption lines and a seven-column table filled from the
 * XMZBCD node of the project XML. WriteFbfx writes the header row first, then the recursive helper
 * appends one row per Bag element, and only then is the table placed in the section. The cell
 * calls never receive the table, so they depend on the table and font state held by the shared
 * PDFGenerate object.
 */
using System.Collections;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace App.Reporting
{
    public class FbfxSection
    {
        /// <summary>
        /// The bold font is set before the header cells so the labels render bold, and HeaderRows =
        /// 1 makes iTextSharp repeat that first row on each page the table spans.
        /// </summary>
        private static PdfPTable CreateFBFXTable(PDFGenerate o)
        {
            o.SetFont("SimSun", 9, Font.BOLD);
            float[] widths = new float[] { 2.0f, 3.0f, 4.0f, 5.0f, 3.0f, 2.0f, 4.0f };
            PdfPTable pTable = o.CreatePDFTable(7, widths);
            pTable.HeaderRows = 1;
            o.AddToCell2("合同包号");
            o.AddToCell2("标的号");
            o.AddToCell2("子目编码");
            o.AddToCell2("子目名称");
            o.AddToCell2("计量单位");
            o.AddToCell2("预算数量");
            o.AddToCell2("预算金额");

            return pTable;
        }


        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sectionFBFX = pdfGenerate.CreateSection("开标一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "开标一览表"), sectionFBFX);

            pdfGenerate.SetFont("SimSun", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionFBFX);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "采购人：" + globalCache.strDwgcMC), sectionFBFX);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionFBFX);

            PdfPTable pTable = CreateFBFXTable(pdfGenerate);
            // Regular weight again, so data rows don't inherit the bold header font.
            pdfGenerate.SetFont("SimSun", 9);
            XmlNode _ZBCD = globalCache.ReadNode("/projectinfo/XMZBCD");
            ArrayList tmp = new ArrayList();
            WriteBiaoDan1_Help(pdfGenerate, globalCache, tmp, _ZBCD);
            pdfGenerate.AddInSection(pTable, sectionFBFX);
            pdfGenerate.NewSectionPage(sectionFBFX);
        }

        /// <summary>
        /// Walks the direct Bag children of node. Each NodeType 0 bag gets a label row, then its
        /// own subtree. Each NodeType 1 bag then gets a data row and no recursion. Group rows
        /// therefore come before leaf siblings: for children A (type 1) and B (type 0, holding C of
        /// type 1), rows come out B, C, A.
        /// </summary>
        private static void WriteBiaoDan1_Help(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache globalCache, ArrayList docidList, XmlNode node)
        {
            foreach (XmlNode subNode in node.SelectNodes("Bag[@NodeType='0']"))
            {
                XmlElement subNodeElement = (XmlElement)subNode;
                o.AddToCell2(subNodeElement.GetAttribute("TreeXH"));
                o.AddToCell2(subNodeElement.GetAttribute("BDH"));
                o.AddToCell2_Left(subNodeElement.GetAttribute("ZDMC"), 1, 1);
                // Four blank cells pad the label row to seven, keeping later rows in their
                // columns.
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");

                WriteBiaoDan1_Help(o, globalCache, docidList, subNode);
            }
            foreach (XmlNode subNode in node.SelectNodes("Bag[@NodeType='1']"))
            {
                XmlElement subNodeElement = (XmlElement)subNode;
                o.AddToCell2(subNodeElement.GetAttribute("TreeXH"));
                o.AddToCell2(subNodeElement.GetAttribute("BDH"));
                o.AddToCell2_Left(subNodeElement.GetAttribute("ZDMC"), 1, 1);
                o.AddToCell2_Left(subNodeElement.GetAttribute("ZDDW"), 1, 1);
                o.AddToCell2(subNodeElement.GetAttribute("DW"));
                // Only GCL is formatted with ConvertJE and right-aligned; the other attributes go
                // in as raw text.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(subNodeElement.GetAttribute("GCL")), 1, 1);
                o.AddToCell2_Left(subNodeElement.GetAttribute("YSJE_HSYS"), 1, 1);
            }
        }
    }
}
