/*
 * Builds appendix two of a PDF report: a titled section with an 11-column table of fee figures for
 * the current project, closed by a totals row. WriteSummarySection reads the checked parent rows
 * of the project. For each parent it runs a second query for rows whose ORDERNUM starts with the
 * parent's, then writes one parent row followed by one row per match. CreateSummaryTable supplies
 * the header, and every cell goes through the shared PDFGenerate object, so the order of the
 * AddToCell2 calls decides which column each value lands in. Seven running sums taken from parent
 * rows only feed the final 合计 row.
 */
using System;
using System.Linq;
using ElvaLio;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.OleDb;
using DataAccess;


namespace CM7JIk42AR5x4ffhFJ
{
    class SummaryTableReport
    {        
        #region 前面附录二
	    /// <summary>
	    /// Sets the header font, creates an 11-column table whose second column is four times as
	    /// wide as the others, and writes the eleven header cells through o rather than to the
	    /// table directly; it leaves the font at bold 10, so callers reset it before writing body
	    /// cells.
	    /// </summary>
	    private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("宋体", 10, 1);
            float[] widths = new float[] { 1, 4, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

            iTextSharp.text.pdf.PdfPTable table = o.CreatePDFTable(11, widths);//创建表格

            // PdfPTable repeats this one header row at the top of each page the table runs onto.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工作内容");
            o.AddToCell2("工程类别");
            o.AddToCell2("计取基数（万元）");
            o.AddToCell2("专业负责人");
            o.AddToCell2("校核人");
            o.AddToCell2("审核人");
            o.AddToCell2("审定人");
            o.AddToCell2("法定代表人");
            o.AddToCell2("专业设计费（万元）");
            o.AddToCell2("备    注");
            

            return table;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes the empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region  前面附录二赋值
		public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate o, GlobalCache s)
        {

            // Numbers parent rows 1, 2, 3 and so on; child rows get no number of their own.
            int a = 1;//表格序号
            string biao2GONGZUONEIRONG;
            
            double biao2GONGCHOUGAISUANTEZHI;
            double biao2SHOUJILV;
            double biao2ZHUANYEFUZHEN;
            double biao2JIAOHE;
            double biao2SHENHE;
            double biao2SHENDING;
            double biao2FADING;
            double biao2ACCOUNTING;
            // The seven sums start at zero and collect parent-row values only, so a project with
            // no checked rows still gets a totals row, showing zeros.
            double totalj = 0;
            double janotherTypeOfFec = 0;
            double jpjaotong = 0;
            double jpwumang = 0;
            double jpdianli = 0;
            double jpliushui = 0;
            double jpfadian = 0;

            iTextSharp.text.Section section3;
            section3 = o.CreateSection("附录二  各专业设计费率计算表", 1, s.chap);

            o.SetFont("宋体", 18, 1);
            o.AddInSection(o.CreateParagraph(1, "附录二  各专业设计费率计算表"), section3);
            o.SetFont("宋体", 9);
            Phrase str1 = o.CreatePhrase("工程名称：");
            Chunk name2 = o.CreateChunk(s.strDwgcMC + "（项目编号：" + s.strDwgcBH + "）");
            o.AddInSection(o.AddChunk(str1, name2), section3);


			//创建表格，并设置好表头
			iTextSharp.text.pdf.PdfPTable table2 = CreateSummaryTable(o);
	
			
			// Back to regular size 9 for body cells, since CreateSummaryTable left the font at
			// bold 10; the query that follows sorts rows with an empty or null ORDERNUM as
			// '99999', so they come after numbered ones, then by content and amounts.
			o.SetFont("宋体", 9);
		
			//初始化表格内容
			System.Data.DataTable di = DataAccessHelper.ExecuteDataset1(s, "select ORDERNUM,GongZuoNeiRong,GongChengLeiBie,GongChouGaiSuanTeZheng,ShouJiLv,ZhuanYeFuZhen,JiaoHe,ShenHe,ShenDing,FaDing,accounting from zbytb_pbqs_report_fyxs_c where XIANGMUBH='" + SqlText(s.strDwgcBH) + "' and (chkStatus=1 or chkStatus='1') ORDER BY case when (ORDERNUM='' or ORDERNUM is null) then '99999' else ORDERNUM end ASC, GongZuoNeiRong,GongChouGaiSuanTeZheng,ShouJiLv,ZhuanYeFuZhen,JiaoHe,ShenHe,ShenDing,FaDing,accounting ");

			//全部数据对应情况下，计算统计值         
			foreach (System.Data.DataRow dr in di.Rows)
            {
                biao2GONGZUONEIRONG = dr["GongZuoNeiRong"].ToString();
                // An empty string, which a database null also gives through ToString, is read as
                // 0; any other text that is not a number makes double.Parse throw, which ends the
                // whole section.
                biao2GONGCHOUGAISUANTEZHI = double.Parse(dr["GongChouGaiSuanTeZheng"].ToString() == "" ? "0" : dr["GongChouGaiSuanTeZheng"].ToString());
                biao2SHOUJILV = double.Parse(dr["ShouJiLv"].ToString() == "" ? "0" : dr["ShouJiLv"].ToString());
                biao2ZHUANYEFUZHEN = double.Parse(dr["ZhuanYeFuZhen"].ToString() == "" ? "0" : dr["ZhuanYeFuZhen"].ToString());
                biao2JIAOHE = double.Parse(dr["JiaoHe"].ToString() == "" ? "0" : dr["JiaoHe"].ToString());
                biao2SHENHE = double.Parse(dr["ShenHe"].ToString() == "" ? "0" : dr["ShenHe"].ToString());
                biao2SHENDING = double.Parse(dr["ShenDing"].ToString() == "" ? "0" : dr["ShenDing"].ToString());
                biao2FADING = double.Parse(dr["FaDing"].ToString() == "" ? "0" : dr["FaDing"].ToString());
                biao2ACCOUNTING = double.Parse(dr["accounting"].ToString() == "" ? "0" : dr["accounting"].ToString());          
                // Example: a parent with ShouJiLv 2.5 and an empty ZhuanYeFuZhen adds 2.5 to
                // totalj and 0 to janotherTypeOfFec; totalj ends up in the last column of the
                // totals row.
                totalj += biao2SHOUJILV;         
                janotherTypeOfFec += biao2ZHUANYEFUZHEN;
                jpjaotong += biao2JIAOHE;
                jpwumang += biao2SHENHE;
                jpdianli += biao2SHENDING;
                jpliushui += biao2FADING;
                jpfadian += biao2ACCOUNTING;
                //初始化DataTable数据
                int b = 1;
                string biao2S = "";
                string biao2PTYPE = "";
               
                double SA3;
                double SA4;
                double SA5;
                double SA6;
                double SA7;
                double SA8;
                double SA9;
				// Fetches every checked project row whose ORDERNUM starts with the parent's, which
				// includes any row whose ORDERNUM equals it; an empty ORDERNUM gives the pattern
				// '%', matching every checked row of the project.
				System.Data.DataTable dt = DataAccessHelper.ExecuteDataset1(s, "select GongZuoNeiRong,PersonType,ZhuanYeFuZhen,JiaoHe,ShenHe,ShenDing,FaDing,GongChouGaiSuanTeZheng,accounting from zbytb_pbqs_report_fyxs_c where ORDERNUM like '" + SqlText(dr["ORDERNUM"].ToString()) + "%' and XIANGMUBH='" + SqlText(s.strDwgcBH) + "' and (chkStatus=1 or chkStatus='1')");
				//初始化负责，将每行有几个负责人读出
				b += dt.Rows.Count;

                // b is 1 plus the number of child rows and is passed with the sequence number; the
                // child rows below write only 10 cells each in an 11-column table, leaving the
                // first column to this cell.
                o.AddToCell2(a.ToString(), b, 1);
                o.AddToCell2_Left(biao2GONGZUONEIRONG, 1, 1);
                o.AddToCell2(dr["GongChengLeiBie"].ToString());

                //以下只是数字右对齐
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2GONGCHOUGAISUANTEZHI, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2ZHUANYEFUZHEN, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2JIAOHE, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2SHENHE, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2SHENDING, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2FADING, 2).ToString()), 1, 1);
                o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2ACCOUNTING, 2).ToString()), 1, 1);

                // Parent rows always write eleven cells in this order: the amounts from
                // GongChouGaiSuanTeZheng through accounting, then ShouJiLv last, using plain
                // AddToCell2 rather than the right-aligned variant.
                o.AddToCell2(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(biao2SHOUJILV, 2).ToString()));
                // Child values are only displayed; unlike parent values, they never reach the
                // totals.
                foreach (System.Data.DataRow dr1 in dt.Rows)
                {
                    biao2S = dr1["GongZuoNeiRong"].ToString();
                    biao2PTYPE = dr1["PersonType"].ToString();
                    SA3 = double.Parse(dr1["GongChouGaiSuanTeZheng"].ToString() == "" ? "0" : dr1["GongChouGaiSuanTeZheng"].ToString());
                    SA4 = double.Parse(dr1["ZhuanYeFuZhen"].ToString() == "" ? "0" : dr1["ZhuanYeFuZhen"].ToString());
                    SA5 = double.Parse(dr1["JiaoHe"].ToString() == "" ? "0" : dr1["JiaoHe"].ToString());
                    SA6 = double.Parse(dr1["ShenHe"].ToString() == "" ? "0" : dr1["ShenHe"].ToString());
                    SA7 = double.Parse(dr1["ShenDing"].ToString() == "" ? "0" : dr1["ShenDing"].ToString());
                    SA8 = double.Parse(dr1["FaDing"].ToString() == "" ? "0" : dr1["FaDing"].ToString());
                    SA9 = double.Parse(dr1["accounting"].ToString() == "" ? "0" : dr1["accounting"].ToString());
                    
                    o.AddToCell2_Left(biao2S, 1, 1);
                    o.AddToCell2(biao2PTYPE);

                    //以下只是数字右对齐
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA3, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA4, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA5, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA6, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA7, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA8, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SA9, 2).ToString()), 1, 1);
                    // The empty tenth cell fills the last column, where the parent row shows
                    // ShouJiLv.
                    o.AddToCell2("");

                }
                
                // Advances once per parent row, whatever the number of children.
                a++;      
            }
            //结尾补充空行个统计值
            o.AddToCell2("");
            // After an empty number cell and this label, two empty cells skip the category and
            // base-amount columns, so the seven sums line up under the same columns and in the
            // same order as the parent row.
            o.AddToCell2("合计");
            o.AddToCell2("");
            o.AddToCell2("");
         
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(janotherTypeOfFec, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jpjaotong, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jpwumang, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jpdianli, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jpliushui, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jpfadian, 2).ToString()), 1, 1);
            o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalj, 2).ToString()), 1, 1);
          

            // The table joins the section only after every row is written, and the section then
            // ends on a new page.
            o.AddInSection(table2, section3);
            o.NewSectionPage(section3);
        }
        #endregion
    }
}
