/*
 * Builds two PDF sections for a project. Each section is a titled table with one row per bidder,
 * read from the database. Each public writer opens a section under cache.chap and writes a large
 * title and a project line from the cached name and code. It then builds the header row through
 * its table helper, queries rows keyed on cache.strDwgcBH and writes five cells per returned row.
 * The table is added to the section only after the loop, and NewSectionPage is called last. Fonts
 * are set on the shared pdf object before each group of text calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SummaryReports;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using DotZLib;

using Microsoft.Win32;

using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using ContractReports;
using Alvorio;
using B1HYeWXUTeM574ITsJ;
using Xj6uiUP5DiNDpJ3OgpE;

namespace ContractReports
{
    class ContractReportBuilder
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PdfPTable CreateContractTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 9f, 1);

            // The five widths sum to 14.5, so the third column takes 6 of 14.5 parts, about 41% of
            // the width.
            float[] widths = { 1, 4, 6, 1.5f, 2 };
            PdfPTable table1 = pdf.CreatePDFTable(5, widths);

            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            table1.HeaderRows = 1;

            pdf.AddToCell2("序号");
            pdf.AddToCell2("投标人名称");
            pdf.AddToCell2("投标总价");
            pdf.AddToCell2("工期");
            pdf.AddToCell2("质量等级");
            return table1;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteContractSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section section1 = pdf.CreateSection("开标一览表", 1, cache.chap);
            pdf.SetFont("宋体", 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "开标一览表"), section1);

            pdf.SetFont("宋体", 9f);

            Phrase p11 = pdf.CreatePhrase("项目名称：");
            // The project line is the name followed by the code in parentheses; for example, name
            // Road and code 01 give Road(01).
            Chunk p12 = pdf.CreateChunk(cache.strDwgcMC + "(" + cache.strDwgcBH + ")");

            pdf.AddInSection(pdf.AddChunk(p11, p12), section1);

            // The header is built before the query so its cells come ahead of every data row; the
            // caller then resets the font to 9 points with no style for the rows.
            PdfPTable table1 = CreateContractTable(pdf);

            pdf.SetFont("宋体", 9f);
            // The code goes into the WHERE literal with single quotes doubled, so A'B becomes
            // A''B, and a null code becomes an empty string. The left joins keep bidders with no
            // section or grade match. Their joined names come back as DBNull, whose ToString gives
            // an empty string.
            DataTable td1 = DataQuery.GetDataTable(cache, "select a.TBR,c.Name as BDNAME,a.ZBJJIafjavwe,a.PROJECT_PERIOD,e.Name as ZLJB from TBRInfo a left join Flow_GCTb b on a.id = b.INFOID left join Flow_BDSec c  on b.BDSecId = c.ID left join Flow_ZLDJ e on b.ZLDJIDAF = e.ID where TBRInfoGuid='" + (cache.strDwgcBH ?? "").Replace("'", "''") + "' and DELETED=0 ORDER BY BDSEQUENCE, BDNAME, TBRYFWYJEJI");

            string bidderName, sectionName;
            double price, period, quality;
            foreach (DataRow dr2 in td1.Rows)
            {

                bidderName = dr2["TBR"].ToString();
                sectionName = dr2["BDNAME"].ToString();
                // An empty column is read as 0, but any other text that double.Parse cannot read,
                // such as a non-numeric price or period, throws and stops the whole section.
                price = (double.Parse(dr2["ZBJJIafjavwe"].ToString() == "" ? "0" : dr2["ZBJJIafjavwe"].ToString()));
                period = double.Parse(dr2["PROJECT_PERIOD"].ToString() == "" ? "0" : dr2["PROJECT_PERIOD"].ToString());
                // ZLJB is the joined grade Name; an empty or non-numeric value is read as 0.
                if (!double.TryParse(dr2["ZLJB"].ToString(), out quality)) quality = 0;


                // A bidder with no matching section gets blank price and period cells and the
                // quality value unrounded, so 0 prints as 0.
                if (sectionName == "")
                {
                    pdf.AddToCell2(bidderName);
                    pdf.AddToCell2_Left(sectionName, 1, 1);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2_Right(quality.ToString(), 1, 1);

                }
                else
                {
                    pdf.AddToCell2(bidderName);
                    pdf.AddToCell2_Left(sectionName, 1, 1);
                    // Rounds half away from zero before formatting, so 0.125 becomes 0.13 where
                    // banker's rounding would give 0.12.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.TrimDouble(period), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quality, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }

            // Added only once every row has been written through pdf.
            pdf.AddInSection(table1, section1);

            pdf.NewSectionPage(section1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PdfPTable CreateInvoiceTable(PDFGenerate pdf)
        {
            // Same layout and widths as the contract header table, with the font name and the five
            // labels taken from StringResources.
            pdf.SetFont(StringResources.YhnPRHOpU(401662), 9f, 1);

            float[] widths = { 1, 4, 6, 1.5f, 2 };
            PdfPTable table1 = pdf.CreatePDFTable(5, widths);

            table1.HeaderRows = 1;

            pdf.AddToCell2(StringResources.YhnPRHOpU(401670));
            pdf.AddToCell2(StringResources.YhnPRHOpU(401678));
            pdf.AddToCell2(StringResources.YhnPRHOpU(401690));
            pdf.AddToCell2(StringResources.YhnPRHOpU(401702));
            pdf.AddToCell2(StringResources.YhnPRHOpU(401716));
            return table1;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteInvoiceSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section section1 = pdf.CreateSection(StringResources.YhnPRHOpU(401730), 1, cache.chap);
            pdf.SetFont(StringResources.YhnPRHOpU(401754), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.YhnPRHOpU(401762)), section1);

            pdf.SetFont(StringResources.YhnPRHOpU(401786), 9f);

            Phrase titlePhrase = pdf.CreatePhrase(StringResources.YhnPRHOpU(401794));
            Chunk titleChunk = pdf.CreateChunk(cache.strDwgcMC + StringResources.YhnPRHOpU(401808) + cache.strDwgcBH + StringResources.YhnPRHOpU(401814));

            pdf.AddInSection(pdf.AddChunk(titlePhrase, titleChunk), section1);

            PdfPTable table1 = CreateInvoiceTable(pdf);

            pdf.SetFont(StringResources.YhnPRHOpU(401820), 9f);
            // Same quote doubling and null handling as the contract query; the query text around
            // the code comes from resources.
            DataTable rows = DataQuery.GetDataTable(cache, StringResources.YhnPRHOpU(401828) + (cache.strDwgcBH ?? "").Replace("'", "''") + StringResources.YhnPRHOpU(401898));

            foreach (DataRow row in rows.Rows)
            {
                string bidderName = row[StringResources.YhnPRHOpU(401928)].ToString();
                string sectionName = row[StringResources.YhnPRHOpU(401936)].ToString();
                // Each value falls back to a resource string when its column is empty; any other
                // text double.Parse cannot read throws and ends the section.
                double price = double.Parse(row[StringResources.YhnPRHOpU(401944)].ToString() == "" ? StringResources.YhnPRHOpU(401960) : row[StringResources.YhnPRHOpU(401952)].ToString());
                double period = double.Parse(row[StringResources.YhnPRHOpU(401966)].ToString() == "" ? StringResources.YhnPRHOpU(401982) : row[StringResources.YhnPRHOpU(401974)].ToString());
                // Unlike the contract writer, quality also goes through double.Parse, so
                // non-numeric text throws instead of becoming 0.
                double quality = double.Parse(row[StringResources.YhnPRHOpU(401988)].ToString() == "" ? StringResources.YhnPRHOpU(402004) : row[StringResources.YhnPRHOpU(401996)].ToString());

                // Name and section cells come before the branch, and each branch adds three more,
                // so every row fills all five columns.
                pdf.AddToCell2(bidderName);
                pdf.AddToCell2_Left(sectionName, 1, 1);
                // Rows whose section name equals this resource string get blank price and period
                // cells and an unrounded quality.
                if (sectionName == StringResources.YhnPRHOpU(402010))
                {
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2_Right(quality.ToString(), 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.TrimDouble(period), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quality, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }

            pdf.AddInSection(table1, section1);

            pdf.NewSectionPage(section1);
        }
    }

}
