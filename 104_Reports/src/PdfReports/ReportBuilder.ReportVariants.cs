/*
 * Builds three variants of a PDF report section from database queries keyed on s.strDwgcBH. Each
 * public method creates a section, writes a size-18 heading and a size-9 caption built from
 * strDwgcMC and strDwgcBH, takes a three-column table from CreateHeaderTable, and appends three
 * cells per data row through o. It then adds the finished table to the section and starts a new
 * page. WriteSimpleReport and WriteRoundedReport number rows and fetch each value with a second
 * query, while WriteDetailedReport reads values from the row itself and nests filtered sub rows.
 * Every value spliced into query text passes through EscapeSql.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;


using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SQLite;

using System.Management;

using iTextSharp;
using iTextSharp.text.xml.simpleparser;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DotZLib;
using Alvorio.ZTB.Core;


namespace PdfReports
{
	partial class ReportBuilder
	{
		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, turning a'b
		/// into a''b. A null input comes back as null instead of throwing.
		/// </summary>
		static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns a three-column table whose first row holds the column titles. The cells are
		/// added through o rather than through the returned table, so callers must add cells in
		/// column order, three per row, as every loop here does.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9, 1);
			// Widths are relative, 1 + 5 + 2 = 8 units, so the columns take 12.5%, 62.5% and 25%
			// of the table width.
			float[]s=new float[]{1f,5f,2f};
			iTextSharp.text.pdf.PdfPTable x= o.CreatePDFTable(3,s);
			// Marks the first row as a header, which iTextSharp repeats at the top of each page
			// the table spans.
			x.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(8));
			o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(4014));
			o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(4052));
			return x;
		}

		/// <summary>
		/// Writes rows numbered 1, 2, 3 and so on, with a name and a value that is fetched per row
		/// by a second query and printed unrounded.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteSimpleReport(Alvorio.ZTB.Core.PDFGenerate o,ElvaLio.GlobalCache s)
		{
			double d;
			string mc;
			int i=1;
			iTextSharp.text.Section section= o.CreateSection(ResourceStrings.StringResources.r01QCFZLIL(4396),1,s.chap);
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.StringResources.r01QCFZLIL(4396)), section);

			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);
			iTextSharp.text.Phrase p = o.CreatePhrase(ResourceStrings.StringResources.r01QCFZLIL(232));
			iTextSharp.text.Chunk c = o.CreateChunk(s.strDwgcMC + ResourceStrings.StringResources.r01QCFZLIL(246) + s.strDwgcBH + ResourceStrings.StringResources.r01QCFZLIL(252));
			o.AddInSection(o.AddChunk(p,c), section);

			iTextSharp.text.pdf.PdfPTable tab= CreateHeaderTable(o);
			// CreateHeaderTable leaves the style-1 header font set, so the plain size-9 font is
			// restored before any data cell is added.
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);

			
			// The whole table is loaded into memory before any rows are written, and strDwgcBH is
			// escaped because it is spliced into the query text.
			System.Data.DataTable dt=DataAccess.DataAccessHelper.GetDataTable(s, ResourceStrings.StringResources.r01QCFZLIL(11636) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8272));
			foreach(System.Data.DataRow ro in dt.Rows)
			{
				mc=ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString();
				// GetValue runs twice for a non-empty result: once for the empty test and once for
				// the text that is parsed. An empty result is replaced by resource string 408
				// before parsing, and double.Parse uses the current culture and throws on text
				// that is not numeric.
				d=double.Parse(DataAccess.DataAccessHelper.GetValue(s, ResourceStrings.StringResources.r01QCFZLIL(11704) + EscapeSql(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString()) + ResourceStrings.StringResources.r01QCFZLIL(11776) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8746)).ToString() == ""?ResourceStrings.StringResources.r01QCFZLIL(408):DataAccess.DataAccessHelper.GetValue(s, ResourceStrings.StringResources.r01QCFZLIL(11704) + EscapeSql(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString()) + ResourceStrings.StringResources.r01QCFZLIL(11776) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8746)).ToString());
				// A row whose name matches resource 496 shows resource 4506 instead of its number,
				// but i still increases. For example, rows A, that row and B are labelled 1, the
				// 4506 text and 3.
				if(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(496))
				{
					o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(4506));
				}
				else
				{
					o.AddToCell2(i.ToString());
				}
				o.AddToCell2_Left(mc,1,1);
				// The value is printed with the default ToString format, so it keeps every digit
				// the double holds.
				o.AddToCell2_Right(d.ToString(),1,1);
				i++;
			}
			
			// The table is added only after every row is filled, and NewSectionPage follows so the
			// next report starts on a fresh page.
			o.AddInSection(tab,section);
			o.NewSectionPage(section);
		}

		/// <summary>
		/// Writes each row from its own columns, with no second query and no parsing, and expands
		/// rows that match a flag into sub rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDetailedReport(Alvorio.ZTB.Core.PDFGenerate o,ElvaLio.GlobalCache s)
		{
			iTextSharp.text.Section section= o.CreateSection(ResourceStrings.StringResources.r01QCFZLIL(4396),1,s.chap);
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.StringResources.r01QCFZLIL(4396)), section);

			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);
			iTextSharp.text.Phrase p = o.CreatePhrase(ResourceStrings.StringResources.r01QCFZLIL(232));
			iTextSharp.text.Chunk c = o.CreateChunk(s.strDwgcMC + ResourceStrings.StringResources.r01QCFZLIL(246) + s.strDwgcBH + ResourceStrings.StringResources.r01QCFZLIL(252));
			o.AddInSection(o.AddChunk(p,c),section);

			iTextSharp.text.pdf.PdfPTable tab= CreateHeaderTable(o);
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);
			
			{
				// The extra braces only limit the scope of dt.
				System.Data.DataTable dt=DataAccess.DataAccessHelper.GetDataTable(s, ResourceStrings.StringResources.r01QCFZLIL(11636) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8272));
				foreach(System.Data.DataRow ro in dt.Rows)
				{
					// Rows whose column 4830 equals resource 5118 get their own line followed by
					// child lines. All other rows take the else branch.
					if(ro[ResourceStrings.StringResources.r01QCFZLIL(4830)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(5118))
					{
						o.AddToCell2(ro[ResourceStrings.StringResources.r01QCFZLIL(414)].ToString());
						o.AddToCell2_Left(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString(),1,1);
						o.AddToCell2_Right(ro[ResourceStrings.StringResources.r01QCFZLIL(11806)].ToString(),1,1);
						
						// The query text depends only on strDwgcBH and not on ro, so it runs once
						// per matching parent row and every such parent lists the same sub rows.
						System.Data.DataTable dtSub= DataAccess.DataAccessHelper.GetDataTable(s, ResourceStrings.StringResources.r01QCFZLIL(11818) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8272));
						foreach(System.Data.DataRow ro1 in dtSub.Rows)
						{
							// Only sub rows whose column 11888 equals one of five resource values
							// are written. Any others are skipped and add no cells, which keeps
							// the three-cell rhythm intact.
							if(ro1[ResourceStrings.StringResources.r01QCFZLIL(11888)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(11896) || ro1[ResourceStrings.StringResources.r01QCFZLIL(11888)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(11906) || ro1[ResourceStrings.StringResources.r01QCFZLIL(11888)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(11916) || ro1[ResourceStrings.StringResources.r01QCFZLIL(11888)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(11926) || ro1[ResourceStrings.StringResources.r01QCFZLIL(11888)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(11936))
							{
								// The first cell joins the parent's 414 value, separator 4714 and
								// the child's 414 value, and the child's value comes from column
								// 4302 rather than 11806.
								o.AddToCell2(ro[ResourceStrings.StringResources.r01QCFZLIL(414)].ToString() + ResourceStrings.StringResources.r01QCFZLIL(4714) + ro1[ResourceStrings.StringResources.r01QCFZLIL(414)].ToString());
								o.AddToCell2_Left(ro1[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString(),1,1);
								o.AddToCell2_Right(ro1[ResourceStrings.StringResources.r01QCFZLIL(4302)].ToString(),1,1);
							}
							
						}
					}
					else
					{
						// Matches the simple report's special-row test, but other rows show column
						// 414 in place of a running counter.
						if(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(496))
						{
							o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(4506));
						}
						else
						{
							o.AddToCell2(ro[ResourceStrings.StringResources.r01QCFZLIL(414)].ToString());
						}
						o.AddToCell2_Left(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString(),1,1);
						o.AddToCell2_Right(ro[ResourceStrings.StringResources.r01QCFZLIL(11806)].ToString(),1,1);				
					}		
				}
			}
			o.AddInSection(tab,section);
			o.NewSectionPage(section);
		}

		/// <summary>
		/// Same row logic as WriteSimpleReport under title 4764, but each value is rounded to two
		/// decimals before it is written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteRoundedReport(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			double d;
			string mc;
			int i=1;
			iTextSharp.text.Section section= o.CreateSection(ResourceStrings.StringResources.r01QCFZLIL(4764),1,s.chap);
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.StringResources.r01QCFZLIL(4764)), section);

			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);
			iTextSharp.text.Phrase p = o.CreatePhrase(ResourceStrings.StringResources.r01QCFZLIL(232));
			iTextSharp.text.Chunk c = o.CreateChunk(s.strDwgcMC + ResourceStrings.StringResources.r01QCFZLIL(246) + s.strDwgcBH + ResourceStrings.StringResources.r01QCFZLIL(252));
			o.AddInSection(o.AddChunk(p,c),section);

			iTextSharp.text.pdf.PdfPTable tab= CreateHeaderTable(o);
			o.SetFont(ResourceStrings.StringResources.r01QCFZLIL(0), 9);
			
			System.Data.DataTable dt=DataAccess.DataAccessHelper.GetDataTable(s, ResourceStrings.StringResources.r01QCFZLIL(11636) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8272));
			foreach(System.Data.DataRow ro in dt.Rows)
			{
				mc=ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString();
				d=double.Parse(DataAccess.DataAccessHelper.GetValue(s, ResourceStrings.StringResources.r01QCFZLIL(11704) + EscapeSql(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString()) + ResourceStrings.StringResources.r01QCFZLIL(11776) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8746)).ToString() == ""?ResourceStrings.StringResources.r01QCFZLIL(408):DataAccess.DataAccessHelper.GetValue(s, ResourceStrings.StringResources.r01QCFZLIL(11704) + EscapeSql(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString()) + ResourceStrings.StringResources.r01QCFZLIL(11776) + EscapeSql(s.strDwgcBH) + ResourceStrings.StringResources.r01QCFZLIL(8746)).ToString());
				if(ro[ResourceStrings.StringResources.r01QCFZLIL(422)].ToString() == ResourceStrings.StringResources.r01QCFZLIL(496))
				{
					o.AddToCell2(ResourceStrings.StringResources.r01QCFZLIL(4506));
				}
				else
				{
					o.AddToCell2(i.ToString());
				}
				o.AddToCell2_Left(mc,1,1);
				// AwayFromZero sends exact midpoints away from zero, so 1.125 becomes 1.13 and
				// -1.125 becomes -1.13. The rounded text is then passed through ConvertJE.
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
				i++;
			}
			
			o.AddInSection(tab,section);
			o.NewSectionPage(section);
		}
	}
}
