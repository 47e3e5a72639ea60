/*
 * Writes a pricing PDF section as a ten-column table built from the same element set that the
 * detail section selects from gs.doc_temp. It begins with an 18-point heading and 9-point lines
 * that pair resolved labels with gs.strDwgcBH and gs.strDwgcMC. Each element is then tested
 * against a type-dependent filter, and each element that passes becomes one row whose last cell is
 * a computed amount. The table is added to the section once all rows are filled, and then
 * NewSectionPage is called.
 */
using Reports.Pricing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Pricing
{
    class PricingSectionWriter
    {
        /// <summary>
        /// Builds the title row in a bold 9-point font over ten equal-width columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate doc)
        {
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 9, 1);
            float[] widths = new float[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = doc.CreatePDFTable(10, widths);
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(8064));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(1570));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18056));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(1872));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18064));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18074));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18084));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(1316));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18092));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(18104));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePricingSection(Alvorio.ZTB.Core.PDFGenerate doc, ElvaLio.GlobalCache gs)
        {
            Section section = doc.CreateSection(Localization.StringResolver.lFeGTvJw0g(18116), 1, gs.chap);
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 18, 1);
            doc.AddInSection(doc.CreateParagraph(1, Localization.StringResolver.lFeGTvJw0g(18116)), section);

            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 9);
            // The paragraph resolved from index 1260 is added both before and after the two
            // labelled lines, framing them.
            doc.AddInSection(doc.CreateParagraph(0, Localization.StringResolver.lFeGTvJw0g(1260)), section);

            doc.AddInSection(doc.CreateParagraph(0, Localization.StringResolver.lFeGTvJw0g(10122) + gs.strDwgcBH), section);
            doc.AddInSection(doc.CreateParagraph(0, Localization.StringResolver.lFeGTvJw0g(524) + gs.strDwgcMC), section);
            doc.AddInSection(doc.CreateParagraph(0, Localization.StringResolver.lFeGTvJw0g(1260)), section);

            PdfPTable table = CreateHeaderTable(doc);
            // Resets the font to regular weight after the bold header; without this, the data rows
            // would inherit the bold setting left by CreateHeaderTable.
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 9);
            var xd = gs.doc_temp.SelectNodes(Localization.StringResolver.lFeGTvJw0g(8888));
            for (int m = 0; m < xd.Count; m++)
            {
                XmlNode xdn = xd[m];
                XmlElement xe = (XmlElement)xdn;
                string cLX = xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(14350));
                string strQD = xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(16966));
                string strIsIntroduce = xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(444));
                // An empty width or quantity attribute falls back to the resolved default string
                // before parsing. Convert.ToDecimal uses the current culture and throws
                // FormatException on any other non-numeric text, which aborts the whole section.
                decimal widthBrand = Convert.ToDecimal(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(460)) == "" ? Localization.StringResolver.lFeGTvJw0g(704) : xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(460)));
                decimal Quantity = Convert.ToDecimal(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(14400)) == "" ? Localization.StringResolver.lFeGTvJw0g(704) : xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(14400)));
                // These child nodes matter only for the third type in the filter below, which
                // requires that there be none.
                var xmluse = xdn.SelectNodes(Localization.StringResolver.lFeGTvJw0g(16410));
                // Because && binds tighter than ||, a row is written in three cases. The first is
                // when the type equals the first value. The second is when the type equals the
                // second value, strQD differs from that same value, and the element is not
                // excluded. The third is when the type equals the third value, xmluse is empty,
                // and the element is not excluded. An element is excluded when strIsIntroduce
                // equals its resolved value and width and quantity are both exactly 1, so width 1
                // with quantity 2 is still written.
                if (cLX == Localization.StringResolver.lFeGTvJw0g(990) || (cLX == Localization.StringResolver.lFeGTvJw0g(5066) && strQD != Localization.StringResolver.lFeGTvJw0g(5066) && !(strIsIntroduce == Localization.StringResolver.lFeGTvJw0g(14234) && widthBrand == decimal.One && Quantity == decimal.One))
                    || cLX == Localization.StringResolver.lFeGTvJw0g(5014) && xmluse.Count == 0&& !(strIsIntroduce == Localization.StringResolver.lFeGTvJw0g(14234) && widthBrand == decimal.One && Quantity == decimal.One))
                {
                    // Price is parsed only for rows that pass the filter, with the same
                    // empty-attribute fallback as width and quantity.
                    decimal Price = Convert.ToDecimal(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(452)) == "" ? Localization.StringResolver.lFeGTvJw0g(704) : xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(452)));
                    doc.AddToCell2(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(18132)));
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(1252)), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(1266)), 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(460))), 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(18146))), 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(14400))), 1, 1);
                    // The seventh column repeats the width value only when it differs from the
                    // quantity. When the two are equal (for example, both 5), an empty cell keeps
                    // the row at ten cells.
                    if(widthBrand!= Quantity)
                        doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(460))), 1, 1);
                    else doc.AddToCell2_Right("", 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(452))), 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(18156))), 1, 1);
                    // The amount is quantity times price, rounded to two places with midpoints
                    // away from zero; for example, 3 × 1.245 = 3.735 becomes 3.74. It is computed
                    // from the parsed decimals rather than from the displayed strings, then passed
                    // through ConvertJE for display.
                    doc.AddToCell2((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((Quantity * Price), 2, MidpointRounding.AwayFromZero).ToString())));
                }
            }
            doc.AddInSection(table, section);
            doc.NewSectionPage(section);
        }
    }
}
