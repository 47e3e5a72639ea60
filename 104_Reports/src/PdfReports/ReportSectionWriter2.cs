/*
 * Builds the "中标工程表" section of a PDF report: a bold title, an intro sentence filled from
 * globalCache, then a five-column table with one row per 子工程包 node in globalCache.doc_temp and a
 * final total row. GetSXCDPDFPTable creates the table and its header row. The cells are written
 * through pdfGenerate rather than onto the returned table, so they must be written in column order
 * right after the table is created. The finished table is added to the section before the page is
 * closed.
 */
using System;
using iTextSharp.text;
using System.Xml;
using Alvorio.ZTB.Core;
using ZTB.WebApi.Utility;
namespace PdfReports
{
    public partial class ReportSectionWriter2
    {
        /// <summary>
        /// 设置属性菜单表格
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable GetSXCDPDFPTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFun.FontFile_XiHei, 9, 1);
            float[] widths = { 1f, 3f, 3f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable cdTable = pdfGenerate.CreatePDFTable(5, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row as a header on every page
            // the table spans.
            cdTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子工程名称");
            pdfGenerate.AddToCell2("子工程范围");
            pdfGenerate.AddToCell2("合同价(万元)");
            pdfGenerate.AddToCell2("工期");
            return cdTable;
        }

        /// <summary>
        /// 中标工程表
        /// </summary>
        public static void WriteReportSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        { 
        
            iTextSharp.text.Section newSection = pdfGenerate.CreateSection("中标工程表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFun.FontFile_XiHei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标工程表"), newSection);
           
            pdfGenerate.SetFont(BaseFun.FontFile_XiHei, 9);
            iTextSharp.text.Phrase ss1 = pdfGenerate.CreatePhrase("大会堂及政务服务中心机电安装和智能化系统工程"+"  您有");
            iTextSharp.text.Chunk ss2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "个子工程包被列入本工程,包号" + globalCache.strDwgcBH + "总内容见下表");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ss1, ss2), newSection);


            iTextSharp.text.pdf.PdfPTable tempTable = ReportSectionWriter2. GetSXCDPDFPTable(pdfGenerate);
            pdfGenerate.SetFont(BaseFun.FontFile_XiHei, 9);

            // If the path matches no nodes, the table holds only the header and a total row of
            // zero.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("在迅-导出报价/表/技术/子工程包列表/子工程包");
            decimal decHTZJhj =0;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement ele = (XmlElement)nodeList[i];
               
                pdfGenerate.AddToCell2(ele.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("工程名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("子工程范围"), 1, 1);

                // An empty amount counts as 0; any other text goes through Convert.ToDecimal, so
                // text that is not a number throws. For example, "1200.50" and "" add up to
                // 1200.50.
                decimal cc = ele.GetAttribute("合同价合计（元）") == "" ? 0 : Convert.ToDecimal(ele.GetAttribute("合同价合计（元）"));
                decHTZJhj = decHTZJhj + cc;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("合同价合计（元）")), 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("工期（日历天）"), 1, 1);
                
            }
            

            pdfGenerate.AddToCell2("合计", 1, 3);
            // The sum is rounded half away from zero, so 2.345 becomes 2.35.
            decimal decHTZJhj2 = Math.Round(decHTZJhj,2, MidpointRounding.AwayFromZero);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decHTZJhj2.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddInSection(tempTable, newSection);

            // The table has to be added before the section's page is closed.
            pdfGenerate.NewSectionPage(newSection);
        }

    }
}
