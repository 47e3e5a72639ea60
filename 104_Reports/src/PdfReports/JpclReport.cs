/*
 * Writes a section that lists nested Lgj records of the cached XML in an 11-column table, one row
 * per record and no totals row. CreateHeaderTable fixes the column widths and the header row.
 * WriteJpcl adds the title and a phrase naming the unit project, builds that header, and appends
 * eleven cells per record in call order through PDFGenerate. It then attaches the table to the
 * section. Amounts are parsed as decimals and passed to ConvertJE without rounding or summing.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
	public class JpclReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont("Arial Unicode MS", 9f);
			float[] array = new float[]
			{
				2f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Eleven widths for eleven header cells, one per column; HeaderRows = 1 repeats the
			// heading on every page the table spans.
			PdfPTable pdfPTable = o.CreatePDFTable(11, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'估',
				'价',
				'材',
				'料',
				'编',
				'码'
			}));
			o.AddToCell2(new string(new char[]
			{
				'品',
				'名',
				'规',
				'格',
				'型',
				'号'
			}));
			o.AddToCell2(new string(new char[]
			{
				'单',
				'量',
				'单',
				'位'
			}));
			o.AddToCell2(new string(new char[]
			{
				'单',
				'位'
			}));
			o.AddToCell2(new string(new char[]
			{
				'合',
				'同',
				'单',
				'价',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'风',
				'险',
				'费',
				'用',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'估',
				'合',
				'价',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'主',
				'要',
				'材',
				'料',
				'价',
				'格',
				'来',
				'源'
			}));
			o.AddToCell2(new string(new char[]
			{
				'档',
				'序',
				'（'
			}));
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'定',
				'价',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'序',
				'号'
			}));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJpcl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			XmlNodeList xmlNodeList;
			checked
			{
				Section element = pdfGenerate.CreateSection("暂估价", 1, globalCache.chap);
				pdfGenerate.SetFont("Arial Unicode MS", 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂估价"), element);
				pdfGenerate.SetFont("Arial Unicode MS", 9f);
				Phrase o = pdfGenerate.CreatePhrase(new string(new char[]
				{
					'单',
					'位',
					'工',
					'程',
					'名',
					'称',
					'：'
				}));
				Chunk obj = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
				pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, obj), element);
				PdfPTable pdfTable = JpclReport.CreateHeaderTable(pdfGenerate);
				// Matches Lgj elements that are children of an Lgj, under Djgj, under a DjgjHz
				// found at any depth. An outer Lgj becomes a row only if it also sits under an
				// Lgj. No match gives an empty list and a table with only its header.
				xmlNodeList = globalCache.doc_temp.SelectNodes(new string(new char[]
				{
					'/',
					'/',
					'D',
					'j',
					'g',
					'j',
					'H',
					'z',
					'/',
					'D',
					'j',
					'g',
					'j',
					'/',
					'L',
					'g',
					'j',
					'/',
					'L',
					'g',
					'j'
				}));
				// The loop keeps no state between rows; each record is parsed and written on its
				// own.
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					XmlNode xmlNode = xmlNodeList[i];
					XmlElement xmlElement = (XmlElement)xmlNode;
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'价',
						'材',
						'料',
						'编',
						'码'
					})));
					// Name and specification are separated by one space, so a record with no
					// specification still ends with a space.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("工程名称") + " " + xmlElement.GetAttribute(new string(new char[]
					{
						'规',
						'格',
						'型',
						'号'
					})), 1, 1);
					// Column 3 is always left blank.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(new string(new char[]
					{
						'单',
						'位'
					})));
					// Missing and empty attributes both read as "" and are parsed as 0. Other text
					// that is not a number makes Convert.ToDecimal throw FormatException; parsing
					// uses the current culture.
					decimal de = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'合',
						'同',
						'单',
						'价',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'合',
						'同',
						'单',
						'价',
						'（',
						'元',
						'）'
					})));
					decimal de2 = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'风',
						'险',
						'费',
						'用',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'风',
						'险',
						'费',
						'用',
						'（',
						'元',
						'）'
					})));
					decimal de3 = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'合',
						'价',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'合',
						'价',
						'（',
						'元',
						'）'
					})));
					// Amounts fill columns 5 to 7 in the order de, de2, de3. Decimal ToString
					// keeps the scale of the input, so "12.50" reaches ConvertJE as 12.50.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de2.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de3.ToString()), 1, 1);
					// Columns 8 and 9 are blank, column 10 repeats the material code, and column
					// 11 holds the serial, left-aligned. That gives 4 + 3 + 4 = 11 cells per row.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'价',
						'材',
						'料',
						'编',
						'码'
					})));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(new string(new char[]
					{
						'序',
						'号'
					})), 1, 1);
				}
				// The table goes into the section only after every row is in it, and then
				// NewSectionPage is called on the section.
				pdfGenerate.AddInSection(pdfTable, element);
				pdfGenerate.NewSectionPage(element);
			}
		}
	}
}
