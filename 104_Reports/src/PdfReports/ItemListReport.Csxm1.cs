/*
 * Writes the project total summary section, one table row per /root/QD/TGHZB/HZB node with its fee
 * code, name, base, rate, amount and remark, followed by a 合计 row. GetTableFbfx creates the
 * seven-column table and its header. WriteCsxm1 then fills that table through pdfGenerate's
 * current-table cell calls and adds it to the section.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao;
using Alvorio.PingBiao.QingBiao;
using Alvorio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using PdfWriterDialog;

namespace PdfReports
{
    public partial class ItemListReport
    {
        private static PdfPTable GetTableFbfx(PDFGenerate o)
        {
            o.SetFont(GlobalMethord.NormalFont, 9);
            float[] widths = new float[] { 1, 3, 5, 3, 2, 2, 2 };
            PdfPTable pdfPTable2=o.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row as the header on every page the
            // table spans.
            pdfPTable2.HeaderRows = 1;
            ///创建表格表头
            o.AddToCell2("序号");
            o.AddToCell2("费用代号");
            o.AddToCell2("费用名称");
            o.AddToCell2("计算基础");
            o.AddToCell2("费率(%)");
            o.AddToCell2("金额");
            o.AddToCell2("备注");
            return pdfPTable2;
        }

        /// <summary>
        /// Call GetTableFbfx before writing any rows, because the cell calls add to whichever table
        /// pdfGenerate created most recently.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section_qdhz = pdfGenerate.CreateSection("项目总价汇总表", 1, globalCache.chap);
            ///设置标题的字体
            pdfGenerate.SetFont(GlobalMethord.NormalFont, 18, 1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "项目总价汇总表"), section_qdhz);


            pdfGenerate.SetFont(GlobalMethord.NormalFont, 9);
            Phrase ph2 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph2, chunk2), section_qdhz);

            //创建费用分析表格
            PdfPTable pdfPTable2_Fbfx = GetTableFbfx(pdfGenerate);
            XmlNodeList xmlNodes = globalCache.doc_temp.SelectNodes("/root/QD/TGHZB/HZB");
            Decimal dec_Sum = 0;
            for (int i = 0; i < xmlNodes.Count; i++)
            {
                XmlNode item = xmlNodes[i];
                XmlElement element = (XmlElement)item;
                // An empty FY counts as 0 in the sum, though the row still shows the raw attribute
                // through ConvertJE. The rows' FY values are summed unrounded.
                dec_Sum += Convert.ToDecimal(element.GetAttribute("FY") == "" ? "0" : element.GetAttribute("FY"));
                pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                pdfGenerate.AddToCell2(element.GetAttribute("SBH"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("MC"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("JSJC"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("FL")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FY")));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"));

               
            }
            // The label spans 5 columns and is followed by the amount and a blank remark, which
            // makes up the seven columns.
            pdfGenerate.AddToCell2("合计",1,5);
            // Only the final sum is rounded to 2 places, using MidpointRounding.AwayFromZero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_Sum, 2, MidpointRounding.AwayFromZero).ToString()));

            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddInSection(pdfPTable2_Fbfx, section_qdhz);

            pdfGenerate.NewSectionPage(section_qdhz);   //转到新的页面
        }
    }
}
