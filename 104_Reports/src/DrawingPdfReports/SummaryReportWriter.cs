/*
 * Renders the key personnel section of a PDF report for the project in gc.strDwgcBH. It writes a
 * bold heading, an intro line ending with the project name and id, and a 6-column table filled
 * from one query. The SQL joins each personnel record to person base data by certificate number
 * and turns the certificate type and sex codes into display text.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringLookup;

namespace DrawingPdfReports
{
    class SummaryReportWriter
    {

        /// <summary>
        /// Six relative widths summing to 15 fit the six header labels, and HeaderRows = 1 repeats
        /// the label row on each page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate i)
        {
            i.SetFont("qt", 9, 1);
            float[] widths = { 1f, 4f, 4f, 2f, 2f, 2f };
            PdfPTable table = i.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            i.AddToCell2("序号");
            i.AddToCell2("姓名");
            i.AddToCell2("性别");
            i.AddToCell2(StringResources.vEUNq35YOe(8360));
            i.AddToCell2("证件号码");
            i.AddToCell2("手机号");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SummaryReportWriter()
        {
        }
        /// <summary>
        /// Doubles single quotes so a'b becomes a''b inside the SQL literal; null stays null.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate i, PdfWriterDialog.GlobalCache gc)
        {
            string CERTNUM, NAME, SURE_SEX, CERTTYPE;
            double AMOUNT, QUANTITY;
            iTextSharp.text.Section section_main = i.CreateSection("三、拟投入本项目主要人员", 1, gc.chap);
            i.SetFont("qt", 18, Font.BOLD);
            i.AddInSection(i.CreateParagraph(1, "三、拟投入本项目主要人员"), section_main);
            i.SetFont("qt", 9);
            // The looked-up text and the chunk carrying name, hyphen and id are joined into one
            // phrase before being added to the section.
            Phrase phrase3 = i.CreatePhrase(StringResources.vEUNq35YOe(2190));
            i.AddInSection(i.AddChunk(phrase3, i.CreateChunk(gc.strDwgcMC + "-" + gc.strDwgcBH + "）如下：")), section_main);
            PdfPTable t13 = CreateSummaryTable(i);

            i.SetFont("qt", 9);
            // In both CASE expressions only '1' maps to the first label, and any other code,
            // including NULL, falls to the ELSE text. The left join keeps records with no matching
            // person, which leaves their name empty.
            DataTable Dt = DataAccess.DataQueries.GetDataTable(gc, "select xh,b.name,a.certnum,case a.certtype when '1' then '身份证' else '外来从业人员证明' end certtype,a.mobile,case SURE_SEX when '1' then '男' else '女' end SURE_SEX from (select * from T_BDC_CLPbuildstra where Proid='" + EscapeSql(gc.strDwgcBH) + "' and type='1' ) a left join T_ZJS_PERSON_BASE b on a.Certnum=b.certnum order by xh");
            foreach (DataRow Dr in Dt.Rows)
            {
                CERTNUM = Dr["certnum"].ToString();
                NAME = Dr[StringResources.vEUNq35YOe(3210)].ToString();
                SURE_SEX = Dr["SURE_SEX"].ToString();
                CERTTYPE = Dr[StringResources.vEUNq35YOe(8438)].ToString();
                // Empty values are read as 0. The amount is rounded to two decimals and the
                // quantity below to three before formatting.
                AMOUNT = double.Parse(Dr[StringResources.vEUNq35YOe(8454)].ToString() == "" ? "0" : Dr[StringResources.vEUNq35YOe(8454)].ToString());
                QUANTITY = double.Parse(Dr[StringResources.vEUNq35YOe(141162)].ToString() == "" ? "0" : Dr[StringResources.vEUNq35YOe(141162)].ToString());
                i.AddToCell2(CERTNUM);
                i.AddToCell2_Left(NAME, 1, 1);
                i.AddToCell2_Left(SURE_SEX, 1, 1);
                i.AddToCell2(CERTTYPE);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(AMOUNT, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(Math.Round(QUANTITY, 3).ToString()), 1, 1);
            }
            // The table is added only after all rows are filled, and a new page follows the
            // section.
            i.AddInSection(t13, section_main);
            i.NewSectionPage(section_main);
        }
    }
}
