/*
 * Builds the report section on the cost management organisation's qualification grade and its cost
 * consulting staff. The section holds the unit's name and number and a five-column table analysing
 * the enterprise's financial position. WriteDWGC_WH first clears the shared static fields and
 * calls PartContent, which fills them from the summary table "企业财务状况汇总". It then walks the
 * submitted Table nodes, writes one table row per recognised biaoshi code, and adds detail rows
 * built from those static fields. The footer holds the filler line and the current date, and the
 * finished table is added to the section.
 */
using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reports2
{
    public partial class DwgcReportWriter
    {
        /// <summary>
        /// Each total is the summary table's "jine" value for one biaoshi code, set only by
        /// PartContent; the static fields are shared by every call to WriteDWGC_WH, which resets
        /// them first.
        /// </summary>
        private static decimal totalLRZE;
        private static decimal totalQZDZSR;
        private static decimal totalQTZSR;
        private static decimal totalAZGCFYZE;
        private static decimal totalHBWHFZZE;
        private static decimal totalJESL;
        /// <summary>
        /// Each string holds the summary table's "blmiaoshu" text for one code and is written as a
        /// label in the detail rows under the matching main row.
        /// </summary>
        private static string strLRZEBH = "";
        private static string strLRZEMX = "";
        private static string strAZGCFYZEBH = "";
        private static string strAZGCFYZEMX = "";
        private static string strHBWHFZZEBH = "";
        private static string strHBWHFZZEMX = "";


        //写入企业财务状况分析相关数据
        private static PdfPTable AddQYCWZKFXToDWGC_WHTb(PDFGenerate pdfGenerate)
        {
            // The widths are relative, so the two description columns (4 each) are four times as
            // wide as the serial column.
            float[] colWidthArray = new float[5] { 1, 1, 4, 4, 2 };
            PdfPTable tabContrZj = pdfGenerate.CreatePDFTable(5, colWidthArray);
            // In iTextSharp, HeaderRows = 1 repeats the first row (the header written below) on
            // every page the table spans.
            tabContrZj.HeaderRows = 1;
            pdfGenerate.SetFont("仿宋", 9f);


            // The header fills five columns: serial, the analysis title across two, inner detail
            // and amount in ten-thousand yuan.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("企业财务状况分析", 1, 2);
            pdfGenerate.AddToCell2("内部明细");
            pdfGenerate.AddToCell2("金额(万元)");
            return tabContrZj;
        }

        /// <summary>
        /// Renders the whole section into the chapter held in globalCache.chap, reading the unit's
        /// name and number and the XML in globalCache.doc_temp.
        /// </summary>
        public static void WriteDWGC_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section dwgcSection = pdfGenerate.CreateSection("（十五）造价管理机构资质等级和相应工程造价咨询人员情况", 1, globalCache.chap);

            // The title uses an 18-point bold font, and the body is reset to 9 points just below
            // it.
            pdfGenerate.SetFont("仿宋", 18f, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（十五）造价管理机构资质等级和相应工程造价咨询人员情况"), dwgcSection);

            //单位概况
            pdfGenerate.SetFont("仿宋", 9f);
            Phrase dwgcPhrase = pdfGenerate.CreatePhrase("单位名称及编号");
            // Example: a name "甲" and number "01" give "甲（编号：01）" after the "单位名称及编号" phrase.
            Chunk end = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(dwgcPhrase, end), dwgcSection);


            //企业财务状况分析
            PdfPTable tabContrZj = AddQYCWZKFXToDWGC_WHTb(pdfGenerate);

            // The reset keeps a previous report's values from showing up when the current summary
            // lacks an entry.
            totalLRZE = 0;
            totalQZDZSR = 0;
            totalQTZSR = 0;
            totalAZGCFYZE = 0;
            totalHBWHFZZE = 0;
            totalJESL = 0;

            strLRZEBH = "";
            strLRZEMX = "";
            strAZGCFYZEBH = "";
            strAZGCFYZEMX = "";
            strHBWHFZZEBH = "";
            strHBWHFZZEMX = "";
            //企业财务状况汇总
            XmlNode sumNode = globalCache.doc_temp.SelectSingleNode("Tables/Table[@biaoshi='企业财务状况汇总']");
            // This must run before the loop, because the detail rows read the fields it sets. A
            // missing summary table makes its foreach throw.
            PartContent(sumNode);

            // Rows come out in the document order of these nodes. A node with an unrecognised
            // biaoshi adds nothing, and a repeated code adds its rows again.
            XmlNodeList list = globalCache.doc_temp.SelectNodes("Tables/Table[@SubmitNum='0']");
            foreach (XmlNode dr_report in list)
            {
                XmlElement nodeReport = (XmlElement)dr_report;
                // An LRZE node adds its main row and then two detail rows. These rows show the
                // summary's LRZE and QZDZSR label and total. The two-row empty and "内部明细" cells
                // sit beside both detail rows.
                if (nodeReport.GetAttribute("biaoshi") == "LRZE")
                {
                    pdfGenerate.AddToCell2("1");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("利润总额转入", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);

                    pdfGenerate.AddToCell2("", 2, 1);
                    pdfGenerate.AddToCell2("内部明细", 2, 1);
                    pdfGenerate.AddToCell2_Left(strLRZEBH, 1, 1);
                    pdfGenerate.AddToCell2("");
                    // Rounding is away from zero to two places, so 12.345 becomes 12.35 and
                    // -12.345 becomes -12.35 before ConvertJE formats it.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalLRZE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(strLRZEMX, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalQZDZSR, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "QZDZSR")
                {
                    pdfGenerate.AddToCell2("2");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("其中，签字将造价咨询业务单位资质挂靠收入", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "QTZSR")
                {
                    // The QTZSR and AZGCFYZE rows have an empty serial cell.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("其它转入", 1, 1);               
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "AZGCFYZE")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("安置工程费用转入", 1, 1);
                                   
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);

                    // The detail rows show the summary's AZGCFYZE entry first and then its
                    // HBWHFZZE entry.
                    pdfGenerate.AddToCell2("", 2, 1);
                    pdfGenerate.AddToCell2("内部明细", 2, 1);
                    pdfGenerate.AddToCell2_Left(strAZGCFYZEBH, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAZGCFYZE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(strAZGCFYZEMX, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalHBWHFZZE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "HBWHFZZE")
                {
                    pdfGenerate.AddToCell2("4");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("环保费用转入", 1, 1);             
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);

                    // These detail rows use the strings and totals that PartContent took from the
                    // summary's FPSR and QTLR entries, held in strHBWHFZZEBH/totalQTZSR and
                    // strHBWHFZZEMX/totalJESL.
                    pdfGenerate.AddToCell2("", 2, 1);
                    pdfGenerate.AddToCell2("内部明细", 2, 1);
                    pdfGenerate.AddToCell2_Left(strHBWHFZZEBH, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalQTZSR, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(strHBWHFZZEMX, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalJESL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "FPSR")
                {
                    pdfGenerate.AddToCell2("5");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("服务收入缴增值税返还收入", 1, 1);
                   
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "QTLR")
                {
                    pdfGenerate.AddToCell2("6");
                    pdfGenerate.AddToCell2_Left(nodeReport.GetAttribute("blmiaoshu"), 1, 2);
                    pdfGenerate.AddToCell2_Left("其它利润总额转入", 1, 1);
                    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);
                }
                else if (nodeReport.GetAttribute("biaoshi") == "ZJByZQR")
                {
                    pdfGenerate.AddToCell2("7");
                    // Unlike the other rows, the description here is fixed text and not the node's
                    // blmiaoshu.
                    pdfGenerate.AddToCell2_Left("资金本金说明", 1, 2);
                    pdfGenerate.AddToCell2_Left("资金本金", 1, 1);                   
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeReport.GetAttribute("jine")), 1, 1);
                }
            }

            // Each footer row is a borderless empty cell plus a left-aligned cell across the other
            // four columns.
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left("填报人：", 1, 4);
            // ToLongDateString uses the current culture, so the wording of the date depends on the
            // machine's regional settings.
            string time = string.Format(System.DateTime.Now.ToLongDateString());
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left(time, 1, 4);
            // The table is added only after all rows are written, and then the section is given
            // its page break.
            pdfGenerate.AddInSection(tabContrZj, dwgcSection);
            pdfGenerate.NewSectionPage(dwgcSection);
        }

        /// <summary>
        /// Copies the label and amount of six codes from the summary table's child elements into
        /// the static fields. Codes it does not list, QTZSR included, are ignored.
        /// </summary>
        private static void PartContent(XmlNode CQLYNode)
        {
            foreach (XmlNode BLnode in CQLYNode)
            {
                // The cast throws InvalidCastException if the summary table has a child that is
                // not an element, such as a comment.
                XmlElement nodeReport = (XmlElement)BLnode;
                if (nodeReport.GetAttribute("biaoshi") == "LRZE")
                {
                    strLRZEBH = nodeReport.GetAttribute("blmiaoshu");
                    // An empty jine becomes 0. A non-numeric one makes Convert.ToDecimal throw
                    // FormatException, with parsing by the current culture. If a code repeats, the
                    // last element wins.
                    totalLRZE = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }
                else if (nodeReport.GetAttribute("biaoshi") == "QZDZSR")
                {
                    strLRZEMX = nodeReport.GetAttribute("blmiaoshu");
                    totalQZDZSR = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }
                else if (nodeReport.GetAttribute("biaoshi") == "AZGCFYZE")
                {
                    strAZGCFYZEBH = nodeReport.GetAttribute("blmiaoshu");
                    totalAZGCFYZE = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }
                else if (nodeReport.GetAttribute("biaoshi") == "HBWHFZZE")
                {
                    strAZGCFYZEMX = nodeReport.GetAttribute("blmiaoshu");
                    totalHBWHFZZE = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }
                else if (nodeReport.GetAttribute("biaoshi") == "FPSR")
                {
                    strHBWHFZZEBH = nodeReport.GetAttribute("blmiaoshu");
                    totalQTZSR = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }
                else if (nodeReport.GetAttribute("biaoshi") == "QTLR")
                {
                    strHBWHFZZEMX = nodeReport.GetAttribute("blmiaoshu");
                    totalJESL = Convert.ToDecimal(nodeReport.GetAttribute("jine") == "" ? "0" : nodeReport.GetAttribute("jine"));
                }

            }
        }
    }
}
