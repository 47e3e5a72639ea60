//system
using System;
using System.Data;
using System.Runtime.CompilerServices;

//ztb
using Alvorio.ZTB.Core;

namespace oRCK2iurVYSxk86HXF
{
    /// <summary>
    /// Builds a PDF section that lists the project's LBS_SLIST items of section 6 with unit,
    /// quantity, unit price and total, breaking pages with a repeated header.
    /// </summary>
    class LineItemReportWriter
    {

        /// <summary>
        /// Six-column table with its header in row 0; it ends with the font at 黑体 10 bold, which is
        /// why the body font is set again after each call.
        /// </summary>
        static iTextSharp.text.Table CreateHeaderTable(PDFGenerate o)
        {
            #region 初始化
            o.SetFont("黑体", 10, 1);

            float[] widths = new float[] { 1, 4, 2, 2, 2, 2 };
            iTextSharp.text.Table table = o.CreateTable(6, widths);

            o.AddToCell("序号", 0, 0, 1, 1, 1);
            o.AddToCell("内容", 0, 1, 1, 1, 1);
            o.AddToCell("工程量单位", 0, 2, 1, 1, 1);
            o.AddToCell("工程量", 0, 3, 1, 1, 1);
            o.AddToCell("单价元", 0, 4, 1, 1, 1);
            o.AddToCell("合价元", 0, 5, 1, 1, 1);
            #endregion

            return table;
        }


        /// <summary>
        /// Writes one item into columns 0–5; both prices go through double.ToString with the
        /// current culture, so 0.0 prints as 0 and 12.50 as 12.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddRow(PDFGenerate o, string itemId, int rowIndex, string content, string unit, string quantity, double unitPrice, double totalPrice)
        {
            o.AddToCell(itemId, rowIndex, 0, 1, 1, 1, 1);
            o.AddToCell(content, rowIndex, 1, 1, 1, 0, 1);
            o.AddToCell(unit, rowIndex, 2, 1, 1, 0, 1);
            o.AddToCell(quantity, rowIndex, 3, 1, 1, 0, 1);
            o.AddToCell(unitPrice.ToString(), rowIndex, 4, 1, 1, 0, 1);
            o.AddToCell(totalPrice.ToString(), rowIndex, 5, 1, 1, 0, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddLineItemSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            int rowIndex = 1;
            string strID;
            string strNR;
            string strDW;
            string strGCL;
            double nDJ;
            double nHJ;

            #region 2.2 表格内容
            // FitPage threshold: 55 on the first page, 10 once a page break has happened.
            int fitpageparam = 55;
            iTextSharp.text.Section section = o.CreateSection("2.2 本工程预估费用列表", 1, cache.chap);

            o.SetFont("黑体", 16, 1);
            o.AddInSection(o.CreateParagraph(1, "工程预估费用列表"), section);

            o.SetFont("黑体", 12, 1);
            iTextSharp.text.Phrase label = o.CreatePhrase("工程编号：");

            o.SetFont("黑体", 12f);
            iTextSharp.text.Chunk projectChunk = o.CreateChunk(cache.strDwgcMC + "（" + cache.strDwgcBH + "）");
            o.AddInSection(o.AddChunk(label, projectChunk), section);


            iTextSharp.text.Table table = CreateHeaderTable(o);
            o.SetFont("仿宋_GB2312", 11);

            // Null becomes empty and single quotes are doubled, so A'1 is sent as A''1.
            string projectKey = (cache.strDwgcBH ?? string.Empty).Replace("'", "''");
            // The query has no ORDER BY, so items appear in the order the database returns them.
            System.Data.DataTable dtGrid = DataAccess.ReportQueries.GetDataTable(cache, "select * from LBS_SLIST where ProjectKey='" + projectKey + "' and sectionName='6'");
            foreach (System.Data.DataRow row in dtGrid.Rows)
            {
                strDW = row["Unit"].ToString();
                strNR = row["Descript"].ToString();
                strID = row["ItemID"].ToString();
                strGCL = row["QTY"].ToString();
                // An empty Cyj or Qyhj, including a DBNull whose ToString is empty, counts as 0.0;
                // any other text goes to double.Parse with the current culture and throws if it is
                // not a number.
                nDJ = double.Parse(row["Cyj"].ToString() == "" ? "0.0" : row["Cyj"].ToString());
                nHJ = double.Parse(row["Qyhj"].ToString() == "" ? "0.0" : row["Qyhj"].ToString());


                AddRow(o, strID, rowIndex, strNR, strDW, strGCL, nDJ, nHJ);
                rowIndex++;


                // On overflow the row just added is removed, the table is closed into the section
                // and a new page gets a fresh header; the str and n variables still hold this
                // item, so it is written again as row 1.
                if (o.FitPage(fitpageparam) == false)
                {
                    fitpageparam = 10;
                    o.DeleteLastRow();
                    rowIndex = 1;
                    o.AddInSection(table, section);
                    o.NewPage();
                    table = CreateHeaderTable(o);
                    o.SetFont("仿宋_GB2312", 11);
                    AddRow(o, strID, rowIndex, strNR, strDW, strGCL, nDJ, nHJ);
                    rowIndex++;
                }

            }
            // Adds the final table, which holds only the header when no rows matched.
            o.AddInSection(table, section);
            o.NewSectionPage(section);

            #endregion

        }
    }
}
