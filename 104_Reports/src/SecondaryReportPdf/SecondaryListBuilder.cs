/*
 * Builds the eleventh chapter section: a five-column table of the unit projects under the current
 * unit-project code, giving sortid, name, amount, area and the code itself. BuildSecondarySection
 * writes the heading and intro, gets the header from CreateTitle, then queries the submitted rows
 * in sortid order and passes each to AddDataRow. Page overflow works row by row: the row that does
 * not fit is dropped, the table so far goes into the section, and a new page with a fresh header
 * table takes the row again. The number column shows the stored sortid, not a running counter.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data;
using ElvaLio;
namespace SecondaryReportPdf
{
    /// <summary>
    /// 项目施工范围
    /// </summary>
    partial class SecondaryListBuilder
    {
        public static void BuildSecondarySection(PDFGenerate oPdf, GlobalCache oGC)
        {
            // Row 0 is the header, so data rows start at 1 and restart there after every page
            // break.
            int iRowIndex = 1;
            Section s = oPdf.CreateSection("十一、项目施工范围", 1, oGC.chap);
            oPdf.SetFont(TitleFont, 16, Font.BOLD);
            oPdf.AddInSection(oPdf.CreateParagraph(1, "十一、项目施工范围"), s);
            oPdf.SetFont(TitleFont, 12, Font.BOLD);
            Phrase p1 = oPdf.CreatePhrase("		  ");
            oPdf.SetFont(KaiTi, 12);
            Chunk c1 = oPdf.CreateChunk(oGC.strDwgcMC + "（单位工程）" + oGC.strDwgcBH + "的项目承包依次单位情况如下：\r\n");
            oPdf.AddInSection(oPdf.AddChunk(p1, c1), s);
            Table t = CreateTitle(oPdf);

            // This threshold is passed to FitPage. It is 55 until the first page break and 10 on
            // every later page.
            float iRowHeight = 55f;
            oPdf.SetFont(TableFont, 11);
            // 循环数据库读取单位工程信息
            // 加入表控制首页换行
            DataTable dt = DataQueries.SelectSql(oGC, "select t.dwfbbbm, t.sortid, t.dwgcmc, t.skgs, t.sgmj from xmgl_dwgc t" +
                " where t.issubmit=1 and t.dwfbbbm='" + (oGC.strDwgcBH ?? "").Replace("'", "''") + "' order by t.sortid");
            // The code is put into the query with single quotes doubled, and a null code becomes
            // an empty string; only rows with issubmit=1 are read.
            foreach (DataRow dr in dt.Rows)
            {
                // The number shown is the stored sortid, so any gaps or repeats in sortid appear
                // in the table as they are.
                string xh = dr["sortid"].ToString();//序号
                string strdwmc = dr["dwgcmc"].ToString();//单位名称
                string strsgmj = dr["sgmj"].ToString();
                string strdwfbbbm = dr["dwfbbbm"].ToString();
                string strtzmoney = dr["skgs"].ToString();//投资金额
                // An empty skgs becomes 0, so "" gives 0 and "300" gives 300; any other
                // non-numeric text makes double.Parse throw.
                double skgs = double.Parse(strtzmoney == "" ? "0" : dr["skgs"].ToString());
                AddDataRow(ref oPdf, iRowIndex, xh, strdwmc, strsgmj, skgs, strdwfbbbm);
                iRowIndex++;
                // 判断是否超页
                if (!oPdf.FitPage(iRowHeight))
                {
                    // The overflowing row is dropped, the table is flushed and a new page with a
                    // fresh header is started. The same row, with the same sortid, is then
                    // rewritten as row 1.
                    iRowHeight = 10;
                    oPdf.DeleteLastRow();// 删除一个放不下的数据            
                    iRowIndex = 1;
                    oPdf.AddInSection(t, s);
                    oPdf.NewPage();
                    t = CreateTitle(oPdf);
                    oPdf.SetFont(TableFont, 11);
                    AddDataRow(ref oPdf, iRowIndex, xh, strdwmc, strsgmj, skgs, strdwfbbbm);
                    iRowIndex++;
                }
            }
            // 加到section                    
            oPdf.AddInSection(t, s);
            // The last table holds the rows added since the final page break and goes into the
            // section before NewSectionPage.
            oPdf.NewSectionPage(s);            
        }
        /// <summary>
        /// 建立表头{section输入}
        /// </summary>
        /// <param name="oPdf"></param>
        /// <returns></returns>
        protected static Table CreateTitle(PDFGenerate oPdf)
        {
            oPdf.SetFont(TableFont, 10, Font.BOLD);
            // The relative widths total 12, so the name column takes 4/12 of the table width.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            Table t = oPdf.CreateTable(5, widths);
            oPdf.AddToCell("序号", 0, 0, 1, 1, 1);
            oPdf.AddToCell("单位名称", 0, 1, 1, 1, 1);
            oPdf.AddToCell("投资金额", 0, 2, 1, 1, 1);
            oPdf.AddToCell("施工面积", 0, 3, 1, 1, 1);
            oPdf.AddToCell("备注", 0, 4, 1, 1, 1);
            return t;            
        }
        /// <summary>
        /// 写入数据(section)
        /// </summary>
        /// <param name="oPdf"></param>
        /// <param name="iRowIndex">行索引</param>
        protected static void AddDataRow(ref PDFGenerate oPdf,int iRowIndex,string xh, 
            string strdwmc, string strsgmj, double skgs, string strdwfbbbm)
        {
            oPdf.AddToCell(xh, iRowIndex, 0, 1, 1, 1, 1);
            oPdf.AddToCell(strdwmc, iRowIndex, 1, 1, 1, 0, 1);
            // The area and the amount are written under their own headings (投资金额 in column 2,
            // 施工面积 in column 3).
            oPdf.AddToCell(skgs.ToString(), iRowIndex, 2, 1, 1, 2, 1);
            oPdf.AddToCell(strsgmj, iRowIndex, 3, 1, 1, 0, 1);
            // The unit-project code fills the 备注 column.
            oPdf.AddToCell(strdwfbbbm, iRowIndex, 4, 1, 1, 0, 1);
        }
        
    }
}
