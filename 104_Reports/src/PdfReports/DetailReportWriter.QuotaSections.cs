/*
 * Writes two PDF sections with the same layout: a large title, a line built from the cache's
 * strDwgcMC and strDwgcBH, and a five-column table filled from a cached query keyed by strDwgcBH.
 * Each header helper builds the table and its bold header row, and the helpers differ only in the
 * third label. Each public method then adds one row per query row and places the finished table in
 * its section. Cells are appended through the PDFGenerate instance without naming a table, so the
 * header table must exist before any row cells are added.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public partial class DetailReportWriter
	{
		/// <summary>
		/// Leaves the font bold after the header labels, so callers switch back to regular 9-point
		/// before adding rows. Widths are relative and sum to 14.5, so the third column gets 6/14.5
		/// of the width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateDetailHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(StringTable.Get(0), 9, Font.BOLD);
			float[] widths = new float[] { 1f, 4f, 6f, 1.5f, 2f };
			var table = o.CreatePDFTable(5, widths);
			table.HeaderRows = 1; // 表格的前n行为头部(即在跨页时，前n行的内容会被在下一页中重复输出)

            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(4180));
            o.AddToCell2(StringTable.Get(4192));
            o.AddToCell2(StringTable.Get(4204));
            o.AddToCell2(StringTable.Get(4354));
            
            return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			string chapIn = null;
			string strDFK = null;
			double dwgcsl = 0;
			double dFKbl = 0;
			double dblsj = 0;
			Section sectionTgXj = o.CreateSection(StringTable.Get(8442), 1, s.chap);
			o.SetFont(StringTable.Get(0), 18, Font.BOLD);
			o.AddInSection(o.CreateParagraph(1, StringTable.Get(8442)), sectionTgXj);
			
			o.SetFont(StringTable.Get(0), 9); 
            Phrase p = o.CreatePhrase(StringTable.Get(232));
            Chunk c = o.CreateChunk(s.strDwgcMC + StringTable.Get(246) + s.strDwgcBH + StringTable.Get(252));
            o.AddInSection(o.AddChunk(p, c), sectionTgXj);

			// Must come before the loop, because AddToCell2 takes no table argument and the data
			// cells follow the header cells just written.
			PdfPTable xjtable = CreateDetailHeaderTable(o);
			o.SetFont(StringTable.Get(0), 9);
			// The query is strings 14014 and 8624 joined around strDwgcBH. An empty result leaves
			// a table with only its header row.
			DataTable dt = CacheQuery.ReadTable(s, StringTable.Get(14014) + s.strDwgcBH + StringTable.Get(8624));
			foreach (DataRow row in dt.Rows)
			{
                strDFK = row[StringTable.Get(414)].ToString();
                chapIn = row[StringTable.Get(422)].ToString();
                dwgcsl = Convert.ToDouble(row[StringTable.Get(4304)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4304)].ToString());
                dFKbl = Convert.ToDouble(row[StringTable.Get(4312)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4312)].ToString());
                dblsj = Convert.ToDouble(row[StringTable.Get(4320)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4320)].ToString());
                // A row whose chapIn equals the string at 496 gets blank quantity and rate cells,
                // and its amount is printed with plain ToString, unrounded.
                if (chapIn == StringTable.Get(496))
                {
                    o.AddToCell2(strDFK);
                    o.AddToCell2_Left(chapIn, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(dblsj.ToString(), 1, 1);
                }
                else
                {
                    o.AddToCell2(strDFK);
                    o.AddToCell2_Left(chapIn, 1, 1);
                    // AwayFromZero differs from the default banker's rounding at exact halves:
                    // 1.125 becomes 1.13 here, not 1.12. dFKbl goes to TrimDouble without
                    // rounding.
                    o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.TrimDouble(dFKbl), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblsj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                }

				
			}


			o.AddInSection(xjtable, sectionTgXj);
			o.NewSectionPage(sectionTgXj);
		}

		/// <summary>
		/// Same widths and font handling as CreateDetailHeaderTable; only the third label differs,
		/// string 4328 instead of 4192.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateSummaryHeaderTable(Alvorio.ZTB.Core.PDFGenerate o) 
		{
			o.SetFont(StringTable.Get(0), 9, Font.BOLD);
			float[] widths = new float[] { 1f, 4f, 6f, 1.5f, 2f };
			var table = o.CreatePDFTable(5, widths);
			table.HeaderRows = 1; // 表格的前n行为头部(即在跨页时，前n行的内容会被在下一页中重复输出)

            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(4180));
            o.AddToCell2(StringTable.Get(4328));
            o.AddToCell2(StringTable.Get(4204));
            o.AddToCell2(StringTable.Get(4354));
            
            return table;
		}

		/// <summary>
		/// Repeats WriteDetailSection's title, query and row rules, so a change to either must be
		/// copied to the other to keep the two sections alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			string chapIn = null;
			string strDFK = null;
			double dwgcsl = 0;
			double dFKbl = 0;
			double dblsj = 0;
			Section sectionTg = o.CreateSection(StringTable.Get(8442), 1, s.chap);
			o.SetFont(StringTable.Get(0), 18, Font.BOLD);
			o.AddInSection(o.CreateParagraph(1, StringTable.Get(8442)), sectionTg);
			
			o.SetFont(StringTable.Get(0), 9); 
            Phrase p = o.CreatePhrase(StringTable.Get(232));
            Chunk c = o.CreateChunk(s.strDwgcMC + StringTable.Get(246) + s.strDwgcBH + StringTable.Get(252));
            o.AddInSection(o.AddChunk(p, c), sectionTg);

			PdfPTable tgtable = CreateSummaryHeaderTable(o);
			o.SetFont(StringTable.Get(0), 9);
			DataTable dt = CacheQuery.ReadTable(s, StringTable.Get(14014) + s.strDwgcBH + StringTable.Get(8624));
			foreach (DataRow row in dt.Rows)
			{
                strDFK = row[StringTable.Get(414)].ToString();
                chapIn = row[StringTable.Get(422)].ToString();
                dwgcsl = Convert.ToDouble(row[StringTable.Get(4304)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4304)].ToString());
                dFKbl = Convert.ToDouble(row[StringTable.Get(4312)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4312)].ToString());
                dblsj = Convert.ToDouble(row[StringTable.Get(4320)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(4320)].ToString());
                if (chapIn == StringTable.Get(496))
                {
                    o.AddToCell2(strDFK);
                    o.AddToCell2_Left(chapIn, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(dblsj.ToString(), 1, 1);
                }
                else
                {
                    o.AddToCell2(strDFK);
                    o.AddToCell2_Left(chapIn, 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dwgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.TrimDouble(dFKbl), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblsj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                }

				
			}


			// The table joins the section only after its last row has been added.
			o.AddInSection(tgtable, sectionTg);
			o.NewSectionPage(sectionTg);
		}
	}
}
