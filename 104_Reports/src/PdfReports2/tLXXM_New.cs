/*
 * Writes a report section with a six-column table built from the children of one node read from
 * the cached temporary document. A child whose local name matches one table string is a group and
 * gets a heading row, one row per nested element, and a subtotal row. Any other child is a plain
 * item and gets a single row. Every row written in WriteLxxm adds six cells, which keeps it
 * aligned with the widths set in CreateTable. Amounts from group members and plain items go into
 * one grand total, while each subtotal covers only its own group's members.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog2;
    using StringResources;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class tLXXM_New
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.GetString(0), 9f, 1);
            // These are relative widths summing to 13, so iTextSharp gives the second column 4/13
            // of the table width and each of the last four columns 2/13.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringTable.GetString(14508));
            pdfGenerate.AddToCell2(StringTable.GetString(738));
            pdfGenerate.AddToCell2(StringTable.GetString(750));
            // Only four header cells are added directly. The nested two-column table built next
            // holds one cell made with arguments (1, 2) plus two plain cells, and it is itself
            // added after the four header cells with arguments (1, 2).
            widths = new float[] { 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            // These cells go straight into the nested table through AddCell, not through the
            // pdfGenerate cell helpers used for the outer table.
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(6102), 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(6120)));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(6132)));
            pdfGenerate.AddToCell2(table2, 1, 2);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLxxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.GetString(8458), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(8458)), section);
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringTable.GetString(108)), pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(122) + globalCache.strDwgcBH + StringTable.GetString(128))), section);
            PdfPTable table2 = CreateTable(pdfGenerate);
            // The font is reset because CreateTable left the 9-point style-1 header font active.
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            XmlNode listNode = globalCache.ReadNode_Temp(StringTable.GetString(14516));
            double total = 0.0;
            double amount = 0.0;
            double subtotal = 0.0;
            foreach (XmlNode itemNode in listNode.ChildNodes)
            {
                XmlElement itemElement = (XmlElement) itemNode;
                // The group check compares only the local name, so a child with any other name,
                // including an unexpected one, is printed as a plain item.
                if (itemNode.LocalName == StringTable.GetString(14560))
                {
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringTable.GetString(3872)));
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringTable.GetString(2620)), 1, 1);
                    // Four blank cells pad the group heading row to six columns, so the group
                    // itself shows no figures.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The subtotal is reset for each group, while the total keeps accumulating
                    // across groups and plain items.
                    subtotal = 0.0;
                    foreach (XmlNode childNode in itemNode.ChildNodes)
                    {
                        // The cast throws InvalidCastException if a group contains a comment or
                        // text node.
                        XmlElement childElement = (XmlElement) childNode;
                        pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.GetString(3872)));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute(StringTable.GetString(2620)), 1, 1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.GetString(3846)));
                        double firstValue = Convert.ToDouble(childElement.GetAttribute(StringTable.GetString(3812)) == "" ? StringTable.GetString(242) : childElement.GetAttribute(StringTable.GetString(3812)));
                        double secondValue = Convert.ToDouble(childElement.GetAttribute(StringTable.GetString(3800)) == "" ? StringTable.GetString(242) : childElement.GetAttribute(StringTable.GetString(3800)));
                        // An empty amount is replaced by a fallback table string before parsing.
                        // Example: a group whose members have 3.5 and 1.25 gets a subtotal of
                        // 4.75, and a following plain item with 2 brings the total to 6.75.
                        amount = Convert.ToDouble(childElement.GetAttribute(StringTable.GetString(6440)) == "" ? StringTable.GetString(242) : childElement.GetAttribute(StringTable.GetString(6440)));
                        subtotal += amount;
                        total += amount;
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.GetString(3812))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.GetString(3800))), 1, 1);
                        // The cells show the raw attribute text passed through ConvertJE, not the
                        // parsed numbers, so the printed figures need not match the rounded sums
                        // exactly.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.GetString(6440))), 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(StringTable.GetString(3694));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The subtotal is rounded half away from zero to two places, the same way as
                    // the grand total.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringTable.GetString(3872)));
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringTable.GetString(2620)), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringTable.GetString(3846)));
                    double firstValue = Convert.ToDouble(itemElement.GetAttribute(StringTable.GetString(3812)) == "" ? StringTable.GetString(242) : itemElement.GetAttribute(StringTable.GetString(3812)));
                    double secondValue = Convert.ToDouble(itemElement.GetAttribute(StringTable.GetString(3800)) == "" ? StringTable.GetString(242) : itemElement.GetAttribute(StringTable.GetString(3800)));
                    amount = Convert.ToDouble(itemElement.GetAttribute(StringTable.GetString(6440)) == "" ? StringTable.GetString(242) : itemElement.GetAttribute(StringTable.GetString(6440)));
                    // Plain items add to the total only and write no subtotal row.
                    total += amount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.GetString(3812))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.GetString(3800))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.GetString(6440))), 1, 1);
                }
            }
            // The closing row mirrors the subtotal row layout, with the total label in the second
            // column and the rounded grand total in the sixth.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.GetString(248));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table2, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
