/*
 * Builds a PDF chapter that summarises bidder quotes read from XML held in GlobalCache. WriteDxhz
 * chooses a chapter title from Jsfs and gets a 13-column table with headers from SetTableHead. It
 * then writes one row for each bidder node from that node's own attributes, followed by one row
 * for each child project. For each project, dxhz walks nested ITEM elements and stores amounts by
 * 费用类别 in static string fields, which WriteDxhz clears before the call and reads right after it.
 * Bidder amounts are summed into a closing total row, and the finished table is then added to the
 * chapter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports
{
    public class SummaryPdfWriter
    {
        /// <summary>
        /// 设置PDF表格的表头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable SetTableHead(PDFGenerate o, string s)
        {
            // Header cells use the 9-point Identity-H font, which is set before any header cell is
            // created.
            o.SetFont(BaseFont.IDENTITY_H, 9);
            // 创建表格
            float[] columnWidths = new[] { 1f, 4f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The 13 widths give one column each to the index, the bidder name and the quote, plus
            // ten more amount columns; every bidder row and project row below writes exactly 13
            // cells to match.
            PdfPTable t = o.CreatePDFTable(13, columnWidths);

            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table spans.
            t.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("投标人");
            o.AddToCell2("报价");
            o.AddToCell2("");
            columnWidths = new[] { 2f, 2f, 2f, 2f, 2f, 2f };
            // This six-column inner table holds the 单项报价 caption and the six cost labels under it;
            // it is then written into the outer header as a single cell with the arguments 1 and
            // 6.
            PdfPTable inTable0 = o.CreatePDFTable(columnWidths);
            inTable0.AddCell(o.CreateCell2("单项报价", 1, 6));
            inTable0.AddCell(o.CreateCell2("人工费"));
            inTable0.AddCell(o.CreateCell2("材料费"));
            inTable0.AddCell(o.CreateCell2("机械费"));
            inTable0.AddCell(o.CreateCell2("管理费"));
            inTable0.AddCell(o.CreateCell2("利润"));
            inTable0.AddCell(o.CreateCell2("其他费"));
            o.AddToCell2(inTable0, 1, 6);
            // s carries the Jsfs value from WriteDxhz, and only "0" selects the wording that ends
            // at 措施项 without the trailing 、.
            if (s == "0")
                o.AddToCell2("各专业工程总报价（含分部分项、措施项");
            else
                o.AddToCell2("各专业工程总报价（含分部分项、措施项、");
            o.AddToCell2("暂列金额、计日工、总承包服");
            o.AddToCell2("务费、其他项目）");
            return t;
        }

        /// <summary>
        /// 开始导出整个数据表PDF
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs, string filemc)
        {
            Chapter objChpater = null;

            // Jsfs "0" selects the self-review title; any other value, including an empty string,
            // selects the third-party review title.
            if (Jsfs == "0")
            {
                objChpater = pdfGenerate.CreateChapter("授权人自审审查汇总表");
                pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "【 " + filemc + " 】授权人自审审查汇总表"), objChpater);
            }
            else
            {
                objChpater = pdfGenerate.CreateChapter("第三方审查项目专业工程汇总表");
                pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "【 " + filemc + " 】第三方审查审查项目专业工程汇总表"), objChpater);
            }


            // Body text goes back to 9-point regular after the 18-point bold title.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            
            Phrase z = pdfGenerate.CreatePhrase("项目名称：");
            // The project name comes from globalCache.strXMMC with a fixed suffix, and is joined
            // to the 项目名称 phrase as a chunk.
            Chunk z1 = pdfGenerate.CreateChunk(globalCache.strXMMC+"（单位工程汇总表）");
            
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(z, z1),objChpater);
            // SetTableHead must run before any row is written, because it creates the table and
            // the header cells that the later cell calls follow.
            PdfPTable t = SetTableHead(pdfGenerate, Jsfs);

            
            // XH numbers bidders from 1, and GCXH numbers projects within the current bidder,
            // which gives labels such as 1_2 for the second project of the first bidder.
            int XH = 1;
            int GCXH = 1;
            // The eleven running totals sum bidder-level attributes only; project rows never add
            // to them.
            decimal DXHJ_RGF = 0;
            decimal DXHJ_CLF = 0;
            decimal DXHJ_JXF = 0;
            decimal DXHJ_QTF = 0;
            decimal DXHJ_GLF = 0;
            decimal DXHJ_LR = 0;
            decimal DXHJ_CZF = 0;
            decimal DXHJ_YBF = 0;
            decimal DXHJ_GF = 0;
            decimal DXHJ_QYF = 0;
            decimal DXHJ_QT = 0;

            // Each node returned here is a bidder; with no nodes, the table holds only its header
            // and a total row built from zero sums.
            XmlNodeList nodes1 = globalCache.ReadNodes(GlobalCache.XPath_GCDZSP_CONTENT_DXHZ_SHEET);
            foreach (XmlNode node1 in nodes1)
            {
                XmlElement elem1 = (XmlElement)node1;
                // A bidder row holds the index, the name, then eleven amounts from the bidder's
                // own attributes, in the same order the totals below use, so each total sits under
                // the column it sums.
                pdfGenerate.AddToCell2(XH.ToString());
                pdfGenerate.AddToCell2_Left(elem1.GetAttribute("投标人"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("投标人报价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("材料费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("机械费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("其他费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("管理费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("利润")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("措施费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("预备费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("规费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("企业管理费")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("其他合计")), 1, 1);
                // GCXH restarts at 1 for each bidder.
                GCXH = 1;
                // Every child node must contain a TBGS_HZ_LIST_ITEM element, because dxhz calls
                // SelectNodes on whatever SelectSingleNode returns.
                foreach (XmlNode nodegc in node1.ChildNodes)
                {
                    // Clearing the shared fields before each project stops a category missing from
                    // this project from showing the previous project's amount; cleared fields
                    // reach ConvertJE as empty strings.
                    RGF = "";
                    CLF = "";
                    JXF = "";
                    QFGF = "";
                    GLF = "";
                    LRF = "";
                    CZFSF = "";
                    YBF = "";
                    GF = "";
                    QYF = "";
                    QTF = "";
                    dxhz(pdfGenerate, globalCache, nodegc.SelectSingleNode("TBGS_HZ_LIST_ITEM"));
                    // Project row columns follow the fields dxhz filled: the third amount column
                    // holds the 其中：甲供材料费 value (JXF), the fourth the 机械费 value (QFGF), and the
                    // eighth the 风险 value (YBF).
                    XmlElement GCelem = (XmlElement)nodegc;
                    pdfGenerate.AddToCell2(XH + "_" + GCXH);
                    pdfGenerate.AddToCell2_Left(GCelem.GetAttribute("工程名称"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RGF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(CLF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(JXF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(QFGF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(GLF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(LRF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(CZFSF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(YBF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(GF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(QYF), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(QTF), 1, 1);
                    GCXH++;
                }
                // An empty attribute is read as 0. Any other text goes through Convert.ToDecimal
                // with the current culture and throws if it is not a number, so one such value
                // stops the whole export.
                decimal RGFHJ = Convert.ToDecimal(elem1.GetAttribute("投标人报价") == "" ? "0" : elem1.GetAttribute("投标人报价"));
                decimal CLFHJ = Convert.ToDecimal(elem1.GetAttribute("材料费") == "" ? "0" : elem1.GetAttribute("材料费"));
                decimal JXFHJ = Convert.ToDecimal(elem1.GetAttribute("机械费") == "" ? "0" : elem1.GetAttribute("机械费"));
                decimal QTFHJ = Convert.ToDecimal(elem1.GetAttribute("其他费") == "" ? "0" : elem1.GetAttribute("其他费"));
                decimal GLFHJ = Convert.ToDecimal(elem1.GetAttribute("管理费") == "" ? "0" : elem1.GetAttribute("管理费"));
                decimal LRHJ = Convert.ToDecimal(elem1.GetAttribute("利润") == "" ? "0" : elem1.GetAttribute("利润"));
                decimal CZFSFHJ = Convert.ToDecimal(elem1.GetAttribute("措施费") == "" ? "0" : elem1.GetAttribute("措施费"));
                decimal YBFHJ = Convert.ToDecimal(elem1.GetAttribute("预备费") == "" ? "0" : elem1.GetAttribute("预备费"));
                decimal GFHJ = Convert.ToDecimal(elem1.GetAttribute("规费") == "" ? "0" : elem1.GetAttribute("规费"));
                decimal QYFHJ = Convert.ToDecimal(elem1.GetAttribute("企业管理费") == "" ? "0" : elem1.GetAttribute("企业管理费"));
                decimal QTHJ = Convert.ToDecimal(elem1.GetAttribute("其他合计") == "" ? "0" : elem1.GetAttribute("其他合计"));
                DXHJ_RGF += RGFHJ;
                DXHJ_CLF += CLFHJ;
                DXHJ_JXF += JXFHJ;
                DXHJ_QTF += QTFHJ;
                DXHJ_GLF += GLFHJ;
                DXHJ_LR += LRHJ;
                DXHJ_CZF += CZFSFHJ;
                DXHJ_YBF += YBFHJ;
                DXHJ_GF += GFHJ;
                DXHJ_QYF += QYFHJ;
                DXHJ_QT += QTHJ;
                XH++;
            }
            // The label is written with the arguments 1 and 2, and is followed by eleven totals,
            // one under each amount column.
            pdfGenerate.AddToCell2("单位工程合计", 1, 2);
            // Totals are rounded to two places with halves going away from zero before ConvertJE
            // formats them, so 1234.565 becomes 1234.57 and -0.005 becomes -0.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_RGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_CLF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_JXF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_QTF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_GLF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_LR, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_CZF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_YBF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_GF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_QYF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(DXHJ_QT, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed in the chapter only after the total row is written; the chapter
            // itself is then added with the flag true.
            pdfGenerate.AddInSection(t, objChpater);
            pdfGenerate.AddInChapter(objChpater, true);
        }

        /// <summary>
        /// These fields are shared between dxhz and WriteDxhz: dxhz writes the latest 投标人报价 for
        /// each category here, and WriteDxhz reads them right after each call. The values live on
        /// the class, not on a single call.
        /// </summary>
        static string RGF = "";
        static string CLF = "";
        static string JXF = "";
        static string QFGF = "";
        static string GLF = "";
        static string LRF = "";
        static string CZFSF = "";
        static string YBF = "";
        static string GF = "";
        static string QYF = "";
        static string QTF = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void dxhz(PDFGenerate o, GlobalCache s, XmlNode x)
        {
            // Walks the ITEM children of x depth first. Each item's value is stored before its own
            // ITEM children are visited, so a matching category found deeper or later overwrites
            // an earlier one.
            foreach (XmlNode node in x.SelectNodes("ITEM"))
            {
                XmlElement elem = (XmlElement)node;
                // Categories are compared exactly; any other 费用类别 sets nothing, but its children
                // are still searched.
                string z = elem.GetAttribute("费用类别");
                if (z == "人工费")
                {
                    RGF = elem.GetAttribute("投标人报价");
                }
                else if (z == "材料费")
                {
                    CLF = elem.GetAttribute("投标人报价");
                }
                else if (z == "其中：甲供材料费")
                {
                    // Items of category 其中：甲供材料费 fill JXF and 机械费 items fill QFGF, which decides
                    // the columns they appear in on the project row.
                    JXF = elem.GetAttribute("投标人报价");
                }
                else if (z == "机械费")
                {
                    QFGF = elem.GetAttribute("投标人报价");
                }
                else if (z == "管理费")
                {
                    GLF = elem.GetAttribute("投标人报价");
                }
                else if (z == "利润")
                {
                    LRF = elem.GetAttribute("投标人报价");
                }
                else if (z == "措施费")
                {
                    CZFSF = elem.GetAttribute("投标人报价");
                }
                else if (z == "风险")
                {
                    // 风险 items fill YBF, which the project row shows in its eighth amount column.
                    YBF = elem.GetAttribute("投标人报价");
                }
                else if (z == "规费")
                {
                    GF = elem.GetAttribute("投标人报价");
                }
                else if (z == "企业管理费")
                {
                    QYF = elem.GetAttribute("投标人报价");
                }
                else if (z == "其他")
                {
                    QTF = elem.GetAttribute("投标人报价");
                }
                // Recursion stops at items with no ITEM children, so its depth follows the nesting
                // of the XML.
                dxhz(o, s, node);
            }
        }
    }
}
