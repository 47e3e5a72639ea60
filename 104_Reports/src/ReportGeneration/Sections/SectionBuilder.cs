/*
 * Builds a report section holding a four-column detail table read from s.doc_temp, plus a rounded
 * grand total. WriteItemSection writes the heading and identifying paragraphs, gets the table from
 * CreateDetailTable and adds a row per top-level detail element. _AddZXXS then walks the nested
 * sub-item tree depth-first. The static buye collects amounts across the flat loop and the
 * recursion and is reset at the start of each call, so the total row must come after both.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using System.Xml;

namespace ReportGeneration.Sections {
    using ResourceStrings;

    class SectionBuilder {
        /// <summary>
        /// Decimal running total; being static, the recursive helper adds to the same value
        /// WriteItemSection prints.
        /// </summary>
        static decimal buye = 0;

        private static PdfPTable CreateDetailTable(PDFGenerate o)
        {
            o.SetFont(StringResources.KbVRRKVRGU(320), 9.0f);
            // Relative widths 2:5:2:2 give the second column 5/11 of the table width.
            float[] colWidths = new float[] { 2f, 5f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(4, colWidths);
            // iText repeats the first row at the top of every page the table breaks onto.
            table.HeaderRows = 1;

            // One header cell for each of the four columns.
            o.AddToCell2(StringResources.KbVRRKVRGU(328));
            o.AddToCell2(StringResources.KbVRRKVRGU(598));
            o.AddToCell2(StringResources.KbVRRKVRGU(610));
            o.AddToCell2(StringResources.KbVRRKVRGU(412));

            return table;
        }

        public static void WriteItemSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            Section subSection = o.CreateSection(StringResources.KbVRRKVRGU(8860), 1, s.chap);

            // 18 pt bold for the heading, then 9 pt for body text and table cells.
            o.SetFont(StringResources.KbVRRKVRGU(320), 18.0f, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, StringResources.KbVRRKVRGU(8860)), subSection);

            o.SetFont(StringResources.KbVRRKVRGU(320), 9.0f);
            o.AddInSection(o.CreateParagraph(0, StringResources.KbVRRKVRGU(1076)), subSection);
            o.AddInSection(o.CreateParagraph(0, StringResources.KbVRRKVRGU(8694) + s.strDwgcBH), subSection);
            o.AddInSection(o.CreateParagraph(0, StringResources.KbVRRKVRGU(516) + s.strDwgcMC), subSection);
            o.AddInSection(o.CreateParagraph(0, StringResources.KbVRRKVRGU(1076)), subSection);


            PdfPTable table = CreateDetailTable(o);

            #region
            // Clears totals left by an earlier call.
            buye = 0;

            XmlNodeList MXnodeList = s.doc_temp.SelectNodes(StringResources.KbVRRKVRGU(8932)); //项明细项

            foreach (XmlNode node in MXnodeList)
            {
                XmlElement xe = (XmlElement)node;

                // 累计金额
                buye += Convert.ToDecimal(xe.GetAttribute(StringResources.KbVRRKVRGU(4066)) == "" ? StringResources.KbVRRKVRGU(688) : xe.GetAttribute(StringResources.KbVRRKVRGU(4066)));

                o.AddToCell2(xe.GetAttribute(StringResources.KbVRRKVRGU(328)));
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(598)), 1, 1);
                // The displayed amount is formatted from the raw attribute, separately from the
                // summed value.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.KbVRRKVRGU(4066))), 1, 1);
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(412)), 1, 1);
            }

            //--------------------------子项
            XmlNode ZXXsNode = s.doc_temp.SelectSingleNode(StringResources.KbVRRKVRGU(8980));
            // The sub-item tree is optional; without it the total covers only the rows above.
            if (ZXXsNode != null)
            {
                _AddZXXS(o, s, ZXXsNode);
            }
            //---------------------------
            o.AddToCell2(StringResources.KbVRRKVRGU(1134), 1, 2);
            // Rounds half away from zero to two places: 10.125 becomes 10.13, where default
            // banker's rounding would give 10.12.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(buye, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            #endregion

            o.AddInSection(table, subSection);

            o.NewSectionPage(subSection);
        }

        #region 递归添加子项
        /// <summary>
        /// Emits rows depth-first. Each sub-item gets a row with attribute 5612 in the second
        /// column, directly followed by everything nested under it, and this level's detail rows
        /// come last. Only detail rows add to buye; sub-item rows show an amount without summing
        /// it.
        /// </summary>
        private static void _AddZXXS(PDFGenerate o, ElvaLio.GlobalCache s, XmlNode ZXXsNode)
        {
            XmlNodeList nodeList = ZXXsNode.SelectNodes(StringResources.KbVRRKVRGU(9012)); //子项
            foreach (XmlNode node in nodeList)
            {
                XmlElement xe = (XmlElement)node;
                o.AddToCell2(xe.GetAttribute(StringResources.KbVRRKVRGU(328)));
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(5612)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.KbVRRKVRGU(4066))), 1, 1);
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(412)), 1, 1);

                // Recursion depth follows the XML nesting.
                _AddZXXS(o, s, node);
            }

            nodeList = ZXXsNode.SelectNodes(StringResources.KbVRRKVRGU(9030)); //项明细子项
            foreach (XmlNode node in nodeList)
            {
                XmlElement xe = (XmlElement)node;

                // 累计金额
                buye += Convert.ToDecimal(xe.GetAttribute(StringResources.KbVRRKVRGU(4066)) == "" ? StringResources.KbVRRKVRGU(688) : xe.GetAttribute(StringResources.KbVRRKVRGU(4066)));

                o.AddToCell2(xe.GetAttribute(StringResources.KbVRRKVRGU(328)));
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(598)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.KbVRRKVRGU(4066))), 1, 1);
                o.AddToCell2_Left(xe.GetAttribute(StringResources.KbVRRKVRGU(412)), 1, 1);
            }
        }
        #endregion
    }

}
