/*
 * Builds the fifteenth chapter section of the report: a five-column PDF table listing the unit
 * projects stored under the current unit-project code. BuildDrawingSection writes the heading and
 * intro line and gets the header row from CreateTitle. It then reads the submitted rows in sortid
 * order and hands each one to AddDataRow. When a row no longer fits, the row is removed, the
 * filled table is put in the section, and a new page with a fresh header table takes the row
 * again. PDFGenerate holds the current font and table, so SetFont must come before the cells it
 * styles.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data;
using ElvaLio;
namespace DrawingReportPdf
{
    /// <summary>
    /// 单位工程简介
    /// </summary>
    partial class DrawingListBuilder
    {
        public static void BuildDrawingSection(PDFGenerate oPdf, GlobalCache oGC)
        {
            // iSeq keeps counting across pages, while iRowIndex restarts at 1 on each new table
            // because row 0 holds the header.
            int iSeq = 1;
            int iRowIndex = 1;
            Section s = oPdf.CreateSection("十五、单位工程简介", 1, oGC.chap);
            oPdf.SetFont(TitleFont, 16, Font.BOLD);
            oPdf.AddInSection(oPdf.CreateParagraph(1, "十五、单位工程简介"), s);
            oPdf.SetFont(TitleFont, 12, Font.BOLD);
            Phrase p1 = oPdf.CreatePhrase("		  ");
            oPdf.SetFont(KaiTi, 12);
            Chunk c1 = oPdf.CreateChunk(oGC.strDwgcMC + "（单位工程）" + oGC.strDwgcBH + "简介情况如下：");
            oPdf.AddInSection(oPdf.AddChunk(p1, c1), s);
            Table t = CreateTitle(oPdf);
            // This threshold is passed to FitPage. It is 50 until the first page break and 10 on
            // every later page.
            float iRowHeight = 50f;
            oPdf.SetFont(TableFont, 11);
            // 循环数据库读取单位工程信息
            // 加入表控制首页换行
            DataTable dt = DataQueries.SelectSql(oGC,"select dwfbbbm,sortid, dwgcmc,skgs,sgmj,gcjztm,gzgd from xmgl_dwgc where issubmit=1 " +
                " and dwfbbbm='" + (oGC.strDwgcBH ?? "").Replace("'", "''") + "' order by sortid");
            // The code is put into the query with single quotes doubled, and a null code becomes
            // an empty string; only rows with issubmit=1 are read.
            foreach (DataRow dr in dt.Rows)
            {
                string strdwmc = dr["dwgcmc"].ToString();//单位名称               
                string strsgmj = dr["sgmj"].ToString();//施工面积
                string strgcjztm = dr["gcjztm"].ToString();//构筑物总面积               
                // An empty gcjztm becomes 0, so "" gives 0 and "12.5" gives 12.5; any other
                // non-numeric text makes double.Parse throw.
                double gcjztm = double.Parse(strgcjztm == "" ? "0" : dr["gcjztm"].ToString());
                string strgzgd = dr["gzgd"].ToString();//工作高度
                AddDataRow(ref oPdf, iRowIndex, iSeq, strdwmc,strsgmj, gcjztm, strgzgd);
                iRowIndex++;
                // 判断是否超页
                if (!oPdf.FitPage(iRowHeight))
                {
                    // The row just added is taken out and the table so far is flushed to the
                    // section. The same row is then rewritten as row 1 of a new table on the next
                    // page; iSeq is unchanged, so its number carries over.
                    iRowHeight = 10;
                    oPdf.DeleteLastRow();// 删除一个放不下的数据            
                    iRowIndex = 1;
                    oPdf.AddInSection(t, s);
                    oPdf.NewPage();
                    t = CreateTitle(oPdf);
                    oPdf.SetFont(TableFont, 11);
                    AddDataRow(ref oPdf, iRowIndex, iSeq, strdwmc, strsgmj, gcjztm, strgzgd);
                    iRowIndex++;
                }
                iSeq++;
            }
            // 加到section                    
            oPdf.AddInSection(t, s);
            // The last table holds the rows added since the final page break and is added to the
            // section before NewSectionPage and AddInChapter.
            oPdf.NewSectionPage(s);   
            oPdf.AddInChapter(oGC.chap, true);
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
            oPdf.AddToCell("施工面积", 0, 2, 1, 1, 1);
            oPdf.AddToCell("构筑物总面积", 0, 3, 1, 1, 1);
            oPdf.AddToCell("工作高度", 0, 4, 1, 1, 1);
            return t;
        }
        /// <summary>
        /// 写入数据(section)
        /// </summary>
        /// <param name="oPdf"></param>
        /// <param name="iRowIndex">行索引</param>
        /// <param name="iSeq">序号</param>
        protected static void AddDataRow(ref PDFGenerate oPdf,int iRowIndex,int iSeq,string strdwmc, 
            string strsgmj, double gcjztm, string strgzgd)
        {
            oPdf.AddToCell(iSeq.ToString(),iRowIndex,0,1,1,1,1);
            oPdf.AddToCell(strdwmc,iRowIndex,1,1,1,0,1);
            oPdf.AddToCell(strsgmj,iRowIndex,2,1,1,0,1);
            // gcjztm is written with double.ToString, so an empty source value shows as 0 and a
            // value such as 12.50 shows as 12.5.
            oPdf.AddToCell(gcjztm.ToString(),iRowIndex,3,1,1,2,1);
            oPdf.AddToCell(strgzgd,iRowIndex,4,1,1,0,1);            
        }
    }
}
