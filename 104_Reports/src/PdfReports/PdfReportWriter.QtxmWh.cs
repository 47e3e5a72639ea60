/*
 * Builds one report section as a PDF: a large title, a line that joins two values from the global
 * cache, and a four-column table of items read from the cached XML document. Each selected node
 * gives a parent row, one row per child element and a subtotal row, and the subtotals are summed
 * into a closing total row. CreateTable sets up the table and its header, after which every cell
 * is added through the shared PDFGenerate object, so cells fill the table in call order, four to a
 * row. The table is attached to the section only after its last cell is added.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    public partial class PdfReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(Resources.StringTable.GetString(320), 9f);
            // Relative widths 2:4:2:2 make the second column twice as wide as each other column.
            float[] s = new float[] { 2f, 4f, 2f, 2f };
            PdfPTable x;
            // HeaderRows = 1 makes the first row, filled by the four cells below, repeat on every
            // page the table spans.
            x = o.CreatePDFTable(4, s); x.HeaderRows = 1;
            o.AddToCell2(Resources.StringTable.GetString(328));
            o.AddToCell2(Resources.StringTable.GetString(598));
            o.AddToCell2(Resources.StringTable.GetString(610));
            o.AddToCell2(Resources.StringTable.GetString(412));
            return x;
        }
        public static void WriteQtxm_WH(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section73 = pdfGenerate.CreateSection(Resources.StringTable.GetString(7060), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(7060)), section73);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            Phrase pr_dwgc = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(516));
            Chunk ch_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringTable.GetString(84) + globalCache.strDwgcBH + Resources.StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr_dwgc, ch_dwgc), section73);
            iTextSharp.text.pdf.PdfPTable table = CreateTable(pdfGenerate);
            XmlNodeList nl = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(4966));
            decimal dz_HJ_JE = 0;
            XmlElement ele_dz;
            for (int i = 0; i < nl.Count; i++)
            {
                decimal dz_je = 0;
                XmlNode node_dz = nl[i];
                ele_dz = (XmlElement)node_dz;
                pdfGenerate.AddToCell2(ele_dz.GetAttribute(Resources.StringTable.GetString(4930)));
                pdfGenerate.AddToCell2_Left(ele_dz.GetAttribute(Resources.StringTable.GetString(1884)), 1, 1);
                // The parent row leaves the amount column blank; its sum appears in the subtotal
                // row instead.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ele_dz.GetAttribute(Resources.StringTable.GetString(3478)), 1, 1);
                // Every child node must be an element, because foreach casts each one to
                // XmlElement and a text or comment child would throw InvalidCastException.
                foreach (XmlElement ele_zc in node_dz.ChildNodes)
                {
                    // A child whose attribute matches any of the three excluded values still gets
                    // its own row but adds nothing to the subtotal.
                    if (ele_zc.GetAttribute(Resources.StringTable.GetString(7082)) != Resources.StringTable.GetString(7102) && ele_zc.GetAttribute(Resources.StringTable.GetString(7082)) != Resources.StringTable.GetString(7116) && ele_zc.GetAttribute(Resources.StringTable.GetString(7082)) != Resources.StringTable.GetString(7130))
                    {
                        // An empty amount is replaced by a fixed table string before conversion; a
                        // non-numeric amount makes Convert.ToDecimal throw.
                        dz_je = dz_je + Convert.ToDecimal(ele_zc.GetAttribute(Resources.StringTable.GetString(5900)) == "" ? Resources.StringTable.GetString(688) : ele_zc.GetAttribute(Resources.StringTable.GetString(5900)));
                    }
                    pdfGenerate.AddToCell2(ele_zc.GetAttribute(Resources.StringTable.GetString(4930)));
                    pdfGenerate.AddToCell2_Left(ele_zc.GetAttribute(Resources.StringTable.GetString(1884)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_zc.GetAttribute(Resources.StringTable.GetString(5900))), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele_zc.GetAttribute(Resources.StringTable.GetString(3478)), 1, 1);
                }
                // The first cell of the subtotal row depends on the parent's attribute and is
                // blank when it matches neither value.
                if (ele_dz.GetAttribute(Resources.StringTable.GetString(7082)) == Resources.StringTable.GetString(688))
                {
                    pdfGenerate.AddToCell2(Resources.StringTable.GetString(5028));
                }
                else if (ele_dz.GetAttribute(Resources.StringTable.GetString(7082)) == Resources.StringTable.GetString(1142))
                {
                    pdfGenerate.AddToCell2(Resources.StringTable.GetString(5224));
                }
                else
                {
                    pdfGenerate.AddToCell2("");
                }
                pdfGenerate.AddToCell2(Resources.StringTable.GetString(4814));
                // Only the displayed subtotal is rounded; the unrounded value feeds the grand
                // total.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dz_je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); 
                pdfGenerate.AddToCell2("");
                dz_HJ_JE = dz_HJ_JE + dz_je;
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1134));
            // Rounding the sum of unrounded subtotals can differ from adding the shown ones: two
            // subtotals of 1.005 each show as 1.01, yet the total shows 2.01, not 2.02. With no
            // selected nodes the sum stays 0.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dz_HJ_JE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); 
            pdfGenerate.AddToCell2("");
            // The table is attached only after its last cell, so every row is in it when it joins
            // the section.
            pdfGenerate.AddInSection(table, section73);
            pdfGenerate.NewSectionPage(section73);
        }
    }
}
