/*
 * Renders a PDF section with a large title, a line holding strDwgcMC and strDwgcBH from
 * GlobalCache, and a five-column table filled from the children of /tzbf_zcbfwf in doc_temp.
 * CreateTable writes the header row, and WriteSection adds the body rows and a summed total row
 * before placing the table in the section and starting a new page. Cells go through the shared
 * PDFGenerate instance, not the table object, and the font last set on it applies to what follows,
 * so the order of calls matters.
 */
using System.Xml;
using TB;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using PdfWriterDialog;
using System;

namespace TB
{
    public class NestedItemSectionWriter
    {
        /// <summary>
        /// The column widths are relative (1:4:2:2:2), and HeaderRows = 1 makes iTextSharp repeat
        /// the first row on each page the table spans.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, 1);
            float[] x = new float[] { 1f, 4f, 2f, 2f, 2f };
            PdfPTable pTable = o.CreatePDFTable(5, x);

            pTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("费用名称");
            o.AddToCell2("计算方式");
            o.AddToCell2("费率(%)");
            o.AddToCell2("金额(元)");
            return pTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section psection = pdfGenerate.CreateSection("暂存报费外费", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂存报费外费"), psection);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("  ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\n" + "    " + "(" + globalCache.strDwgcBH + ")");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), psection);
            var table = CreateTable(pdfGenerate);
            // Switches back from the header font that CreateTable left on pdfGenerate, so body
            // rows are not drawn in it.
            pdfGenerate.SetFont("宋体", 9);

            // Each child of this node is cast to XmlElement, so the node must exist and hold only
            // element children. Every row below adds exactly five cells, which keeps the grid
            // aligned.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("/tzbf_zcbfwf");

            decimal dValue = 0;
            foreach (XmlNode item in xmlNode.ChildNodes)/*费见_汇总*/
            {
                var xmlElement = (XmlElement)item;
                if (item.LocalName == "费见_汇总")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合计")), 1, 1);
                    // A group's own 合计 counts toward the total only when the group has no
                    // children. Otherwise its children's amounts are summed instead, so the group
                    // is not counted twice.
                    if (item.ChildNodes.Count == 0)
                    {
                        // An empty 合计 counts as 0, and any other text that is not a number makes
                        // Convert.ToDecimal throw.
                        dValue += System.Convert.ToDecimal(xmlElement.GetAttribute("合计") == "" ? "0" : xmlElement.GetAttribute("合计"));
                    }

                    int iCnt = 1;
                    foreach (XmlElement xmlElement2 in item.ChildNodes)
                    {
                        // Children are numbered under their parent: a parent with 序号 3 gives 3.1,
                        // 3.2 and so on.
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号") + "." + iCnt.ToString());
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("名称"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("费率")), 1, 1);
                        dValue += System.Convert.ToDecimal(xmlElement2.GetAttribute("合计") == "" ? "0" : xmlElement2.GetAttribute("合计"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("合计")), 1, 1);
                        iCnt++;
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("费率")), 1, 1);
                    dValue += System.Convert.ToDecimal(xmlElement.GetAttribute("合计") == "" ? "0" : xmlElement.GetAttribute("合计"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合计")), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Only the grand total is rounded, to two places away from zero. For example, rows of
            // 1.005 and 2 sum to 3.005, which is shown as 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, psection);
            pdfGenerate.NewSectionPage(psection);
        }
    }
}
