/*
 * Writes a bid-opening section that lists the project's bidders grouped by quote grade, with a
 * running number, name, grade and price in each row. WriteSummarySection opens the section under
 * cache.chap and writes the title and project line. It then builds the four-column header with
 * CreateQuoteTable and queries bidders for cache.strDwgcBH. It writes four cells per row, adds the
 * table and calls NewSectionPage last.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ContractReports;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using DotZLib;

using Microsoft.Win32;

using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using SummaryReports;
using Alvorio;
using B1HYeWXUTeM574ITsJ;


namespace SummaryReports
{
    partial class SummaryReportBuilder
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PdfPTable CreateQuoteTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 9f, 1);

            // The widths sum to 9, so the name column takes 4 of 9 parts.
            float[] widths = { 1, 4, 2, 2 };
            PdfPTable table1 = pdf.CreatePDFTable(4, widths);

            table1.HeaderRows = 1;

            pdf.AddToCell2("序号");
            pdf.AddToCell2("投标人名称");
            pdf.AddToCell2("报价等级");
            pdf.AddToCell2("投标报价(从高到低)");
            return table1;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section section1 = pdf.CreateSection("开标一览表（两段报价）", 1, cache.chap);
            pdf.SetFont("宋体", 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "开标一览表"), section1);

            pdf.SetFont("宋体", 9f);
            Phrase p11 = pdf.CreatePhrase("项目名称：");
            Chunk p12 = pdf.CreateChunk(cache.strDwgcMC + "(" + cache.strDwgcBH + ")");
            pdf.AddInSection(pdf.AddChunk(p11, p12), section1);
            PdfPTable table1 = CreateQuoteTable(pdf);

            pdf.SetFont("宋体", 9f);
            // Grade B maps to '1', grade C to '2', and any other grade, null included, to '0'.
            // Rows therefore run other grades first, then B, then C; for example, grades C, A and
            // B come out as A, B, C. The price column is the literal 100, so every row has the
            // same price and the DESC key does not fix the order within a grade.
            DataTable td1 = DataQuery.GetDataTable(cache, "select a.TBR,a.BJDJ,CASE WHEN a.BJDJ='B' THEN '1'  WHEN a.BJDJ='C' THEN '2'  ELSE '0'  END as BJDJTB,a.REMINDCONTENT1,100  as ZBJJIafjavwe from TBRInfo a  where a.TBRInfoGuid='" + (cache.strDwgcBH ?? "").Replace("'", "''") + "' and DELETED=0 ORDER BY BJDJTB,ZBJJIafjavwe DESC");

            string grade, bidderName;
            double price;
            // seq is pre-incremented, so the first row is numbered 1.
            int seq = 0;

            foreach (DataRow dr2 in td1.Rows)
            {
                grade = dr2["BJDJ"].ToString();
                bidderName = dr2["TBR"].ToString();
                price = double.Parse(dr2["ZBJJIafjavwe"].ToString() == "" ? "0" : dr2["ZBJJIafjavwe"].ToString());


                // The cells follow the header: number, name, grade, price.
                pdf.AddToCell2((++seq).ToString());
                pdf.AddToCell2_Left(bidderName, 1, 1);
                pdf.AddToCell2(grade);
                // Rounds to three places half away from zero, for example 0.0625 becomes 0.063,
                // before ConvertJE formats it.
                pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(price, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdf.AddInSection(table1, section1);

            pdf.NewSectionPage(section1);
        }
    }
}
