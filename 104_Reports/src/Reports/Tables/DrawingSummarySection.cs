/*
 * Writes one PDF section: a bold title, a header block, and an eight-column priced table built
 * from zb_list groups in the XML. CreateQuotationHeader supplies the table and its bold header
 * row, and WriteJrg fills it one cell at a time. Neither method passes the table to the cell
 * calls, so they rely on cell state held by the shared PDFGenerate. Each group yields a group row,
 * one row per child, and a subtotal row, and the table ends with a grand-total row.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.AttachmentService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.PingBiao.QingBiao.Core;
using Alvorio.PingBiao.QingBiao.BLL;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;
namespace Reports.Tables
{
    public class DrawingSummarySection
    {
        /// <summary>
        /// 报价清单表头
        /// </summary>
        static PdfPTable CreateQuotationHeader(PDFGenerate o)
        {
            o.SetFont("GBK", 10, Font.BOLD);
            // Relative widths sum to 17, so the name column gets 4/17 of the width and the serial
            // column 1/17.
            float[] widths = { 1f, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(8, widths);
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("工程和费用名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("单价(元)");
            o.AddToCell2("合价(元)");
            o.AddToCell2("专业工程暂估价");
            return table;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            iTextSharp.text.Section chapter1 = pdfGenerate.CreateSection("表-11 建筑工程预算表（一）", 1, globalCache.chap);
            pdfGenerate.SetFont("GBK", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表-11 建筑工程预算表（一）"), chapter1);
            // Drops back from the 18-point title font so the header lines print at 9 points.
            pdfGenerate.SetFont("GBK", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "--------------------------------------------------------"), chapter1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "建设单位:" + globalCache.strDwgcBH), chapter1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "建设工程(或单项工程)名称：" + globalCache.strDwgcMC), chapter1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "--------------------------------------------------------"), chapter1);
            PdfPTable table = CreateQuotationHeader(pdfGenerate);
            // Header cells were added in bold, so the font is reset before data rows are written.
            pdfGenerate.SetFont("GBK", 9);
            // The path begins with '/', so it is read from the document root, not from element.
            XmlNodeList nodeList = element.SelectNodes("/projectdata/PROJECT_DATA/SAVESTRING/ROW/zb_list");
            decimal total;
            total = 0;
            // Every row below must add exactly eight cells, or all later cells shift into the
            // wrong columns.
            for (int j = 0; j < nodeList.Count; j++)
            {
                XmlNode node = nodeList[j];
                XmlElement subEle = (XmlElement)node;
                pdfGenerate.AddToCell2(subEle.GetAttribute("SEL_SERIALNO"));
                pdfGenerate.AddToCell2_Left(subEle.GetAttribute("NAME"));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subEle.GetAttribute("je")));
                pdfGenerate.AddToCell2("");
                // The foreach casts each child to XmlElement, so every child node of a group must
                // be an element.
                foreach (XmlElement element1 in subEle.ChildNodes)
                {
                    pdfGenerate.AddToCell2(element1.GetAttribute("SEL_SERIALNO"));
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute("NAME"));
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute("gcgljgfymc"));
                    pdfGenerate.AddToCell2(element1.GetAttribute("UNIT"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("gclpricecl")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("prices")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("prices_hj")));
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute("REMARK"));
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(subEle.GetAttribute("NAME") + "小计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subEle.GetAttribute("je")));
                // An empty je counts as 0 (for example, groups with "1200.5" and "" give 1200.5).
                // Text that is not a number makes Convert.ToDecimal throw. Only the group je is
                // summed, never the child amounts.
                total += Convert.ToDecimal(subEle.GetAttribute("je") == "" ? "0" : subEle.GetAttribute("je"));
                pdfGenerate.AddToCell2("");
            }
            // Together with the two cells after it, this label must fill all eight columns, which
            // the 1 and 6 arguments are relied on to do.
            pdfGenerate.AddToCell2("合计", 1, 6);
            // Math.Round defaults to banker's rounding, so 0.125 becomes 0.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, chapter1);
            // Runs only after the table has been added, so the table lands in this section before
            // the page break.
            pdfGenerate.NewSectionPage(chapter1);
        }
    }

}
