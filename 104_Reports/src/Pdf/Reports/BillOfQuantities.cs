/*
 * Builds the PDF section that lists the bidder's proposed construction workforce. It writes a
 * title and three 9-point paragraphs, then an eight-column table whose rows come from person
 * elements in the cached bid XML. WriteCbrgycl calls addRgzyBiao to create the table and its
 * header, then keeps filling cells through the same PDFGenerate object, which carries the current
 * font and table between calls. Persons are split into a non-B group and a B group, each numbered
 * from 1, and one grand total closes the table before it is added to the section.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Pdf.Reports
{
    public class BillOfQuantities
    {
        //第六章 拟投入施工队伍人力资源、拟投入的施工队伍人力资源登记表
        private static PdfPTable addRgzyBiao(PDFGenerate objPDFGenerate)
        {
            //设置字体及设置是否加粗
            objPDFGenerate.SetFont("宋体", 9f, 1);
            //添加表头数据自动转行
            float[] widths = new float[] { 2f, 2f, 4f, 3f, 2f, 2f, 2f, 2f };
            //为内层表格创建一个8列、n行的表格对象

            PdfPTable inpdfptableforjl = objPDFGenerate.CreatePDFTable(8, widths);

            // No table is passed, so these header cells depend on the table state held in
            // objPDFGenerate; they must come after CreatePDFTable and use the bold 9-point font
            // set above.
            objPDFGenerate.AddToCell2("序号");
            objPDFGenerate.AddToCell2("姓名");
            objPDFGenerate.AddToCell2("证书证号");
            objPDFGenerate.AddToCell2("何时何地承担过何项工程");
            objPDFGenerate.AddToCell2("拟派项目职务");
            objPDFGenerate.AddToCell2("本表是否工程");
            objPDFGenerate.AddToCell2("工程页码");
            objPDFGenerate.AddToCell2("合计");


            return inpdfptableforjl;
        }

        /// <summary>
        /// 输出拟投入的施工队伍人力资源
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        public static void WriteCbrgycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // The section is nested under the chapter stored in globalCache.chap, so that chapter
            // must already exist when this is called.
            Section chap = pdfGenerate.CreateSection("拟投入的施工队伍人力资源", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18f, 1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "拟投入的施工队伍人力资源"), chap);
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "投标人名称："), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "招标项目名称：" + globalCache.strDwgcMC), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "投标人名称："), chap);
            PdfPTable inpdfptableforbs = addRgzyBiao(pdfGenerate);
            // Sets 9-point without the bold argument that addRgzyBiao used, so body cells are not
            // written in the header's bold font.
            pdfGenerate.SetFont("宋体", 9f);
            // Grand total for both groups; jg2zkidbz numbers the first group and jg2zkid the B
            // group, each starting at 1.
            decimal str_bztypemoney2sp = 0;
            int jg2zkid = 1;
            int jg2zkidbz = 1;

            XmlNodeList personMsList = globalCache.ReadNodes("/投标人/拟投入的施工队伍人力资源/投标人拟投入的施工队伍人力资源");
            // Label row of exactly eight cells, so the person rows that follow begin at the first
            // column.
            pdfGenerate.AddToCell2("是/否相关工作经历A表");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("是/否相关工作经历B表");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            for (int i = 0; i < personMsList.Count; i++)
            {
                XmlNode vBDataNode = personMsList[i];
                XmlElement ele = (XmlElement)vBDataNode;
                // A row is written only when all five attribute tests pass; a missing attribute
                // reads as an empty string, so elements without a table attribute fall into this
                // first group.
                if (ele.GetAttribute("type") != "none" && ele.GetAttribute("checkA") == "1" && ele.GetAttribute("checkB") == "1" && ele.GetAttribute("state") == "valid" && ele.GetAttribute("table") != "B")
                {
                    //拼接投标人2
                    pdfGenerate.AddToCell2((jg2zkidbz++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("name"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("zsjzmc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("ggsjd"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("type"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("a1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zdgrzyym")), 1, 1);
                    // Empty a1 or zdgrzyym counts as 0; any other non-numeric text makes
                    // Convert.ToDecimal throw FormatException, which ends the section. Parsing
                    // follows the current culture.
                    decimal str_bztypemoneysp = System.Convert.ToDecimal(ele.GetAttribute("a1") == "" ? "0" : ele.GetAttribute("a1"));
                    decimal str_bztypecountsp = System.Convert.ToDecimal(ele.GetAttribute("zdgrzyym") == "" ? "0" : ele.GetAttribute("zdgrzyym"));
                    // Each product is rounded to two places away from zero before it is summed,
                    // e.g. 0.125 × 1 gives 0.13 rather than the 0.12 of banker's rounding; the
                    // cell below shows the same rounded value, so rows and total agree.
                    str_bztypemoney2sp += Math.Round(str_bztypemoneysp * str_bztypecountsp, 2, MidpointRounding.AwayFromZero);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(Math.Round(str_bztypemoneysp * str_bztypecountsp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("B合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Second pass over the same list that keeps only table == "B", so B persons appear
            // after the B label row whatever their order in the XML.
            for (int i = 0; i < personMsList.Count; i++)
            {
                XmlNode vBDataNode = personMsList[i];
                XmlElement ele = (XmlElement)vBDataNode;
                if (ele.GetAttribute("type") != "none" && ele.GetAttribute("checkA") == "1" && ele.GetAttribute("checkB") == "1" && ele.GetAttribute("state") == "valid" && ele.GetAttribute("table") == "B")
                {
                    //拼接投标人2
                    pdfGenerate.AddToCell2((jg2zkid++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("name"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("zsjzmc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("ggsjd"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("type"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("a1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zdgrzyym")), 1, 1);
                    decimal str_bztypemoneysp = System.Convert.ToDecimal(ele.GetAttribute("a1") == "" ? "0" : ele.GetAttribute("a1"));
                    decimal str_bztypecountsp = System.Convert.ToDecimal(ele.GetAttribute("zdgrzyym") == "" ? "0" : ele.GetAttribute("zdgrzyym"));
                    str_bztypemoney2sp += Math.Round(str_bztypemoneysp * str_bztypecountsp, 2, MidpointRounding.AwayFromZero);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(Math.Round(str_bztypemoneysp * str_bztypecountsp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                }
            }
            pdfGenerate.AddToCell2("合计", 1, 7);
            // The summed values already have two decimals, so this rounding changes nothing; two
            // rows of 0.125 give 0.26 here, not the 0.25 from rounding the raw sum.
            pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(Math.Round(str_bztypemoney2sp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            //将内层表格添加到外层表格
            pdfGenerate.AddInSection(inpdfptableforbs, chap);

            //设置下一页为新页
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
