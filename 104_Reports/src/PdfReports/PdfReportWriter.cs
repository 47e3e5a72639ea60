/*
 * Builds one PDF section that lists the qdkItem entries with eight selected bm codes from the
 * cached XML document as a five-column table, ending with a subtotal row. WriteQtxm creates the
 * titled section and the subject line, gets the header row from Table, writes one row per matching
 * node in document order, sums dlcb, then adds the table to the section and starts a new section
 * page.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
    public partial class PdfReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable Table(PDFGenerate pdfGenerate)
        {

            // Header cells use this font; WriteQtxm switches back to the plain 9-point font before
            // the data rows.
            pdfGenerate.SetFont("宋体", 9f, 1);
            // Relative widths, so the name column gets 4 of the 12 parts of the table width.
            float[] widths = new float[]{1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as a header, which iTextSharp repeats on each page the table
            // spans.
            table.HeaderRows = 1;
            // Cells are added through pdfGenerate without naming the table, so they rely on the
            // table made just above; these five fill the first row exactly.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("招标/项目名称");
            pdfGenerate.AddToCell2("招标控制价");
            pdfGenerate.AddToCell2("独立成本");
            pdfGenerate.AddToCell2("其他成本");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList ndSet_QTXM;

            Section secdevelopBMLB;
            secdevelopBMLB = pdfGenerate.CreateSection("附件2：全咨项目造价管理类", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附件2：全咨项目造价管理类"), secdevelopBMLB);
            pdfGenerate.SetFont("宋体", 9);
            Phrase pBM1 = pdfGenerate.CreatePhrase("备案主体：");
            Chunk cBM1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pBM1, cBM1), secdevelopBMLB);
            PdfPTable tableBMLB = Table(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            ndSet_QTXM = globalCache.doc_temp.SelectNodes("qdkSet/qdkItem[@bm='other' or @bm='gcj' or @bm='jj' or @bm='ghsj' or @bm='sgzl' or @bm='ybzj' or @bm='dangjian' or @bm='xdd']");
            double dblTotalCost = 0d;
            int i = 1;
            for (int y = 0; y < ndSet_QTXM.Count; y++)
            {
                XmlElement ele_node = (XmlElement)ndSet_QTXM[y];
                if (ele_node.GetAttribute("bm") == "other"
                    || ele_node.GetAttribute("bm") == "gcj"
                    || ele_node.GetAttribute("bm") == "jj"
                    || ele_node.GetAttribute("bm") == "ghsj"
                    || ele_node.GetAttribute("bm") == "sgzl"
                    || ele_node.GetAttribute("bm") == "ybzj"
                    || ele_node.GetAttribute("bm") == "xdd"
                    || ele_node.GetAttribute("bm") == "dangjian"
                    )
                {
                    // Row numbers start at 1 and count only rows written.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2_Left(ele_node.GetAttribute("mc"), 1, 1);
                    pdfGenerate.AddToCell2(ele_node.GetAttribute("zbkzj"));
                    // Only dlcb is passed through ConvertJE; zbkzj and qtcb are printed as stored.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_node.GetAttribute("dlcb")), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele_node.GetAttribute("qtcb"), 1, 1);
                    // gcj rows are listed but left out of the subtotal.
                    if (ele_node.GetAttribute("bm") != "gcj")
                    {
                        dblTotalCost += Convert.ToDouble(ele_node.GetAttribute("dlcb") == "" ? "0" : ele_node.GetAttribute("dlcb"));
                    }
                }

            }
            // The label spans three columns, so with the value and the blank cell the row still
            // has five cells.
            pdfGenerate.AddToCell2("小计", 1, 3);
            // Rounds to two decimals with halves away from zero, so 1500.125 becomes 1500.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblTotalCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table is added only after all its rows are written.
            pdfGenerate.AddInSection(tableBMLB, secdevelopBMLB);
            pdfGenerate.NewSectionPage(secdevelopBMLB);
        }

    }
}
