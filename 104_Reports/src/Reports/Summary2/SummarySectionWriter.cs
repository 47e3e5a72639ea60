/*
 * Three static writers each add one section to the PDF chapter held in the shared cache `s.chap`,
 * using the `PDFGenerate` helper `o`. Each works in the same order: it creates the section, writes
 * a title in 18-point type and a heading line built from `s.strDwgcMC` and `s.strDwgcBH`, then
 * builds a table and fills its body from XML held in the cache. Last, it adds the table to the
 * section and starts a new page. Cell calls take no table argument, so only their order decides
 * where each cell lands, and every row must supply exactly as many cells as its table has columns.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.Common;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
namespace Reports.Summary2
{
	class SummarySectionWriter
	{
		/// <summary>
		/// Builds the empty six-column summary table and its header row. The widths 2:5:2:2:2:2 add
		/// up to 15, so the second column takes a third of the width. The header font set here
		/// stays active after return, which is why the caller sets the 9-point body font again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		private static PdfPTable CreateSummaryTable(PDFGenerate o)
		{
o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9 ,1); 
			float[] widths = new float[] { 2f, 5f,2f,2f,2f ,2f}; 
			PdfPTable tableSum = o.CreatePDFTable(6, widths);
			// With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
			// the table runs onto.
			tableSum.HeaderRows = 1; 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(13370) ); 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(87120) ); 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1390) ); 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(13378) ); 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(11128) ); 
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(11136) ); 
 
		    return tableSum; 
		}
		/// <summary>
		/// Writes the summary section: one row per matching element two levels below the node found
		/// in `s.doc_temp`, then a closing row with the rounded money total.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


		public static void WriteSummarySection(PDFGenerate o, PdfWriterDialog.GlobalCache s)
{
  iTextSharp.text.Section sect = o.CreateSection(StringResources.Strings.Lg8cQyxD2W(87760) , 1 ,s.chap);
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 18f ,1);
			o.AddInSection(o.CreateParagraph(1, StringResources.Strings.Lg8cQyxD2W(87760) ) , sect); 
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f);
iTextSharp.text.Phrase phrase_DWMC_SGBH = o.CreatePhrase(StringResources.Strings.Lg8cQyxD2W(944) );
iTextSharp.text.Chunk chunk_DWMC_SGBH = o.CreateChunk
(
 s.strDwgcMC 
 + StringResources.Strings.Lg8cQyxD2W(7796)  
 + s.strDwgcBH 
 + StringResources.Strings.Lg8cQyxD2W(7802) 
);
			o.AddInSection(o.AddChunk(phrase_DWMC_SGBH, chunk_DWMC_SGBH ) , sect); 
		    PdfPTable tableSum = CreateSummaryTable( o);

			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f); 
			XmlNode node_fb = s.doc_temp.SelectSingleNode(StringResources.Strings.Lg8cQyxD2W(87270) );
			decimal dMoneySum = 0;
			// Every child is cast to XmlElement, so a text or comment child here would throw
			// InvalidCastException.
			foreach (XmlNode node_FHJ in node_fb.ChildNodes)
			{
				XmlElement element_FHJ = (XmlElement) node_FHJ;
				if(element_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(2438) ) ==  StringResources.Strings.Lg8cQyxD2W(1358) )
				{
					// Inner elements are filtered on the same attribute as their parent but must
					// match a different value.
					foreach (XmlElement eleSG in node_FHJ.SelectNodes(StringResources.Strings.Lg8cQyxD2W(87646) ))
					{
						if(eleSG.GetAttribute(StringResources.Strings.Lg8cQyxD2W(2438) ) ==  StringResources.Strings.Lg8cQyxD2W(1292) )
						{
							// Each child of a matching element becomes one table row of six cells.
							// The money attribute is added to the running sum but is not printed
							// in the row.
							foreach (XmlElement ele_FHJ in eleSG.ChildNodes)
							{
								o.AddToCell2(ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(87688) ));
								o.AddToCell2_Left(ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(124802) ));
								o.AddToCell2(ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1228) ));
								o.AddToCell2_Right(ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1236) ));
								o.AddToCell2_Right("");
                                // An empty attribute is replaced with a fallback string before
                                // conversion; any other non-numeric text makes Convert.ToDecimal
                                // throw FormatException.
                                dMoneySum += Convert.ToDecimal(ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(4818) ) == "" ? StringResources.Strings.Lg8cQyxD2W(1874) : ele_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(4818) ));	
								o.AddToCell2_Right("");
							}
						}

					}
				}
			}
			// The arguments 1 and 5 go to the helper along with the label; together with the
			// single value cell that follows, they must fill the six columns.
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1880) , 1 ,5);
			// Rounds half away from zero to two places before formatting, so a sum of 12.345
			// becomes 12.35, not the banker's-rounding result 12.34.
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round( dMoneySum ,2,MidpointRounding.AwayFromZero).ToString()));
			o.AddInSection(tableSum, sect);
			o.NewSectionPage(sect);
		}
	}
}
namespace Reports.Detail {
	class DetailSectionWriter
	{
		/// <summary>
		/// The row counter is shared by every call and every recursion level, so it numbers rows
		/// across the whole nested walk.
		/// </summary>
		static int rowNumber = 1;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		static PdfPTable CreateDetailTable(PDFGenerate o, PdfWriterDialog.GlobalCache s)
		{
o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9 ,1);
			// Widths add up to 17, which gives the second column six seventeenths of the table.
			float[] widths = new float[] { 1f,6f,2f,2f,2f ,2f, 2f};
			PdfPTable tableSum = o.CreatePDFTable(7, widths);
			tableSum.HeaderRows = 1;
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(880) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1382) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1390) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1398) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(11128) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(11136) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(900) );
		    return tableSum;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


		public static void WriteDetailSection(PDFGenerate o, PdfWriterDialog.GlobalCache s)
{
  iTextSharp.text.Section sect = o.CreateSection(StringResources.Strings.Lg8cQyxD2W(85854) , 1 ,s.chap);;
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 18f ,1);
			o.AddInSection(o.CreateParagraph(1, StringResources.Strings.Lg8cQyxD2W(85854) ) , sect); 
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f);
iTextSharp.text.Phrase phrase_DWMC_SGBH = o.CreatePhrase(StringResources.Strings.Lg8cQyxD2W(944) );
iTextSharp.text.Chunk chunk_DWMC_SGBH = o.CreateChunk
(
 s.strDwgcMC 
 + StringResources.Strings.Lg8cQyxD2W(7796)  
 + s.strDwgcBH 
 + StringResources.Strings.Lg8cQyxD2W(7802) 
);
			o.AddInSection(o.AddChunk(phrase_DWMC_SGBH, chunk_DWMC_SGBH ) , sect); 

		    PdfPTable tableSum = CreateDetailTable( o,s);

			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f); 
			// Resetting here makes each detail section start numbering at 1 rather than continuing
			// from an earlier run.
			rowNumber = 1; 

			XmlNode node_fb = s.ReadNode_Temp(StringResources.Strings.Lg8cQyxD2W(85870) );
		    // When the node is absent, the method returns before the table is added or a new page
		    // is started, so the section keeps only its title and heading line.
		    if (node_fb == null) return;
			ArrayList list = new ArrayList();
			XmlElement element_fb = (XmlElement)node_fb;

			// Rows are written only when the root element's attribute matches. Otherwise the table
			// is still added with just its header.
			if (element_fb.GetAttribute(StringResources.Strings.Lg8cQyxD2W(2438) ) == StringResources.Strings.Lg8cQyxD2W(1292) )
			{ DetailSectionWriter.AddDetailRows(o, s, list, node_fb); }

			o.AddInSection(tableSum, sect);
			o.NewSectionPage(sect);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		static void AddDetailRows(PDFGenerate o, PdfWriterDialog.GlobalCache s, ArrayList list, XmlNode node_fb)
		{
			// Nested groups are walked depth first before this node's own rows. If a parent holds
			// a subgroup with two rows and has one row of its own, the subgroup rows are numbered
			// 1 and 2 and the parent row 3.
			foreach (XmlNode node_fj in node_fb.SelectNodes(StringResources.Strings.Lg8cQyxD2W(17136) ))
			{
				AddDetailRows(o, s, list, node_fj);
			}
			foreach (XmlNode node_fj in node_fb.SelectNodes(StringResources.Strings.Lg8cQyxD2W(4984) ))
			{
				XmlElement ele = (XmlElement)node_fj;
				// An element becomes a row only when both attributes hold their expected values;
				// any other element is skipped and does not use up a number.
				if (ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(85906) ) == StringResources.Strings.Lg8cQyxD2W(4040) && ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(85918) ) == StringResources.Strings.Lg8cQyxD2W(1340) )
				{
					// The post-increment prints the current value, so the first row shows 1 and
					// the counter moves on to 2.
					o.AddToCell2((rowNumber++).ToString());
			        o.AddToCell2_Left(ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1028) ));
			        o.AddToCell2(ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1228) ));
			        o.AddToCell2_Right(ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1236) ));
			        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(3250) )));
			        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.Strings.Lg8cQyxD2W(4818) )));
			        // The seventh cell is left blank so that the row fills all seven columns.
			        o.AddToCell2_Left("");
				}
			}

		}
	}
}
namespace Reports.Totals {
	partial class TotalsSectionWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		private static PdfPTable CreateTotalsTable(PDFGenerate o)
		{
o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9 ,1);
			float[] widths = new float[] { 4f,2f,2f };
			PdfPTable tableSum = o.CreatePDFTable(3, widths);
			tableSum.HeaderRows = 1;
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1382) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(13714) );
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(900) );
		    return tableSum;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


		public static void WriteTotalsSection(PDFGenerate o, PdfWriterDialog.GlobalCache s)
{
  iTextSharp.text.Section sect = o.CreateSection(StringResources.Strings.Lg8cQyxD2W(87630) , 1 ,s.chap);;
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 18f ,1);
			o.AddInSection(o.CreateParagraph(1, StringResources.Strings.Lg8cQyxD2W(87630) ) , sect); 
			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f);
iTextSharp.text.Phrase phrase_DWMC_SGBH = o.CreatePhrase(StringResources.Strings.Lg8cQyxD2W(944) );
iTextSharp.text.Chunk chunk_DWMC_SGBH = o.CreateChunk
(
 s.strDwgcMC 
 + StringResources.Strings.Lg8cQyxD2W(7796)  
 + s.strDwgcBH 
 + StringResources.Strings.Lg8cQyxD2W(7802) 
);
			o.AddInSection(o.AddChunk(phrase_DWMC_SGBH, chunk_DWMC_SGBH ) , sect); 

		    PdfPTable tableSum = CreateTotalsTable( o);

			o.SetFont(StringResources.Strings.Lg8cQyxD2W(872) , 9f); 

			XmlNode node_fb = s.doc_temp.SelectSingleNode(StringResources.Strings.Lg8cQyxD2W(87270) );
			decimal dMoneySum = 0;
			foreach (XmlNode node_FHJ in node_fb.ChildNodes)
			{
				XmlElement element_FHJ = (XmlElement) node_FHJ;
				if(element_FHJ.GetAttribute(StringResources.Strings.Lg8cQyxD2W(2438) ) ==  StringResources.Strings.Lg8cQyxD2W(1358) )
				{
					// Unlike in the summary section, inner elements are not filtered on an
					// attribute here; every match produces a row.
					foreach (XmlElement eleGX in node_FHJ.SelectNodes(StringResources.Strings.Lg8cQyxD2W(87646) ))
					{
						o.AddToCell2_Left(eleGX.GetAttribute(StringResources.Strings.Lg8cQyxD2W(124802) ));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(eleGX.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1866) )));
						// The amount that is shown is also summed. An empty value uses the
						// fallback string, and non-numeric text throws FormatException.
						dMoneySum += Convert.ToDecimal(eleGX.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1866) ) == "" ? StringResources.Strings.Lg8cQyxD2W(1874) : eleGX.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1866) ));	
						o.AddToCell2_Left(eleGX.GetAttribute(StringResources.Strings.Lg8cQyxD2W(1036) ));
					}
				}
			}
			// The closing row has three cells: a label, the total rounded half away from zero, and
			// an empty last cell that completes the row.
			o.AddToCell2(StringResources.Strings.Lg8cQyxD2W(1880) );
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round( dMoneySum ,2,MidpointRounding.AwayFromZero).ToString()));
			o.AddToCell2("");
			o.AddInSection(tableSum, sect);
			o.NewSectionPage(sect);
		}
	}
}
