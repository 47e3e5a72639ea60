/*
 * Adds a detail section to a PDF through PDFGenerate. The section holds a title, a label line
 * built from the GlobalCache fields strDwgcMC and strDwgcBH, and a seven-column table filled from
 * a query keyed on strDwgcBH. AddDetailSection drives the flow: CreateHeaderTable starts each
 * table and AddRow writes each data row. Font settings are kept in the PDFGenerate object, so
 * every SetFont call affects later cells. When a row does not fit on the page, the current table
 * is moved into the section and a fresh table is started on a new page.
 */
using System.Windows.Forms;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Reports.PdfDetail
{
	internal class DetailSectionBuilder
	{
        /// <summary>
        /// Sets its own font and passes 0 where AddRow passes iCount, so callers must set the body
        /// font again after calling it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Table CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
            o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 10, 1);
			float[] widths;
			widths = new float[]{1f,4 ,4 ,2 ,2 ,2 ,2};
			
			//创建表 7 列
			Table tab = o.CreateTable(7, widths);
			//第一行
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1412), 0, 0, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6556), 0, 1, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(17280), 0, 2, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6592), 0, 3, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6600), 0, 4, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6608), 0, 5, 1, 1, 1);
			o.AddToCell(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6622), 0, 6, 1, 1, 1);
			return tab;
		}
        /// <summary>
        /// The first column shows iRow, not iCount, and numbers are printed with ToString under the
        /// current culture, without rounding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddRow(Alvorio.ZTB.Core.PDFGenerate o, int iRow, int iCount, string codeFxdm, string strType, string strName, double iRate, double iExcludeTitle, double iIncludeTitle)
			{
				o.AddToCell(iRow.ToString(), iCount, 0, 1, 1, 1,1);
				o.AddToCell(codeFxdm, iCount, 1, 1, 1, 0,1);
				o.AddToCell(strType, iCount, 2, 1, 1, 1,1);
				o.AddToCell(strName, iCount, 3, 1, 1, 1,1);
				o.AddToCell(iRate.ToString(), iCount, 4, 1, 1, 2,1);
				o.AddToCell(iExcludeTitle.ToString(), iCount, 5, 1, 1, 2,1);
				o.AddToCell(iIncludeTitle.ToString(), iCount, 6, 1, 1, 2,1);
			}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddDetailSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
		{
			// iRow numbers rows across the whole section and never resets, while iCount counts
			// rows within the current table and restarts at 1 after each page break.
			int iRow = 1;
			string codeFxdm, strType, strName;
			double iRate, iExcludeTitle, iIncludeTitle;
			iRate = 0;
			iExcludeTitle = 0;
			iIncludeTitle = 0;
			
			int iCount = 1;
			iTextSharp.text.Section section = o.CreateSection(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147970), 1,p.chap);
			
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(5276), 16, 1);
			
			o.AddInSection(o.CreateParagraph(1, VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147970)), section);
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(5276), 12, 1);
			
			Phrase ph1 = o.CreatePhrase(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1508));
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(5284), 12);
			Chunk c1 = o.CreateChunk(p.strDwgcMC + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1522) + p.strDwgcBH + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1528));
			o.AddInSection(o.AddChunk(ph1, c1), section);
			
			float iFit = 50f;
			Table tab = CreateHeaderTable(o);
			
			// Needed because CreateHeaderTable left its header font (size 10, third argument 1) in
			// place.
			o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 11);
			
			// Single quotes in strDwgcBH are doubled, as SQL string literals require, and a null
			// value becomes an empty string before concatenation.
			DataTable rs = RpRMhchdlRuA36W55m.ReportDataAccess.GetDataTable(p, VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(147994) + (p.strDwgcBH ?? "").Replace("'", "''") + VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(8812));
			foreach (DataRow dr in rs.Rows)
			{
				codeFxdm = dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1594)].ToString();
				strType = dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6658)].ToString();
				strName = dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6670)].ToString();
				// DBNull.ToString yields an empty string, so null and empty fields both parse the
				// fallback resource string; other text that double.Parse cannot read under the
				// current culture throws FormatException.
				iRate = double.Parse( dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6678)].ToString()== ""?VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868): dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6678)].ToString());
				iExcludeTitle = double.Parse(dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6686)].ToString() == "" ? VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868) : dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6686)].ToString());
				iIncludeTitle = double.Parse(dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6694)].ToString() == "" ? VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1868) : dr[VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(6694)].ToString());

				AddRow(o, iRow ,iCount, codeFxdm, strType, strName,iRate, iExcludeTitle, iIncludeTitle);
				iCount++;

				// FitPage gets 50 until the first break, then 10. Example: if row 5 does not fit,
				// it is deleted and rows 1–4 go into the section. A new page and table then start,
				// row 5 becomes body row iCount 1, and iCount ends at 2.
				if ( !o.FitPage(iFit) )
				{
					iFit = 10;
					o.DeleteLastRow();
					iCount = 1;
					o.AddInSection(tab, section);
					o.NewPage();
					tab = CreateHeaderTable(o);
					
					o.SetFont(VY7ysmB8jiQ8S7NbJbD.ResourceStrings.gyJssuxGE0(1404), 11);
					AddRow(o, iRow ,iCount, codeFxdm, strType, strName,iRate, iExcludeTitle, iIncludeTitle);
					iCount++;
				}
				iRow += 1;
			}
			// The last table is added only here, so an empty result still adds a header-only
			// table.
			o.AddInSection(tab, section);
			o.NewSectionPage(section);
		}
    }
}
