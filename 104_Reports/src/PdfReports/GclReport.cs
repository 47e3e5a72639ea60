/*
 * Writes one report section: a large title, a line naming the unit project taken from the cache,
 * and an 11-column table built from the GclGroup node of the cached XML. CreateHeaderTable runs
 * first and fixes the column layout and the header row. WriteGclReport then adds one summary row
 * for each GclGr child and one numbered detail row for each element below it. All cells are added
 * in call order through the same PDFGenerate, and the finished table is placed in the section at
 * the end.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
	public class GclReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			// Style flag 1 applies only to the header; WriteGclReport sets the font again without
			// the flag before it adds the body rows.
			o.SetFont("Arial Unicode MS", 9f, 1);
			float[] array = new float[]
			{
				1f,
				3f,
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
			// Eleven relative widths for eleven columns; HeaderRows = 1 makes the first row repeat
			// on every page the table spans.
			PdfPTable pdfPTable = o.CreatePDFTable(11, array);
			pdfPTable.HeaderRows = 1;
			// AddToCell2 is not given a table, so PDFGenerate places these cells in call order.
			// Six single cells plus the nested table, which spans five columns, make up the 6 + 5
			// = 11 columns of the header row.
			o.AddToCell2("序号");
			o.AddToCell2("单项工程名称");
			o.AddToCell2("单位工程名称");
			o.AddToCell2("控制价");
			o.AddToCell2("暂列金额（≤10%）");
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'估',
				'价',
				'（',
				'≤',
				'2',
				'7',
				'%',
				'）'
			}));
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Inner 5-column table: its first cell spans one row and all five columns as a title,
			// and the five sub-headings fill its second row.
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(new string(new char[]
			{
				'暂',
				'估',
				'价',
				'材',
				'料',
				'费',
				'明',
				'细'
			}), 1, 5));
			pdfPTable2.AddCell(o.CreateCell2("名称"));
			pdfPTable2.AddCell(o.CreateCell2("单位"));
			pdfPTable2.AddCell(o.CreateCell2("计量规则"));
			pdfPTable2.AddCell(o.CreateCell2("单价(元)"));
			pdfPTable2.AddCell(o.CreateCell2("暂定数量"));
			// Span of 1 row and 5 columns, so the inner table fills header columns 7 to 11.
			o.AddToCell2(pdfPTable2, 1, 5);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGclReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section element = pdfGenerate.CreateSection("暂估价", 1, globalCache.chap);
			pdfGenerate.SetFont("Arial Unicode MS", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂估价"), element);
			pdfGenerate.SetFont("Arial Unicode MS", 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, new string(new char[]
			{
				'单',
				'位',
				'工',
				'程',
				'名',
				'称',
				'：'
			}) + globalCache.strDwgcMC + new string(new char[]
			{
				'。'
			})), element);
			PdfPTable pdfTable = GclReport.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont("Arial Unicode MS", 9f);
			// SelectSingleNode takes only the first matching GclGroup anywhere in the document; if
			// there is none, the table keeps only its header.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(new string(new char[]
			{
				'/',
				'/',
				'G',
				'c',
				'l',
				'H',
				'z',
				'/',
				'G',
				'c',
				'l',
				'G',
				'r',
				'o',
				'u',
				'p'
			}));
			// Detail numbering runs across all groups, and group rows use no number. For example,
			// groups with 2 and 3 children give details numbered 1 to 5.
			int num = 1;
			if (xmlNode != null)
			{
				foreach (object obj in xmlNode.ChildNodes)
				{
					XmlNode xmlNode2 = (XmlNode)obj;
					// The cast comes before the name check, so every child of the group node must
					// be an element.
					XmlElement xmlElement = (XmlElement)xmlNode2;
					if (xmlNode2.LocalName == new string(new char[]
					{
						'G',
						'c',
						'l',
						'G',
						'r'
					}))
					{
						// Group row of 11 cells: serial in column 1, name in column 3, the summary
						// price attribute in column 6, and blanks everywhere else.
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("工程名称"), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(new string(new char[]
						{
							'汇',
							'总',
							'.',
							'控',
							'制',
							'价'
						}))), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						// Every child becomes a detail row with no name check. Each detail row
						// also has 11 cells: six values and five blanks.
						foreach (object obj2 in xmlNode2.ChildNodes)
						{
							XmlNode xmlNode3 = (XmlNode)obj2;
							XmlElement xmlElement2 = (XmlElement)xmlNode3;
							PDFGenerate pdfgenerate  = pdfGenerate;
							int num2 = num++;
							pdfgenerate.AddToCell2(num2.ToString());
							pdfGenerate.AddToCell2(xmlElement2.GetAttribute(new string(new char[]
							{
								'工',
								'程',
								'项',
								'目',
								'名',
								'称'
							})));
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("工程名称"), 1, 1);
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("工作内容"), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(new string(new char[]
							{
								'控',
								'制',
								'价'
							}))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(new string(new char[]
							{
								'汇',
								'总',
								'.',
								'控',
								'制',
								'价'
							}))), 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
						}
					}
				}
			}
			// The table goes into the section only after all rows are built, and then
			// NewSectionPage is called on the section.
			pdfGenerate.AddInSection(pdfTable, element);
			pdfGenerate.NewSectionPage(element);
		}
	}
}
