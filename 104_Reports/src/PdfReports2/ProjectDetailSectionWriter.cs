/*
 * Builds a section under globalCache.chap that lists service items from the doc_temp XML in a
 * nine-column priced table. CreateTable sets the 9-point font, creates the table and writes its
 * header row. WriteCsxm1 then appends cells through pdfGenerate in groups of nine, one group per
 * row: one for each FWXM child, one for each grandchild, and a closing total row. The quoted
 * amounts of the top-level items are summed into that total, and then the table is added to the
 * section and a new section page is started.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports2
{
    public class ProjectDetailSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            // The relative widths total 23: the index column gets 1/23 of the width, the three
            // text columns 4/23 each, and the five numeric columns 2/23 each.
            float[] widths1 = new float[9]
            {
                1f,
                4f,
                4f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };

            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(9, widths1);
            // The first row, formed by the nine header cells below, repeats at the top of each
            // page the table spans.
            pdfTable.HeaderRows = 1;
            // Cells are added in column order through pdfGenerate, so every later row must add
            // exactly nine cells to stay aligned under these headers.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("服务项目内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("项目人员");
            pdfGenerate.AddToCell2("入库费率（%");
            pdfGenerate.AddToCell2("服务费率（%）");
            pdfGenerate.AddToCell2("费用标准（%）");
            pdfGenerate.AddToCell2("报价金额");
            pdfGenerate.AddToCell2("备注");

            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("10资金入库", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "10资金入库"), section1);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase p1 = pdfGenerate.CreatePhrase("项目名称：{0}         项目编号：{1}");
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                    工程编号" + globalCache.strDwgcBH + "                    （此为参数，不需要设置，从项目节点获取）投标人：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c1), section1);

            PdfPTable table = CreateTable(pdfGenerate);
            XmlNode nodeItems = globalCache.doc_temp.SelectSingleNode("/TableTree/FWXM");
            decimal total = default(decimal);
            // Every FWXM child and grandchild is cast to XmlElement, so a non-element node such as
            // a comment there would raise an InvalidCastException.
            foreach (XmlNode nodeItem in nodeItems.ChildNodes)
            {
                XmlElement elemItem = (XmlElement)nodeItem;
                pdfGenerate.AddToCell2(elemItem.GetAttribute("XH"));
                pdfGenerate.AddToCell2(elemItem.GetAttribute("MC"));
                pdfGenerate.AddToCell2_Left(elemItem.GetAttribute("DW"), 1, 1);
                pdfGenerate.AddToCell2_Left(elemItem.GetAttribute("XMRY"), 1, 1);
                decimal rate = Convert.ToDecimal(elemItem.GetAttribute("RKFL") == "" ? "0" : elemItem.GetAttribute("RKFL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elemItem.GetAttribute("RKFL")), 1, 1);
                // Only top-level JE values feed the total. An empty JE counts as 0, and any other
                // non-numeric text makes Convert.ToDecimal throw. Example: JE values 12.5, empty
                // and 3 give 15.5.
                total += Convert.ToDecimal(elemItem.GetAttribute("JE") == "" ? "0" : elemItem.GetAttribute("JE"));
                // The two rate columns are left blank and the quoted amount is filled in, so each
                // row still gets its full nine cells.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(elemItem.GetAttribute("JE"), 1, 1);
                pdfGenerate.AddToCell2_Left(elemItem.GetAttribute("BZ"), 1, 1);
                // Sub-rows leave the name and amount columns blank, show their own rate and
                // remark, and add nothing to the total.
                foreach (XmlElement elemChild in nodeItem.ChildNodes)
                {
                    pdfGenerate.AddToCell2(elemChild.GetAttribute("XH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(elemChild.GetAttribute("DW"), 1, 1);
                    pdfGenerate.AddToCell2_Left(elemChild.GetAttribute("XMRY"), 1, 1);
                    rate = Convert.ToDecimal(elemChild.GetAttribute("RKFL") == "" ? "0" : elemChild.GetAttribute("RKFL"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elemChild.GetAttribute("RKFL")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(elemChild.GetAttribute("BZ"), 1, 1);
                }
            }

            // The total row also needs nine cells, with the sum in the eighth, under the
            // quoted-amount header.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(total.ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table goes into the section only after all its rows exist, and NewSectionPage
            // then starts a fresh page for what follows.
            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
