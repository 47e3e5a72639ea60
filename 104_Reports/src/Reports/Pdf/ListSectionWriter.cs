/*
 * Builds one PDF section that lists combined items from the cached XML in a seven-column table.
 * WriteZys creates a level-1 section under globalCache.chap. It writes a centered title and a
 * project-name line, calls CreateRecordTable for the header row, then adds one row per objListObj
 * element of doc_temp. Every cell is added through pdfGenerate, and each group of cells is
 * preceded by a SetFont call. The table is placed in the section only after every row has been
 * added.
 */
using System;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Xml;
namespace Reports.Pdf
{
    /// <summary>
    /// This is a PDF Generated Program	
    /// </summary>
    public class ListSectionWriter
    {
        private static PdfPTable CreateRecordTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Arial", 9, Font.BOLD);

            //定义表格宽度
            float[] widths = new[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            // The relative widths sum to 15, so the name column gets 4/15 of the table width, the
            // first column 1/15 and each remaining column 2/15.
            var table = pdfGenerate.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;

            // These seven labels must stay in the same order as the seven cells each data row adds
            // below.
            pdfGenerate.AddToCell2("工程编号");

            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteZys(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("综合项目清单说明", 1, globalCache.chap);

            pdfGenerate.SetFont("Arial", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "综 合 项 目 清 单 说 明"), section);


            pdfGenerate.SetFont("Arial", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable xxmx = CreateRecordTable(pdfGenerate);


            pdfGenerate.SetFont("Arial", 9);

            // Each objListObj element yields exactly seven cells, two text and five numeric,
            // matching the header. An empty node list leaves a table that holds only the header
            // row.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("objDataList/objListObj");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode tempXmlNode = xmlNodeList[i];
                XmlElement objListObjXmlElement = (XmlElement)tempXmlNode;

                pdfGenerate.AddToCell2(objListObjXmlElement.GetAttribute("G_WZYM_XM"));
                pdfGenerate.AddToCell2_Left(objListObjXmlElement.GetAttribute("G_02"), 1, 1);
                // GetAttribute returns an empty string for a missing attribute, so both missing
                // and empty values become 0.00, while any other non-numeric text makes
                // Convert.ToDecimal throw. The attributes gcl, zhdj, hj, zhf and fzhj fill the
                // last five columns in that order.
                decimal G_02 = Convert.ToDecimal(objListObjXmlElement.GetAttribute("gcl") == "" ? "0.00" : objListObjXmlElement.GetAttribute("gcl"));
                decimal G_05 = Convert.ToDecimal(objListObjXmlElement.GetAttribute("zhdj") == "" ? "0.00" : objListObjXmlElement.GetAttribute("zhdj"));
                decimal G_06 = Convert.ToDecimal(objListObjXmlElement.GetAttribute("hj") == "" ? "0.00" : objListObjXmlElement.GetAttribute("hj"));
                decimal G_07 = Convert.ToDecimal(objListObjXmlElement.GetAttribute("zhf") == "" ? "0.00" : objListObjXmlElement.GetAttribute("zhf"));
                decimal G_08 = Convert.ToDecimal(objListObjXmlElement.GetAttribute("fzhj") == "" ? "0.00" : objListObjXmlElement.GetAttribute("fzhj"));
                // Each amount is rounded to two places with midpoints away from zero before
                // ConvertJE formats it, e.g. 12.345 becomes 12.35 and -0.125 becomes -0.13.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_02, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_05, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_06, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_07, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_08, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            }
            pdfGenerate.AddInSection(xxmx, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
