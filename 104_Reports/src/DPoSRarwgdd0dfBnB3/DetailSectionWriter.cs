/*
 * Builds a report section with a heading, a project-name line and a seven-column table of contract
 * rows from the XML in p. WriteDetailSection sets up the section and the table's header, then
 * passes the first Wiztitle node to WriteDetailRows. WriteDetailRows walks nested rows groups
 * depth-first and emits a numbered line for each qualifying row element. The static rowIndex
 * supplies the numbers and is reset before each walk.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using System.Xml;

namespace DPoSRarwgdd0dfBnB3
{
    internal class DetailSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate o, ElvaLio.GlobalCache p)
        {
            o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f, 1);
            // These are relative widths summing to 17, so the content column gets 6/17 of the
            // width, the number column 1/17 and each other column 2/17.
            float[] widths = new float[]
            {
         1f,
         6f,
         2f,
         2f,
         2f,
         2f,
         2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(7, widths);
            // With HeaderRows = 1, iText repeats the first row at the top of every page the table
            // spans.
            pdfPTable.HeaderRows = 1;
            // The labels go through o right after CreatePDFTable, not through the returned table,
            // so they depend on that order of calls on o.
            o.AddToCell2("序号");
            o.AddToCell2("合同重要内容");
            o.AddToCell2("合同类型");
            o.AddToCell2("内容分类");
            o.AddToCell2("合同金额");
            o.AddToCell2("合同备案日期");
            o.AddToCell2("备注");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section content = o.CreateSection("附表四：建设工程合同情况明细表", 1, p.chap);
            o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 18f, 1);
            o.AddInSection(o.CreateParagraph(1, "附表四：建设工程合同情况明细表"), content);
            o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f);
            Phrase p0 = o.CreatePhrase("工程名称：");
            Chunk p2 = o.CreateChunk(string.Concat(new string[]
            {
         p.strDwgcMC,
         "  标段（子项目）名称： ",
         p.strDwgcBH,
         "   (单位:元)"
            }));
            o.AddInSection(o.AddChunk(p0, p2), content);
            PdfPTable table = CreateDetailTable(o, p);
            o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f);
            // rowIndex is static, so it is reset here; otherwise a second report in the same
            // process would continue the previous numbering.
            DetailSectionWriter.rowIndex = 1;
            XmlNode n = p.ReadNode_Temp("p/row/Wiztitle");
            // A missing node returns before the table is added, leaving the section without the
            // table and without a page break.
            if (n == null) return;
            ArrayList alJS = new ArrayList();
            XmlElement floor = (XmlElement)n;
            bool flag = floor.GetAttribute("name") == "QDHT";
            if (flag)
            {
                WriteDetailRows(o, p, alJS, n);
            }
            o.AddInSection(table, content);
            o.NewSectionPage(content);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailRows(PDFGenerate o, ElvaLio.GlobalCache p, ArrayList list, XmlNode parent)
        {
            // Child groups are handled before this level's rows. For example, one matching row
            // here plus two in a child group are numbered 3, then 1 and 2.
            foreach (XmlNode nodeEg in parent.SelectNodes("rows"))
            {
                WriteDetailRows(o, p, list, nodeEg);
            }
            foreach (XmlNode nodeRow_ in parent.SelectNodes("row"))
            {
                XmlElement rows = (XmlElement)nodeRow_;
                // Only rows meeting both tests emit cells, exactly seven each, which fills one
                // table row.
                bool flag = rows.GetAttribute("state") == "2" && rows.GetAttribute("attr_code") == "L34130008";
                if (flag)
                {
                    o.AddToCell2((DetailSectionWriter.rowIndex++).ToString());
                    o.AddToCell2_Left(rows.GetAttribute("WIZZT_1"), 1, 1);
                    o.AddToCell2(rows.GetAttribute("WIZZT_2"));
                    // A blank WIZZT_6 is turned into "0" first, because Convert.ToDecimal throws
                    // on an empty string.
                    decimal amount = Convert.ToDecimal((rows.GetAttribute("WIZZT_6") == "") ? "0" : rows.GetAttribute("WIZZT_6"));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(rows.GetAttribute("WIZZT_6")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(rows.GetAttribute("WIZZT_11")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(rows.GetAttribute("WIZZT_3")), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                }
            }
        }

        /// <summary>
        /// This counter is shared by every call, and the post-increment makes the first printed row
        /// 1.
        /// </summary>
        private static int rowIndex = 1;
    }
}
