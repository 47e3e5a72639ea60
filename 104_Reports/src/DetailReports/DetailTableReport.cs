/*
 * Builds appendix one of a PDF report: a titled section with a 7-column table of each checked fee
 * record for the current project, split across pages by hand. WriteDetailSection runs one query
 * and writes each record at rowindex through FillRecord2, then asks FitPage whether the page still
 * has room. When it does not, the row just written is removed, the table is added to the section,
 * and a fresh table on a new page receives the same record. Row 0 of every table holds the header
 * from CreateDetailTable.
 */
using System;
using System.Linq;
using ElvaLio;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.OleDb;
using DataAccess;


namespace DetailReports
{
    class DetailTableReport
    {        
        #region 前面附录一
	    private static iTextSharp.text.Table CreateDetailTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("宋体", 10, 1);
            float[] widths = new float[] { 1, 4, 4, 2, 2, 2, 2 };

            iTextSharp.text.Table table = o.CreateTable(7, widths);

            o.AddToCell("序号", 0, 0, 1, 1, 1);
            o.AddToCell("工作内容", 0, 1, 1, 1, 1);
            o.AddToCell("计取基础说明", 0, 2, 1, 1, 1);
            o.AddToCell("工程类别", 0, 3, 1, 1, 1);
            o.AddToCell("计取基数（万元）", 0, 4, 1, 1, 1);
            o.AddToCell("计价标准", 0, 5, 1, 1, 1);
            o.AddToCell("设计费（万元）", 0, 6, 1, 1, 1);

            return table;
        }
        #endregion

        #region  前面附录一显示赋值
		/// <summary>
		/// Writes one record into the given row; the numbers are printed with default double
		/// formatting and no rounding, and an alignment argument of 0 means left and 2 means right,
		/// as the trailing notes mark.
		/// </summary>
		private static void FillRecord2(Alvorio.ZTB.Core.PDFGenerate o, int index, int row, string content, string basis, string category, double baseAmount, double standard, double fee)
        {
            o.AddToCell(index.ToString(), row, 0, 1, 1, 1, 1);
            o.AddToCell(content, row, 1, 1, 1, 0, 1);//居左
            o.AddToCell(basis, row, 2, 1, 1, 1, 1);
            o.AddToCell(category, row, 3, 1, 1, 1, 1);
            o.AddToCell(baseAmount.ToString(), row, 4, 1, 1, 2, 1);//右
            o.AddToCell(standard.ToString(), row, 5, 1, 1, 2, 1);
            o.AddToCell(fee.ToString(), row, 6, 1, 1, 2, 1);

        }
        #endregion

        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 添加明细项
	    public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate o, GlobalCache GlobalCache)
        {

            //表格序号
            int i = 1;
            //工作内容(表格项)
            string NEIRONG;
            //计费基础
            string JIBESHUOMING;
            //工程类别
            string GONGCHENGLEIBIE;
            //计费基金（万元）
            double JIJI;
            //计费标准
            double BIAOZHUN;
            //服务费用
            double accounting;

            #region 表section一

            // Starts at 1 because row 0 holds the header.
            int rowindex = 1; 

            iTextSharp.text.Section section2 = o.CreateSection("附录一  设计费率计算表", 1, GlobalCache.chap);

            o.SetFont("宋体", 16, 1);
            o.AddInSection(o.CreateParagraph(1, "附录一  设计费率计算表"), section2);

            o.SetFont("宋体", 12, 1);
            Phrase str1 = o.CreatePhrase("工程名称：");
            o.SetFont("Times New Roman", 12);
            Chunk name2 = o.CreateChunk(GlobalCache.strDwgcMC + "（项目编号：" + GlobalCache.strDwgcBH + "）");
            o.AddInSection(o.AddChunk(str1, name2), section2);

            // One-element array used as a changeable room threshold for FitPage: 50 before the
            // first page break and 10 after it.
            float[] row3 = new float[] { 50f };

            iTextSharp.text.Table dtable2 = CreateDetailTable(o);
            o.SetFont("宋体", 11);

            //判断添加项：是否完成项chkStatus==1
			System.Data.DataTable dt = DataAccessHelper.ExecuteDataset1(GlobalCache, "select XIANGMUBH,GONGZUONEIRONG,JIBENSHUOMING,GONGCHENGLEIBIE,JICHUSHUZHI,JIJIDIANBIAO,SHEJIFY from zbytb_pbqs_report_fyxs where XIANGMUBH='" + SqlText(GlobalCache.strDwgcBH) + "' and (chkStatus=1 or chkStatus='1')");

			foreach (System.Data.DataRow dr in dt.Rows)
            {              
                // Columns are selected in upper case but read in mixed case; DataRow lookup falls
                // back to case-insensitive names, so both spellings resolve.
                NEIRONG = dr["GongZuoNeiRong"].ToString();
                JIBESHUOMING = dr["JiBenshuoming"].ToString();
                GONGCHENGLEIBIE = dr["GongChengLeiBie"].ToString();
                JIJI = double.Parse(dr["JiChuSHuZhi"].ToString()==""?"0":dr["JiChuSHuZhi"].ToString());
                BIAOZHUN = double.Parse(dr["JiJidianBiao"].ToString()==""?"0":dr["JiJidianBiao"].ToString());
                accounting = double.Parse(dr["SheJify"].ToString()==""?"0":dr["SheJify"].ToString());

                FillRecord2(o, i, rowindex, NEIRONG, JIBESHUOMING, GONGCHENGLEIBIE, JIJI, BIAOZHUN, accounting);
                rowindex++;

                //判断当前页面是否还能放得下下一条数据，如果不能则保存当前页面
                if (!o.FitPage((float)row3.GetValue(0)))
                {
                    row3.SetValue(10f, 0);
                    // Example: if record 3 no longer fits, its row is deleted, the table holding
                    // records 1 and 2 goes into the section, and record 3 is rewritten as row 1 of
                    // a new table; i is unchanged, so it keeps number 3.
                    o.DeleteLastRow();

                    rowindex = 1;
                    //当前页面对应的表担加到section中
                    o.AddInSection(dtable2, section2);
                    //新建页面
                    o.NewPage();
                    //生成新表
                    dtable2 = CreateDetailTable(o);
                    // Reset because CreateDetailTable leaves the font at bold 10 for the header.
                    o.SetFont("宋体", 11);
                    FillRecord2(o, i, rowindex, NEIRONG, JIBESHUOMING, GONGCHENGLEIBIE, JIJI, BIAOZHUN, accounting);
                    rowindex++;
                }

                i++;
            }

            //当前页面对应的表担加到section中
            o.AddInSection(dtable2, section2);

            o.NewSectionPage(section2);

            #endregion
        }
        #endregion
    }
}
