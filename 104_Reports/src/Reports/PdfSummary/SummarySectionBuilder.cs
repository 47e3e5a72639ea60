/*
 * Adds a summary section to the PDF through PDFGenerate. The section holds a title, the
 * strDwgcMC/strDwgcBH label line, and a six-column PdfPTable whose rows come from a query keyed on
 * strDwgcBH. CreateHeaderTable builds the table with a nested two-column table inside its header
 * row. AddSummarySection then appends six cells per data row in column order and adds the finished
 * table to the section once, at the end. Because HeaderRows is 1, iTextSharp repeats the header on
 * each page the table spans, so rows need no manual page-break handling.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace Reports.PdfSummary
{
    internal class SummarySectionBuilder
    {
		/// <summary>
		/// Sets its own header font (third argument 1), so the caller must set the body font again
		/// after calling it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 9, 1);
			float[] widths;
			widths = new float[]{1f,6 ,2 ,2 ,2 ,2};
			PdfPTable tab1 = o.CreatePDFTable(6, widths);
			// Marks the first row as a header that PdfPTable repeats at the top of every page the
			// table covers.
			tab1.HeaderRows=1;
			
			o.AddToCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1412));
			o.AddToCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147764));
			o.AddToCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(8430));
			o.AddToCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6600));
			
			// tab2 has two widths, matching the width 2 of each of the last two outer columns, and
			// it follows the four plain header cells.
			widths = new float[]{2 ,2};
			PdfPTable tab2 = o.CreatePDFTable(widths);
			tab2.AddCell(o.CreateCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(144802),1,2));
			tab2.AddCell(o.CreateCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(9094)));
			tab2.AddCell(o.CreateCell2(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6854)));
			o.AddToCell2(tab2,1,2);
			return tab1;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddSummarySection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
		{
			
			string codeFxdm = "";
			string strxh = "";
			string strType = "";
			double iRate = 0, iExcludeTitle = 0, iIncludeTitle = 0;
			
			Section section = o.CreateSection(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(63650),1,p.chap);
			
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404),18, 1);
			
			o.AddInSection(o.CreateParagraph(1, VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(63650)), section);
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 9);
			
			Phrase ph1 = o.CreatePhrase(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1508));
			Chunk c1 = o.CreateChunk(p.strDwgcMC + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1522) + p.strDwgcBH + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1528));
			o.AddInSection(o.AddChunk(ph1, c1), section);
			PdfPTable tab = CreateHeaderTable(o);
			
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 9);
			
			DataTable rs = RpRMhchdlRuA36W55m.ReportDataAccess.GetDataTable(p, VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147780) + (p.strDwgcBH ?? "").Replace("'", "''") + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147846));
			// Each counter numbers only rows of its own kind and never resets. For example, three
			// rows matching the iCount1 branch get its prefix plus 1, 2 and 3, even with other
			// rows between them.
			int iCount1 = 1, iCount2 = 1, iCount3 = 1;
			foreach (DataRow r in rs.Rows)
			{
				// The label strxh is chosen from one column's value: some values give a fixed
				// label, some a prefix plus a running counter, and some an empty label. A value
				// matching no branch leaves strxh as it was for the previous row, or empty before
				// the first row.
				if (r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1732))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1588);
				}
				else if( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1588))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(5376) + iCount1.ToString();
					iCount1 += 1;
				}else if ( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1912) ||  r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1918) ||  r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(129516) ||  r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(5834))
				{
					strxh = "";
				} else if ( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1906))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1670);
				}else if( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1670))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147888) + iCount2.ToString();
					iCount2 += 1;
				}else if( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1924))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1778);
				}else if(  r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147876)].ToString() == VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1778))
				{
					strxh = VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147896) + iCount3.ToString();
					iCount3 += 1;
				}
				
				codeFxdm = r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1594)].ToString();
				strType = r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6670)].ToString();
				// Empty or DBNull fields parse the fallback resource string; other text that
				// double.Parse cannot read under the current culture throws FormatException.
				iRate = double.Parse( r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6678)].ToString()== ""?VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868): r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6678)].ToString());
				iExcludeTitle = double.Parse(r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6686)].ToString() == "" ? VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868) : r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6686)].ToString());
				iIncludeTitle = double.Parse(r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6694)].ToString() == "" ? VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868) : r[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6694)].ToString());
				//开始输出
				o.AddToCell2(strxh);
				o.AddToCell2_Left(codeFxdm,1,1);
				o.AddToCell2(strType);

				// AwayFromZero rounds exact halves away from zero: a rate of 0.0625 becomes 0.063
				// (ToEven would give 0.062) and an amount of 1.125 becomes 1.13. The rounded text
				// then goes through ConvertJE.
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(iRate,3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(iExcludeTitle,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(iIncludeTitle,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

			}
			// The table joins the section only after all rows are added, so an empty result still
			// yields a header-only table.
			o.AddInSection(tab, section);
			o.NewSectionPage(section);
					
			
		}
    }
}
