/*
 * Builds a PDF report section with a heading, a line built from globalCache.strDwgcMC and
 * strDwgcBH, and a six-column table filled from an XML tree in globalCache.doc_temp. WriteFbfx
 * writes a short row for each top-level node and passes each one to WriteChildRows. That method
 * recurses depth first, so every descendant row follows its parent. Cells are written through
 * pdfGenerate without naming a table, so they must come between CreateFBFXTable and AddInSection.
 */
using System.Collections;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports
{
	public partial class FbfxReport
	{
        //分部分项成本表
        private static iTextSharp.text.pdf.PdfPTable CreateFBFXTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(global::Resources.StringTable.GetString(320), 9, 1);
            // These are relative widths summing to 15: the second column gets 5/15, a third of the
            // table, and each other column gets 2/15.
            float[] iWidths = { 2f, 5f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfTable = pdfGenerate.CreatePDFTable(6, iWidths);
            // With HeaderRows = 1, iTextSharp repeats the first row at the top of every page the
            // table spans.
            pdfTable.HeaderRows = 1;
            iWidths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfTable2 = pdfGenerate.CreatePDFTable(iWidths);
            // The captions use the same string ids (128820, 128830, 1418, 1184) that the body rows
            // read as attribute names, so changing one id means changing the matching GetAttribute
            // call too.
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(128820)));
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(128830)));
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(1418)));
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(1184)));
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(15160)));
            pdfTable2.AddCell(pdfGenerate.CreateCell2(global::Resources.StringTable.GetString(4066)));
            pdfGenerate.AddToCell2(pdfTable2, 1, 6);
            return pdfTable;
        }
        
		//报表标题
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section sectionFbfx = pdfGenerate.CreateSection(global::Resources.StringTable.GetString(128842), 1, globalCache.chap);
            pdfGenerate.SetFont(global::Resources.StringTable.GetString(320), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::Resources.StringTable.GetString(128842)), sectionFbfx);
            pdfGenerate.SetFont(global::Resources.StringTable.GetString(320), 9);
            iTextSharp.text.Phrase pbPhrase = pdfGenerate.CreatePhrase(global::Resources.StringTable.GetString(516));
            iTextSharp.text.Chunk pbChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::Resources.StringTable.GetString(84) + globalCache.strDwgcBH + global::Resources.StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pbPhrase, pbChunk), sectionFbfx);
            iTextSharp.text.pdf.PdfPTable pdfTable=CreateFBFXTable(pdfGenerate);
            // CreateFBFXTable left its header font active, so the body font is set again before
            // any row is written.
            pdfGenerate.SetFont(global::Resources.StringTable.GetString(320), 9);
            //写表体
            XmlNode NodeFbfx = globalCache.doc_temp.SelectSingleNode(global::Resources.StringTable.GetString(126936));
            ArrayList xml123 = new ArrayList();
            XmlElement xe = (XmlElement)NodeFbfx;
            // If SelectSingleNode returns null, this call throws. Each top-level node gives a
            // two-cell row: attribute 128820, then 128830 with the arguments 1 and 5. All of that
            // node's descendants are written before the next top-level node.
            foreach (XmlNode node in NodeFbfx.SelectNodes(global::Resources.StringTable.GetString(126966)))
            {
                XmlElement xe1 = (XmlElement)node;
                pdfGenerate.AddToCell2(xe1.GetAttribute(global::Resources.StringTable.GetString(128820)));
                pdfGenerate.AddToCell2(xe1.GetAttribute(global::Resources.StringTable.GetString(128830)), 1, 5);
                WriteChildRows(pdfGenerate, globalCache, xml123, node);

            }
            pdfGenerate.AddInSection(pdfTable, sectionFbfx);
            //添加新页
            pdfGenerate.NewSectionPage(sectionFbfx);

        }

        /// <summary>
        /// Writes one six-cell row for each child matched by string 126966, and recurses into that
        /// child before moving to its next sibling. For example, A with children A1 (holding A1a)
        /// and A2 gives A1, A1a, A2 after A's own row. Recursion stops at nodes with no matches.
        /// </summary>
        private static void WriteChildRows(
            Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache,
            System.Collections.ArrayList exceptNodeNames,
             XmlNode xmlNode)
        {
            //获取下一级body节点
            XmlNodeList xnl = xmlNode.SelectNodes(global::Resources.StringTable.GetString(126966));
            foreach (XmlNode node in xnl)
            {
                XmlElement xe1 = (XmlElement)node;
                // GetAttribute gives an empty string for a missing attribute, so an absent value
                // leaves a blank cell instead of raising an error.
                pdfGenerate.AddToCell2(xe1.GetAttribute(global::Resources.StringTable.GetString(128820)));
                pdfGenerate.AddToCell2_Left(xe1.GetAttribute(global::Resources.StringTable.GetString(128830)),1,1);
                pdfGenerate.AddToCell2(xe1.GetAttribute(global::Resources.StringTable.GetString(1418)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(global::Resources.StringTable.GetString(1184))),1,1);
                // Two blank cells complete the six-column row, so the columns captioned 15160 and
                // 4066 stay empty in every detail row.
                pdfGenerate.AddToCell2_Right("",1,1);
                pdfGenerate.AddToCell2_Right("",1,1);
                WriteChildRows(pdfGenerate, globalCache, exceptNodeNames, node);

            }
          
        }
	}
}
