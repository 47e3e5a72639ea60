/*
 * Writes the same technical-measures unit-price sheet as tJRGCL_buban, with the same title and
 * columns, but takes its rows from the building-works specialty. The walk goes from
 * qdbProject/qd_cbsj into top-level units named for the technical-measures fee, then their
 * sub-units with the matching specialty name, then every unit under those. Each of those units
 * becomes one row, and its qd_price is shown and added to a running total. The total is written,
 * rounded, in a closing row after the last entry.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Runtime.CompilerServices;
using System.Xml;
using System;
using iTextSharp.text;
namespace GALVEVAN.TB
{
    public class tJRGJX_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetSheetPDFTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(GlobalCache.yht, 10f, 1);
            float[] relativeWidths = new float[]
            {
                2f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, relativeWidths);
            // Marking one header row makes the column titles reprint on every page the table
            // crosses.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("措施类别");
            pdfGenerate.AddToCell2("措施项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrgjx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("技术措施项目综合单价计算表", 1, globalCache.chap);
            pdfGenerate.SetFont(GlobalCache.yht, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术措施项目综合单价计算表"), section);
            pdfGenerate.SetFont(GlobalCache.yht, 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(GlobalCache.yht, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable sheetPDFTable = GetSheetPDFTable(pdfGenerate);
            pdfGenerate.SetFont(GlobalCache.yht, 10f);
            // Without this node xmlNode is null, and the loop below throws NullReferenceException.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("qdbProject/qd_cbsj");
            decimal d = 0m;
            foreach (XmlNode xmlNode2 in xmlNode.SelectNodes("qd_unit"))
            {
                XmlElement xmlElement = (XmlElement)xmlNode2;
                if (xmlElement.GetAttribute("unit_name") == "单位工程：技术措施项目费")
                {
                    foreach (XmlElement xmlElement2 in xmlNode2.SelectNodes("qd_unit"))
                    {
                        // This specialty name is the only filter that differs from WriteJrgcl. The
                        // comparison is exact and ordinal, including the full-width colon, so any
                        // spelling variant gives an empty table and a total of 0.
                        if (xmlElement2.GetAttribute("unit_name") == "专业工程：建筑工程")
                        {
                            foreach (XmlElement xmlElement3 in xmlElement2.SelectNodes("qd_unit"))
                            {
                                // Adding to d first means a non-numeric qd_price throws
                                // FormatException before this row's cells exist. A missing or
                                // empty attribute counts as 0.
                                d += Convert.ToDecimal((xmlElement3.GetAttribute("qd_price") == "") ? "0" : xmlElement3.GetAttribute("qd_price"));
                                // The category column shows qd_name and the item-name column shows
                                // the qd_unit attribute. The last cell shows the stored qd_price
                                // as it is, without recomputing it from quantity and price.
                                pdfGenerate.AddToCell2(xmlElement3.GetAttribute("qd_name"));
                                pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("qd_unit"), 1, 1);
                                pdfGenerate.AddToCell2(xmlElement3.GetAttribute("gcsb_unit"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("gcsb_quarity")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("gcsb_price")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("qd_price")), 1, 1);
                            }
                        }
                    }
                }
            }
            // Rounding happens only on the final sum, to 2 places away from zero. For example,
            // 3.333 + 3.333 + 3.339 = 10.005 becomes 10.01, whereas rounding each row first would
            // give 10.01 from 3.33 + 3.33 + 3.34 only by chance.
            pdfGenerate.AddToCell2("合计", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(sheetPDFTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
