/*
 * Builds a PDF section with one fee row per package: title and reference paragraphs, then an
 * 11-column table whose header BuildHeaderTable fills. Package rows come from the first table of a
 * DataSet converted from a cached XML node; each qualifying row's own XML element supplies fee
 * children, whose ids are looked up in that same table to classify each fee by its name text. The
 * table is added to the section only after all rows are written, then a new section page follows.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Xml;
using ElvaLio;
using System.Data;

using iTextSharp.text;

using iTextSharp.text.pdf;

namespace PdfReportSections {
    class ReportSectionWriter {
    /// <summary>
    /// Widths are relative, so the first column gets 1/24 of the width. Four header cells, the
    /// nested six-column table and one last cell make 4 + 6 + 1 entries for the 11 widths. The cell
    /// calls name no table, so they work through state kept in o, and their order is the column
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable BuildHeaderTable(PDFGenerate o,GlobalCache p)
		{
			o.SetFont(Resources.StringTable.Get(0x0), 9, 1);
			float[] a = new float[11] { 1, 4, 3, 2, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable table = o.CreatePDFTable(11, a);
			//表头
			o.AddToCell2(Resources.StringTable.Get(0x58A));
			o.AddToCell2(Resources.StringTable.Get(0x1CEE0));
			o.AddToCell2(Resources.StringTable.Get(0x1EDC));
			o.AddToCell2(Resources.StringTable.Get(0x1EEC));
			//标段（包）维度费用明细
			a = new float[6] { 2, 2, 2, 2, 2, 2 };
			PdfPTable table2 = o.CreatePDFTable(a);
			PdfPCell pdfPCell = o.CreateCell2(Resources.StringTable.Get(0x1CEEA), 1, 6);
			table2.AddCell(pdfPCell);
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CEF4)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF04)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF12)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF22)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF34)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF46)));
			o.AddToCell2(table2, 1, 6);
			//表头
            o.AddToCell2(Resources.StringTable.Get(0x1F3E));
			return table;
		}
		/// <summary>
		/// 添加专家抽取费页
		/// </summary>
		/// <param name="o">PDF对象</param>
		/// <param name="p">全局变量</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate o,GlobalCache p)//添加专家抽取费页
		{
            Section section = o.CreateSection(Resources.StringTable.Get(0x1FE4), 1, p.chap);
			o.SetFont(Resources.StringTable.Get(0x0), 18, 1);
            o.AddInSection(o.CreateParagraph(1, Resources.StringTable.Get(0x1FE4)), section);
			o.SetFont(Resources.StringTable.Get(0x0), 9);
            o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x82)), section);
			//输出标书段（包）
            o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x4C2) + p.strDwgcBH), section);
            o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x88) + p.strDwgcMC), section);
            o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x82)), section);
			PdfPTable table = BuildHeaderTable(o,p);
			o.SetFont(Resources.StringTable.Get(0x0), 9);
            // If the converted DataSet has no tables, dataTable stays null and only the header is
            // written.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet( p.ReadNode(Resources.StringTable.Get(0x14AC)).OuterXml);
            DataTable dataTable = null;
			if (dataSet.Tables.Count > 0)
				dataTable = dataSet.Tables[0];
            // The counter rises only when a row is printed, so skipped packages leave no gaps in
            // the numbering.
            int num6 = 1;
			if (dataTable != null)
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
                    // These fee totals are declared for each package, so a package lacking a fee
                    // kind prints zero.
                    decimal num = 0;
                    decimal num2 = 0;
                    decimal num3 = 0;
                    decimal num5 = 0;
                    string text = dataRow[Resources.StringTable.Get(0xC64)].ToString();
                    string text2 = dataRow[Resources.StringTable.Get(0xBE4)].ToString();
					// The XPath puts the row's id between two table entries to reach that
					// package's own element.
					XmlNode xmlNode = p.ReadNode(Resources.StringTable.Get(0x1CF54) + text + Resources.StringTable.Get(0x1CFA6));
					XmlElement xmlElement = (XmlElement)xmlNode;
                    XmlNodeList xmlNodeList = xmlNode.SelectNodes(Resources.StringTable.Get(0x2078));
                    // Only packages with fee children and a type value equal to the table entry
                    // get a row.
                    if (xmlNodeList.Count > 0 && text2 == Resources.StringTable.Get(0xDA))
					{
						foreach (XmlElement xmlElement2 in xmlNodeList)
						{
                            // A blank amount is replaced by a table entry before conversion; other
                            // non-numeric text makes Convert.ToDecimal throw FormatException.
                            decimal num7 = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(0x138)) == "") ? Resources.StringTable.Get(0x12A) : xmlElement2.GetAttribute(Resources.StringTable.Get(0x138)));
                            string text3 = dataSet.Tables[0].Select(Resources.StringTable.Get(0xC52) + xmlElement2.GetAttribute(Resources.StringTable.Get(0xC64)) + Resources.StringTable.Get(0xC72))[0][Resources.StringTable.Get(0x1CFAE)].ToString();
                            // Indexing [0] throws IndexOutOfRangeException when no row in the
                            // table has the fee's id.
                            string text4 = dataSet.Tables[0].Select(Resources.StringTable.Get(0xC52) + xmlElement2.GetAttribute(Resources.StringTable.Get(0xC64)) + Resources.StringTable.Get(0xC72))[0][Resources.StringTable.Get(0xEE)].ToString();
							// The first matching branch wins, and a later fee of the same kind
							// overwrites an earlier one rather than adding to it.
							if (text4.Contains(Resources.StringTable.Get(0x1F22)))
							{
								num = num7;
							}
							else if (text4.Contains(Resources.StringTable.Get(0x1F30)))
							{
								num3 = num7;
							}
							else if (text4.Contains(Resources.StringTable.Get(0x1F2A)))
							{
								num2 = num7;
							}
							else if (text4.Contains(Resources.StringTable.Get(0xD48)) && !text4.Contains(Resources.StringTable.Get(0x1F22)))
							{
								num5 = num7;
							}
						}
                        string text5 = xmlElement.GetAttribute(Resources.StringTable.Get(0xEE)).ToString();
                        // The name is split on single spaces: the first token feeds the second
                        // column, and tokens containing either marker, with the marker removed,
                        // feed the third and fourth; a later matching token replaces an earlier
                        // one.
                        string[] array = text5.Split(new char[]
						{
						' '
                    });
						string text6 = array[0];
                        string text7 = "";
                        string text8 = "";
						foreach (string text9 in array)
						{
                            if (text9.Contains(Resources.StringTable.Get(0x1CFBA)))
							{
                                text7 = text9.Replace(Resources.StringTable.Get(0x1CFBA), "");
                            }
                            else if (text9.Contains(Resources.StringTable.Get(0x1EEC)))
							{
                                text8 = text9.Replace(Resources.StringTable.Get(0x1EEC), "");
                            }
						}
						// Eleven cells in header order: number, three text columns, num, num2,
						// num3, two blank fee columns, num5 and one more attribute.
						o.AddToCell2((num6++).ToString());
                        o.AddToCell2_Left(text6.Trim(), 1, 1);
                        o.AddToCell2_Left(text7.Trim(), 1, 1);
                        o.AddToCell2_Left(text8.Trim(), 1, 1);
                        o.AddToCell2_Right(num.ToString(), 1, 1);
						o.AddToCell2_Right(num2.ToString(), 1, 1);
						o.AddToCell2_Right(num3.ToString(), 1, 1);
                        o.AddToCell2_Right("", 1, 1);
                        o.AddToCell2_Right("", 1, 1);
                        o.AddToCell2_Right(num5.ToString(), 1, 1);
                        o.AddToCell2_Right(xmlElement.GetAttribute(Resources.StringTable.Get(0xB40)), 1, 1);
					}
				}
			}
            o.AddInSection( table, section);
            o.NewSectionPage(section);
        }
	}
}
