/*
 * Builds one section of a PDF report: a titled list of items read from two XML groups and laid out
 * in a twelve-column table. WriteGclQd1 creates the section and its heading lines, then calls
 * CreateItemTable to get a table whose header row is already written. It then appends the data
 * cells one at a time through the shared PDFGenerate instance and finally adds the filled table to
 * the section. Because cells are appended singly rather than as rows, the order and number of
 * cells per row decide the whole layout. One running row number is shared by both XML groups.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
namespace PdfReports2
{
	/// <summary>
	/// Holds only static methods. Fonts and the current table live in the PDFGenerate instance
	/// passed in, so the order of calls on that instance matters.
	/// </summary>
	public class GclReportWriter
	{
		/// <summary>
		/// Creates the main table and writes its single header row. The header cells added here
		/// must add up to the twelve columns that every data row in WriteGclQd1 fills. Otherwise
		/// the header and all following rows shift out of line.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
            // Font is set before the header cells are created so they use the 9-point body font.
            pdfGenerate.SetFont("仿宋_GB2312", 9f);
			// Relative widths for the twelve columns, which sum to 27. The first column gets 1/27
			// of the width (about 3.7%), the second and fourth get 4/27 each (about 14.8%), and
			// the remaining ones 2/27 each.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, widths);
			// Marks the first row as a header, which iTextSharp repeats at the top of each page
			// the table spans.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序 号");
			pdfGenerate.AddToCell2("名称");
			pdfGenerate.AddToCell2("型号规格");
			pdfGenerate.AddToCell2("主要技术指标");
			pdfGenerate.AddToCell2("采购地点");
			pdfGenerate.AddToCell2("供货状态");
			// The nested header table has five equal columns, one per label added below it.
			float[] widths2 = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Its cells are added with the nested table's own AddCell rather than AddToCell2,
			// which the data rows use to fill the main table.
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths2);
			// The group title spans all five nested columns, so the five labels that follow form
			// its second row.
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("购置台数", 1, 5));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("数 量"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("单 价"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("国 别"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("厂 家"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("产 地"));
			// The nested table goes into the main header as one cell, placed with 1 and 5.
			// Together with the six single cells before it and the remark cell after it, this
			// gives 6 + 5 + 1 = 12 columns.
			pdfGenerate.AddToCell2(pdfPTable2, 1, 5);
			pdfGenerate.AddToCell2("备 注");
			return pdfPTable;
		}

		/// <summary>
		/// Writes the complete list section. Each item row and each QTGS sub-row is exactly twelve
		/// cells, in the same column order in all four places where rows are written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGclQd1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
            // The title font is set before the title paragraph is created, then set back to 9
            // points before the body text.
            Section section = pdfGenerate.CreateSection("艺术陶瓷进买清单", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋_GB2312", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "艺术陶瓷进买清单"), section);
            pdfGenerate.SetFont("仿宋_GB2312", 9f);
			// The label line joins a label phrase with a chunk. The chunk holds two cache values
			// separated by a second label and is followed by a long run of spaces.
			Phrase phrase = pdfGenerate.CreatePhrase("设备名称:");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  标段:" + globalCache.strDwgcBH + "                                                                                                                                                                                                                                         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = GclReportWriter.CreateItemTable(pdfGenerate, globalCache);
			// Row counter that starts at 1 and is used only by item rows, never by QTGS sub-rows.
			// It carries on from the first group into the second. For example, three items in the
			// first group take 1 to 3, and the second group starts at 4.
			int num = 1;
			// Each child here is either a wrapper named CheckType1, whose own children are the
			// items, or an item itself.
			XmlNode xmlNode = globalCache.ReadNode_Temp("设备供货一览表/CheckType1S");
			// Both variables hold only the parsed SL of the row being written. Each row overwrites
			// the value, and nothing is summed.
			decimal gsTotalje;
			decimal xmTotalje;
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// The cast runs for every child before the name test. Any child that is not an
				// element, such as a comment, throws InvalidCastException.
				XmlElement xmlElement0 = (XmlElement)xmlNode2;
				if (xmlNode2.LocalName == "CheckType1")
				{
					foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
					{
						XmlElement xmlElement1 = (XmlElement)xmlNode3;
						// Item row: number, name, a blank third cell, then the text and amount
						// columns, ending with BZ as the twelfth cell.
						pdfGenerate.AddToCell2(num++.ToString());
						pdfGenerate.AddToCell2(xmlElement1.GetAttribute("DWCZMC"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute("GGXH"), 1, 1);
						pdfGenerate.AddToCell2(xmlElement1.GetAttribute("ZYGG"));
                        // An SL that is empty, or missing (GetAttribute then returns ""), becomes
                        // 0. Any other text is parsed with the current culture, and non-numeric
                        // text throws FormatException.
                        gsTotalje = Convert.ToDecimal(xmlElement1.GetAttribute("SL") == "" ? "0" : xmlElement1.GetAttribute("SL"));
						// Rounds to three places with halves away from zero, so "1.2345" becomes
						// 1.235, where banker's rounding would give 1.234. Rounding a decimal adds
						// no digits, so "2" stays "2".
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gsTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("DJ")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("GZJDJE")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("GCS")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("YSFY")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("QTFY")), 1, 1);
                        // Item rows take their last column from BZ, while the QTGS sub-rows below
                        // take it from HJ.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("BZ")), 1, 1);
                        // The relative path "QTGS" matches only direct child elements of this
                        // item, so QTGS elements nested deeper are not shown.
                        XmlNode xmlNode4 = xmlNode3.SelectSingleNode("QTGS");
						if (xmlNode4 != null)
						{
							foreach (XmlNode xmlNode5 in xmlNode3.SelectNodes("QTGS"))
							{
								XmlElement xmlElement = (XmlElement)xmlNode5;
                                // Sub-row: two blank cells stand in place of the number and name,
                                // and GSMC goes in the third column. No row number is used, and
                                // the row still totals twelve cells.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("GSMC"));
                                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GGXH"), 1, 1);
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYGG"));
                                gsTotalje = Convert.ToDecimal(xmlElement.GetAttribute("SL") == "" ? "0" : xmlElement.GetAttribute("SL"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gsTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("DJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GZJDJE")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GCS")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("YSFY")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("QTFY")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("HJ")), 1, 1);
                            }
						}
					}
				}
				else
				{
					// A child that is not a CheckType1 wrapper is written as one item, with the
					// same twelve cells as a wrapped item.
					pdfGenerate.AddToCell2(num++.ToString());
					pdfGenerate.AddToCell2(xmlElement0.GetAttribute("DWCZMC"));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement0.GetAttribute("GGXH"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement0.GetAttribute("ZYGG"));
					gsTotalje = Convert.ToDecimal(xmlElement0.GetAttribute("SL") == "" ? "0" : xmlElement0.GetAttribute("SL"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gsTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("DJ")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("GZJDJE")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("GCS")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("YSFY")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("QTFY")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement0.GetAttribute("BZ")), 1, 1);
					// Sub-rows for a direct item are read from that child's own QTGS elements.
					XmlNode xmlNode6 = xmlNode2.SelectSingleNode("QTGS");
					if (xmlNode6 != null)
					{
						foreach (XmlNode xmlNode7 in xmlNode2.SelectNodes("QTGS"))
						{
							XmlElement xmlElement2 = (XmlElement)xmlNode7;
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute("GSMC"));
                            pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("GGXH"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute("ZYGG"));
                            gsTotalje = Convert.ToDecimal(xmlElement2.GetAttribute("SL") == "" ? "0" : xmlElement2.GetAttribute("SL"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gsTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("DJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("GZJDJE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("GCS")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("YSFY")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("QTFY")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("HJ")), 1, 1);
                        }
					}
				}
			}
			// Second group, written after the first so that its row numbers continue from num.
			XmlNode xmlNode8 = globalCache.ReadNode_Temp("设备供货一览表/CheckType2s");
            xmTotalje = 0;
			foreach (XmlNode xmlNode9 in xmlNode8.ChildNodes)
			{
				XmlElement xmlElement3 = (XmlElement)xmlNode9;
				// Here the wrapper is recognised by the name CheckType2, or by CheckType2s, the
				// same name as the group path. Any other child is treated as a single item.
				if (xmlNode9.LocalName == "CheckType2" || xmlNode9.LocalName == "CheckType2s")
				{
					// Each child of a wrapper is one item. These children are cast to XmlElement
					// without a check, so only elements may appear.
					foreach (XmlNode xmlNode10 in xmlNode9.ChildNodes)
					{
						XmlElement xmlElement4 = (XmlElement)xmlNode10;
						pdfGenerate.AddToCell2(num++.ToString());
						pdfGenerate.AddToCell2(xmlElement4.GetAttribute("DWCZMC"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("GGXH"), 1, 1);
						pdfGenerate.AddToCell2(xmlElement4.GetAttribute("ZYGG"));
                        // Same SL handling as in the first group: empty or missing becomes 0, and
                        // the value is then rounded to three places away from zero.
                        xmTotalje = Convert.ToDecimal(xmlElement4.GetAttribute("SL") == "" ? "0" : xmlElement4.GetAttribute("SL"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xmTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("DJ")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("GZJDJE")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("GCS")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("YSFY")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("QTFY")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("BZ")), 1, 1);
						// Direct QTGS children of this item become unnumbered sub-rows under it.
						XmlNode xmlNode11 = xmlNode10.SelectSingleNode("QTGS");
						if (xmlNode11 != null)
						{
							foreach (XmlNode xmlNode12 in xmlNode10.SelectNodes("QTGS"))
							{
								XmlElement xmlElement5 = (XmlElement)xmlNode12;
                                // Second-group sub-row, laid out exactly like a first-group
                                // sub-row so the columns line up across both groups.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2(xmlElement5.GetAttribute("GSMC"));
                                pdfGenerate.AddToCell2_Left(xmlElement5.GetAttribute("GGXH"), 1, 1);
                                pdfGenerate.AddToCell2(xmlElement5.GetAttribute("ZYGG"));
                                xmTotalje = Convert.ToDecimal(xmlElement5.GetAttribute("SL") == "" ? "0" : xmlElement5.GetAttribute("SL"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xmTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("DJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("GZJDJE")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("GCS")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("YSFY")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("QTFY")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("HJ")), 1, 1);
                            }
						}
					}
				}
				else
				{
					// A second-group child without a wrapper name is one item row in its own
					// right.
					pdfGenerate.AddToCell2(num++.ToString());
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute("DWCZMC"));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("GGXH"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute("ZYGG"));
					xmTotalje = Convert.ToDecimal(xmlElement3.GetAttribute("SL") == "" ? "0" : xmlElement3.GetAttribute("SL"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xmTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("DJ")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("GZJDJE")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("GCS")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("YSFY")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("QTFY")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("BZ")), 1, 1);
					// Sub-rows for the direct item come from its own QTGS children.
					XmlNode xmlNode13 = xmlNode9.SelectSingleNode("QTGS");
					if (xmlNode13 != null)
					{
						foreach (XmlNode xmlNode14 in xmlNode9.SelectNodes("QTGS"))
						{
							XmlElement xmlElement6 = (XmlElement)xmlNode14;
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute("GSMC"));
                            pdfGenerate.AddToCell2_Left(xmlElement6.GetAttribute("GGXH"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute("ZYGG"));
                            xmTotalje = Convert.ToDecimal(xmlElement6.GetAttribute("SL") == "" ? "0" : xmlElement6.GetAttribute("SL"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xmTotalje, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("DJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("GZJDJE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("GCS")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("YSFY")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("QTFY")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("HJ")), 1, 1);
                        }
					}
				}
			}
			// The table is added to the section only after both groups are written, so it appears
			// below the title and the label line.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
