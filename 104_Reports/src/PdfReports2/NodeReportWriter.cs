/*
 * Builds the bid-evaluation publication section of a PDF report from the bidsection elements under
 * /projectinfo in globalCache.doc_temp. Each public writer opens a chapter section with a title
 * and a project line, then gets a six-column table with a repeated header from BuildXGBTable. It
 * adds one row per bidsection and a total row, then adds the table to the section and starts a new
 * page. Cells are written through pdfGenerate rather than through the returned table, so the
 * header, data and total calls must stay in this order. WriteGFSJNew lists every bidsection, while
 * WriteGFSJ keeps only those flagged as results.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports2
{
	public class NodeReportWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable BuildXGBTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			// Relative column widths: each of the two name columns gets five parts, the serial
			// column one part, and each money column two parts.
			float[] widths = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spans.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("签号");
			// Only five header cells are written for six columns, so this cell must cover two of
			// them. That matches the six cells in each data row and the total row's five-column
			// label plus one value.
			pdfGenerate.AddToCell2("中标候选人", 1, 2);
			pdfGenerate.AddToCell2("投标报价（单价）（元）");
			pdfGenerate.AddToCell2("投标报价（总价）（元）");
			pdfGenerate.AddToCell2("投标限额（万元）");
			return pdfPTable;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGFSJNew(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("评标结果公示", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标结果公示"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase ck1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  包/标段编号：" + globalCache.strDwgcBH + "  评标办法：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ck1, ck), section);
            PdfPTable table = NodeReportWriter.BuildXGBTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            // Only direct bidsection children of the root are read, so nested bidsection elements
            // are not listed. An empty list still produces the header and a total row with cbjg at
            // zero.
            XmlNodeList nl1 = globalCache.doc_temp.SelectNodes("/projectinfo/bidsection");
            int countXH = 1;
            decimal cbjg;

            cbjg = default(decimal);

            for (int i = 0; i < nl1.Count; i++)
            {
                XmlNode nodeZhionghbr = nl1[i];
                XmlElement elementZhongbr = (XmlElement)nodeZhionghbr;
                pdfGenerate.AddToCell2(countXH++.ToString());
                pdfGenerate.AddToCell2_Left(elementZhongbr.GetAttribute("info0"), 1, 1);
                pdfGenerate.AddToCell2_Left(elementZhongbr.GetAttribute("info1"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementZhongbr.GetAttribute("tendermoneyprice")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementZhongbr.GetAttribute("tendermoneytotal")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementZhongbr.GetAttribute("maxcontractmoney")), 1, 1);
                // An empty maxcontractmoney counts as 0, and any other non-numeric text makes
                // Convert.ToDecimal throw under the current culture. Example: "12.5", "" and
                // "3.245" sum to 15.745.
                cbjg += Convert.ToDecimal(((elementZhongbr.GetAttribute("maxcontractmoney") != "") ? elementZhongbr.GetAttribute("maxcontractmoney") : "0"));
            }
            // The label spans five columns, so the sum lands in the last column under the limit
            // heading.
            pdfGenerate.AddToCell2("总计", 1, 5);
            // Rounds to two places with midpoints away from zero, so 15.745 prints from 15.75;
            // banker's rounding would give 15.74.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cbjg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after every row and the total are written, and then the
            // section ends with a page break.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("评标结果公示", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标结果公示"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase ck1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  包/标段编号：" + globalCache.strDwgcBH + "  评标办法：");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ck1, ck), section);
			PdfPTable table = NodeReportWriter.BuildXGBTable(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			XmlNodeList nl = globalCache.doc_temp.SelectNodes("/projectinfo/bidsection");
			int countXH = 1;
            decimal cbjg;

            cbjg = default(decimal);

            for (int i = 0; i < nl.Count; i++)
			{
				XmlNode nodeZhionghbr = nl[i];
				XmlElement elementZhongbr = (XmlElement)nodeZhionghbr;
				// Only bidsections whose isresult is "1" become rows, and countXH advances only
				// for them, so skipped entries leave no gaps in the numbering.
				if (elementZhongbr.GetAttribute("isresult") == "1")
				{
					pdfGenerate.AddToCell2(countXH++.ToString());
					pdfGenerate.AddToCell2_Left(elementZhongbr.GetAttribute("info0"), 1, 1);
					pdfGenerate.AddToCell2_Left(elementZhongbr.GetAttribute("info1"), 1, 1);
					// Unlike WriteGFSJNew, the unit and total prices go through ConvertFl, while
					// the limit still uses ConvertJE.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elementZhongbr.GetAttribute("tendermoneyprice")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elementZhongbr.GetAttribute("tendermoneytotal")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementZhongbr.GetAttribute("maxcontractmoney")), 1, 1);
					cbjg += Convert.ToDecimal(((elementZhongbr.GetAttribute("maxcontractmoney") != "") ? elementZhongbr.GetAttribute("maxcontractmoney") : "0"));
				}
			}
			pdfGenerate.AddToCell2("总计", 1, 5);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cbjg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
