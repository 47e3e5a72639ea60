/*
 * Builds the PDF section listing provisional-sum services as a six-column table grouped by bid
 * section. Both writers read each ProEvaList/FieldItemInfo element as a group. For each group they
 * add a heading row with the section number and name, one row per child element, and a labelled
 * total row. A signature row closes the table before it is placed in the section and a new page is
 * started. The two writers differ only in how a child's amount is prepared for ConvertJE:
 * WriteJrgNew passes the raw attribute, and WriteJrg parses and rounds it first.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace PdfReports
{
    public class JrgPdfWriter
    {
        #region GetTable
        /// <summary>
        /// The relative widths 1:4:2:2:2:2 sum to 13, so the section-name column gets 4/13 of the
        /// width. The header row is added through pdfGenerate and is marked to repeat on each page.
        /// </summary>
        private static PdfPTable GetTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimHei", 9f, 1);
            float[] array = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("标段编号");
            pdfGenerate.AddToCell2("标段");
            pdfGenerate.AddToCell2("合同子项");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("金额");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }
        #endregion
        #region WriteJrgNew
        public static void WriteJrgNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲方暂估价服务一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲方暂估价服务一览表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称(招标代理机构)：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = GetTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            // Each group contributes 1 + (child count) + 1 rows. For example, a section with three
            // children yields five rows.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Tenders/ProEvaList/FieldItemInfo");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                XmlElement xe = (XmlElement)node;
                // The heading row fills only the first two columns and pads with four empty cells,
                // which keeps the six-column row alignment.
                pdfGenerate.AddToCell2(xe.GetAttribute("标段编号"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Every child node must be an element, because the cast throws
                // InvalidCastException on text or comment nodes.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)node2;
                    pdfGenerate.AddToCell2(xe2.GetAttribute("标段编号"));
                    pdfGenerate.AddToCell2_Left(xe2.GetAttribute("标段"), 1, 1);
                    pdfGenerate.AddToCell2(xe2.GetAttribute("合同子项"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("金额")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                }
                // The label passes 1, 5 and is followed by one empty cell, which completes the
                // six-column row if 5 is the label's span.
                pdfGenerate.AddToCell2(xe.GetAttribute("标段") + "暂估价总额", 1, 5);
                pdfGenerate.AddToCell2("");
            }
            pdfGenerate.AddToCell2("发包人(招标人)、招标代理机构、承包人(投标人)签字：", 1, 5);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
        #region WriteJrg
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲方暂估价服务一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲方暂估价服务一览表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称(招标代理机构)：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = GetTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Tenders/ProEvaList/FieldItemInfo");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                XmlElement xe = (XmlElement)node;
                // Holds only the current child's parsed amount. It is overwritten for each child
                // and starts each group at zero.
                decimal num1 = new Decimal();
                pdfGenerate.AddToCell2(xe.GetAttribute("标段编号"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)node2;
                    pdfGenerate.AddToCell2(xe2.GetAttribute("标段编号"));
                    pdfGenerate.AddToCell2_Left(xe2.GetAttribute("标段"), 1, 1);
                    pdfGenerate.AddToCell2(xe2.GetAttribute("合同子项"));
                    // An empty 金额 is treated as "0", so Convert.ToDecimal sees a number. Any other
                    // non-numeric text throws FormatException and stops the section.
                    num1 = Convert.ToDecimal((xe2.GetAttribute("金额") == "" ? "0" : xe2.GetAttribute("金额")));
                    // Rounds to three decimals with ties away from zero, so 12.3455 becomes 12.346
                    // and -0.0005 becomes -0.001. The result is then formatted by ConvertJE.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num1, 3,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                }
                // The cell after the total label is written empty. No sum of the children is
                // placed there.
                pdfGenerate.AddToCell2(xe.GetAttribute("标段") + "暂估价总额", 1, 5);
                pdfGenerate.AddToCell2("");
            }
            // The closing signature row uses the same span pattern as the group total rows.
            pdfGenerate.AddToCell2("发包人(招标人)、招标代理机构、承包人(投标人)签字：", 1, 5);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
