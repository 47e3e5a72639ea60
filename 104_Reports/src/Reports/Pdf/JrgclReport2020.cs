/*
 * Writes the 计日工材料 section of a PDF report. It adds a titled chapter section with the project
 * name, then a six-column table of material rows taken from the PriceType.JRGCL node of
 * globalCache.doc_temp, closed by a total row. WriteJrgcl accumulates the total while it writes
 * each row, so the closing row needs no second pass over the XML.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using GALVEVAN.Common;
using Reports.Pdf;
using PdfWriterDialog2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Framework;
using System.Management;

namespace Reports.Pdf
{
    /// <summary>
    /// 计日工材料
    /// </summary>
    public class JrgclReport2020
    {
        private static PdfPTable initTableHeader(PDFGenerate o)
        {
            o.SetFont("Microsoft YaHei UI", 9f, 1);
            float[] x = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable y = o.CreatePDFTable(6, x);
            y.HeaderRows = 1;
            o.AddToCell2("编号");
            o.AddToCell2("材料名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("预算单价(元)");
            o.AddToCell2("预算金额(元)");
            return y;
        }

        /// <summary>
        /// 计日工材料导出
        /// </summary>
        public static void WriteJrgcl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section o = pdfGenerate.CreateSection("三、计日工材料", 1, globalCache.chap);
            pdfGenerate.SetFont("Microsoft YaHei UI", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "三、计日工材料"), o);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            Phrase s = pdfGenerate.CreatePhrase("建设项目名称： ");
            Chunk x = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(s, x), o);
            PdfPTable y = initTableHeader(pdfGenerate);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            // The node must exist, because reading ChildNodes from null throws. Every child must
            // also be an element, because the casts below expect XmlElement.
            XmlNode item = globalCache.doc_temp.SelectSingleNode(PriceType.JRGCL);
            decimal num = 0m;
            foreach (XmlNode childNode in item.ChildNodes)
            {
                XmlElement node = (XmlElement)childNode;
                // Only groups whose key3 is "计日工材料" contribute, and every child element of such a
                // group becomes one row.
                if (node.GetAttribute("key3") == "计日工材料")
                {
                    foreach (XmlElement childNode2 in childNode.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(childNode2.GetAttribute("BianHao"));
                        pdfGenerate.AddToCell2_Left(childNode2.GetAttribute("name"), 1, 1);
                        pdfGenerate.AddToCell2(childNode2.GetAttribute("UnitName"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute("count")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute("price")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute("TotalSum")));
                        // The raw TotalSum text is summed, with an empty value treated as 0. Any
                        // other non-numeric value makes decimal.Parse throw.
                        num += decimal.Parse((childNode2.GetAttribute("TotalSum") != "") ? childNode2.GetAttribute("TotalSum") : "0");
                    }
                }
            }
            // With arguments 1 and 5, the label spans five of the six columns, leaving the last
            // for the total. Rounding away from zero to two places turns 12.345 into 12.35, where
            // the default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2("合价", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddInSection(y, o);
            pdfGenerate.NewSectionPage(o);
        }
    }
}
