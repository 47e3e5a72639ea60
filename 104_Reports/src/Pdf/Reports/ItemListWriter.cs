/*
 * Builds a price-table section for a PDF report from XML items held in the global cache.
 * WriteCbrgysb creates the section and its title lines, then gets an eight-column header from
 * CreateHeaderTable. It fills the body rows through the shared PDFGenerate instance, which holds
 * the current font and receives every cell. Matching itemb elements are split by their isXyhd
 * value into two separately numbered groups, each under a fixed caption row. Every listed row adds
 * its rounded d73 × d74 product to one running total, which ends the table.
 */
using System;
using System.Xml;


using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace Pdf.Reports
{
    public class ItemListWriter
    {
        /// <summary>
        /// The third of the eight relative widths is 4 of 19 parts, twice most others. Body cells
        /// added later must keep this eight-per-row order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("SimSun", 9, 1);
            float[] widths = new float[] { 2f, 2f, 4f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(8, widths);
            o.AddToCell2("序号");
            o.AddToCell2("竞争对手");
            o.AddToCell2("报价表");
            o.AddToCell2("总价下浮率");
            o.AddToCell2("报价总价");
            o.AddToCell2("最高限价");
            o.AddToCell2("偏离情况");
            o.AddToCell2("总计");

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCbrgysb(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section catPart = pdfGenerate.CreateSection("餐饮废弃油脂及非废弃野生动物利用企业投标报价表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "餐饮废弃油脂及非废弃野生动物利用企业投标报价表"), catPart);
            pdfGenerate.SetFont("SimSun", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（包）："), catPart);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "供应区域：" + globalCache.strDwgcMC), catPart);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（包）："), catPart);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // The header helper sets its own font, so the body font is set again after it.
            pdfGenerate.SetFont("SimSun", 9);

            // index and index1 number the two groups separately, each from 1. total spans both
            // groups.
            Decimal total = 0;
            int index = 1;
            int index1 = 1;
            XmlNodeList nodeList = globalCache.ReadNodes("//itembs/itemb[@strnum='30001']");

            // The caption row has exactly eight cells, so it fills one table row and later cells
            // stay aligned.
            pdfGenerate.AddToCell2("废弃油脂统一收运资格投标价（提供复印件）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("无");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement element = (XmlElement)node;
                // This loop takes qualifying elements whose isXyhd is anything but 审查不通过. The
                // second loop takes those equal to it, so each qualifying element is listed once.
                if (element.GetAttribute("iVerID") == "1" && element.GetAttribute("in014") == "0" && element.GetAttribute("strParentNum") == "30011" && element.GetAttribute("isXyhd") != "审查不通过")
                {
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute("dwmc"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strmc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strxh"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strdw"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("d73")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("d74")), 1, 1);

                    // An empty attribute reads as 0 so Convert.ToDecimal does not throw. Other
                    // non-numeric text still raises a FormatException.
                    Decimal d73 = Convert.ToDecimal(element.GetAttribute("d73") == "" ? "0" : element.GetAttribute("d73"));
                    Decimal d74 = Convert.ToDecimal(element.GetAttribute("d74") == "" ? "0" : element.GetAttribute("d74"));

                    // Each product is rounded to two places away from zero before it is summed, so
                    // the total equals the sum of the printed row values. For example, 1.005 × 1
                    // gives 1.01, not 1.00.
                    total += Math.Round(d73 * d74, 2, MidpointRounding.AwayFromZero);


                    pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE((Math.Round(d73 * d74, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);


                }
            }
            pdfGenerate.AddToCell2("野生动物利用统一收运资格投标价（提供复印件）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("无");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("iVerID") == "1" && element.GetAttribute("in014") == "0" && element.GetAttribute("strParentNum") == "30011" && element.GetAttribute("isXyhd") == "审查不通过")
                {
                    pdfGenerate.AddToCell2((index1++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute("dwmc"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strmc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strxh"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("strdw"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("d73")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("d74")), 1, 1);

                    Decimal d73 = Convert.ToDecimal(element.GetAttribute("d73") == "" ? "0" : element.GetAttribute("d73"));
                    Decimal d74 = Convert.ToDecimal(element.GetAttribute("d74") == "" ? "0" : element.GetAttribute("d74"));

                    total += Math.Round(d73 * d74, 2, MidpointRounding.AwayFromZero);


                    pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE((Math.Round(d73 * d74, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);


                }
            }

            // Every term was rounded to two places, so the sum already has at most two decimals.
            pdfGenerate.AddToCell2("总计", 1, 7);
            pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE((Math.Round(total, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            // Cells were added only through pdfGenerate. The table goes into the section after its
            // last row, and then a new section page starts.
            pdfGenerate.AddInSection(table, catPart);
            pdfGenerate.NewSectionPage(catPart);
        }
    }
}
