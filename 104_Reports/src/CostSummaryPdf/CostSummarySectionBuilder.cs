/*
 * Builds one PDF section of past project records: an 18pt heading, a label line with s.strDwgcMC,
 * and an eight-column table. AppendCostSection creates the section under s.chap and gets the table
 * with its header row from CreateHeaderTable. It then adds one row for each InformationList node
 * of s.doc_temp whose type attribute matches, numbered from 1. The table goes into the section
 * only after every row is added, and NewSectionPage is called last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace CostSummaryPdf
{
    internal class CostSummarySectionBuilder
    {
        /// <summary>
        /// Sets 9pt bold Courier before creating the table so the header cells use it. Widths are
        /// relative: of 18 units, the number column gets 1, each name column 3 and each remaining
        /// column 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.COURIER_BOLD, 9f);
            float[] widths = new float[]
            {
                1f,
                3f,
                3f,
                3f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
            // iTextSharp repeats this first row at the top of every page the table spans.
            pdfPTable.HeaderRows = 1;

            // Eight labels, one per column, in the same order as the widths above.
            o.AddToCell2("序号");
            o.AddToCell2("工程名称");
            o.AddToCell2("建设单位");
            o.AddToCell2("施工单位");
            o.AddToCell2("合同造价");
            o.AddToCell2("实际造价");
            o.AddToCell2("合同开工时间");
            o.AddToCell2("实际完工时间");
            return pdfPTable;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AppendCostSection(PDFGenerate o, GlobalCache s)
		{
			Section section = o.CreateSection("施工企业历史业绩", 1, s.chap);
			o.SetFont(BaseFont.COURIER_BOLD, 18f, 1);
			o.AddInSection(o.CreateParagraph(1, "施工企业历史业绩"), section);
			o.SetFont(BaseFont.COURIER_BOLD, 9f);
			Phrase content = o.CreatePhrase("标段名称：");
			Chunk content2 = o.CreateChunk(s.strDwgcMC);
			o.AddInSection(o.AddChunk(content, content2), section);
			PdfPTable container = CreateHeaderTable(o);
			XmlNodeList xmlNodeList = s.doc_temp.SelectNodes("InformationList");
			// num counts only matching records, so skipped nodes leave no gaps: if the first and
			// third nodes match, they are numbered 1 and 2.
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				if (xmlElement.GetAttribute("type") == "工程业绩")
				{
					// Each matching record adds eight cells, one per header column, which keeps
					// every row aligned under the header.
					o.AddToCell2(num++.ToString());
					o.AddToCell2(xmlElement.GetAttribute("name"));
					o.AddToCell2(xmlElement.GetAttribute("construct"), 0, 9f, 1, 1);
					o.AddToCell2(xmlElement.GetAttribute("shigong"), 0, 9f, 1, 1);
					o.AddToCell2(xmlElement.GetAttribute("cost"));
					decimal cost;
					// An empty cost attribute becomes "0" before conversion; other non-numeric
					// text makes Convert.ToDecimal throw.
					cost = Convert.ToDecimal((xmlElement.GetAttribute("cost") == "") ? ("0") : xmlElement.GetAttribute("cost"));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("cost")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("hetongkaigong")), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("hetonggongqi")), 1, 1);
				}
			}
			// With no matching records, the section still gets the table with only its header row.
			o.AddInSection(container, section);
			o.NewSectionPage(section);
		}
	}
}
