/*
 * Builds a PDF section holding a six-column table of records read for the project code in the
 * global cache, split across pages. AddPagedTableSection creates the section and writes a title
 * and a scope line. CreateHeaderTable builds a table whose row 0 holds the column captions. Each
 * data row then goes through AddRow at a running row index. When FitPage returns false, the row
 * just written is deleted and the filled table is added to the section. A new page and a fresh
 * header table follow, and the row is written again there.
 */
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using Alvorio.ZTB.Core;

namespace PagedSections
{
    class PagedTableReport
    {
        /// <summary>
        /// 表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Table CreateHeaderTable(PDFGenerate o)
        {
            // Captions are bold at size 10. The caller sets size 11 again after each header table
            // is built.
            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 10, iTextSharp.text.Font.BOLD);
            // Widths are relative and sum to 13, so the second column gets 4/13 (about 31%) of the
            // table width and the first gets 1/13.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            Table table = o.CreateTable(6, widths);
            // Captions take row 0, one 1x1 cell per column, so data rows start at index 1.
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(8), 0, 0, 1, 1, Element.ALIGN_CENTER);
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(4014), 0, 1, 1, 1, Element.ALIGN_CENTER);
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(14622), 0, 2, 1, 1, Element.ALIGN_CENTER);
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(14640), 0, 3, 1, 1, Element.ALIGN_CENTER);
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(14652), 0, 4, 1, 1, Element.ALIGN_CENTER);
            o.AddToCell(ResourceStrings.ResourceStrings.GetString(14660), 0, 5, 1, 1, Element.ALIGN_CENTER);
            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddRow(PDFGenerate o, string xh, int iXuhao, string gcnr, string dw, string sl, double dj, double zj)
        {
            // Writes one row at index iXuhao: xh goes in column 0 and gcnr in column 1.
            o.AddToCell(xh, iXuhao, 0, 1, 1, Element.ALIGN_CENTER, 1);
            o.AddToCell(gcnr, iXuhao, 1, 1, 1, Element.ALIGN_LEFT, 1);
            o.AddToCell(dw, iXuhao, 2, 1, 1, Element.ALIGN_LEFT, 1);
            o.AddToCell(sl, iXuhao, 3, 1, 1, Element.ALIGN_LEFT, 1);
            // Both doubles use default ToString, so 12.5 is written as "12.5" under the current
            // culture.
            o.AddToCell(dj.ToString(), iXuhao, 4, 1, 1, Element.ALIGN_LEFT, 1);
            o.AddToCell(zj.ToString(), iXuhao, 5, 1, 1, Element.ALIGN_LEFT, 1);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddPagedTableSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            //记录序号
            int icnt = 1;
            //定义变量用于接受读出来的数据
            string strlistnumber, strgccallname, strunit, strAmount;//编号，名称，单位，数量
            double dbPrice;//单价
            //记录行数初始化
            int iRowCount = 55;
            //先在文档中添加一个Section
            iTextSharp.text.Section oSectionA = o.CreateSection(ResourceStrings.ResourceStrings.GetString(14668), 1, s.chap);

            //标题
            o.SetFont(ResourceStrings.ResourceStrings.GetString(8660), 16, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.ResourceStrings.GetString(14668)), oSectionA);
            //制表范围
            o.SetFont(ResourceStrings.ResourceStrings.GetString(8660), 12, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Phrase oPhraseA1 = o.CreatePhrase(ResourceStrings.ResourceStrings.GetString(232));

            o.SetFont(ResourceStrings.ResourceStrings.GetString(8668), 12);
            iTextSharp.text.Chunk oChunkA1 = o.CreateChunk(s.strDwgcMC + ResourceStrings.ResourceStrings.GetString(246) + s.strDwgcBH + ResourceStrings.ResourceStrings.GetString(252));
            o.AddInSection(o.AddChunk(oPhraseA1, oChunkA1), oSectionA);
            //表头
            Table oTable1 = CreateHeaderTable(o);

            o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 11);

            // A null project code becomes empty and single quotes are doubled before the code is
            // placed between two resource strings to form the query text.
            System.Data.DataTable tb1 = DataAccess.DataQueries.GetDataTable(s, ResourceStrings.ResourceStrings.GetString(14690) + (s.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(14760));
            foreach (System.Data.DataRow dr1 in tb1.Rows)
            {
                //取出每条记录的字段的值
                strgccallname = dr1[ResourceStrings.ResourceStrings.GetString(14768)].ToString();//序号
                strlistnumber = dr1[ResourceStrings.ResourceStrings.GetString(422)].ToString();//工程名称
                strunit = dr1[ResourceStrings.ResourceStrings.GetString(14776)].ToString();//单位
                strAmount = dr1[ResourceStrings.ResourceStrings.GetString(14788)].ToString();//数量
                // An empty price field is replaced by a resource string before double.Parse. Other
                // non-numeric text makes Parse throw, which ends the whole section.
                dbPrice = double.Parse(dr1[ResourceStrings.ResourceStrings.GetString(6398)].ToString() == "" ? ResourceStrings.ResourceStrings.GetString(408) : dr1[ResourceStrings.ResourceStrings.GetString(6398)].ToString());
                double DBTotalPrice = double.Parse (dr1[ResourceStrings.ResourceStrings.GetString(4302)].ToString() == "" ? ResourceStrings.ResourceStrings.GetString(408) : dr1[ResourceStrings.ResourceStrings.GetString(4302)].ToString());
                AddRow(o, strgccallname, icnt, strlistnumber, strunit, strAmount, dbPrice, DBTotalPrice);
                // icnt advances before the fit check, so on overflow the deleted row is the one
                // just written.
                icnt = icnt + 1;
                if (!o.FitPage(iRowCount))
                {
                    // The overflowing row is dropped and numbering restarts at 1. The full table
                    // is placed in the section before the page break.
                    iRowCount = 10;
                    o.DeleteLastRow();
                    icnt = 1;
                    o.AddInSection(oTable1, oSectionA);
                    o.NewPage();
                    oTable1 = CreateHeaderTable(o); o.SetFont(ResourceStrings.ResourceStrings.GetString(0), 11);
                    //添加行到下一个页面中
                    AddRow(o, strgccallname, icnt, strlistnumber, strunit, strAmount, dbPrice, DBTotalPrice);
                    icnt = icnt + 1;
                }
            }
            // Places the last, partly filled table. Rows written after the final page break are
            // added to the section only here.
            o.AddInSection(oTable1, oSectionA);
            o.NewSectionPage(oSectionA);
        }
    }
}
