/*
 * Builds the PDF chapter 施工组织设计单价表: a heading, project and section name lines, a seven-column
 * table header, then table rows read from a cached XML node. WriteFbfx lays out the heading,
 * resets the static counters and passes the node to WriteRows. WriteRows walks nested ROW elements
 * depth first and emits group rows and item rows numbered like 1.2.3. The counters are static, so
 * overlapping calls would share one numbering. The table is added to the section only after every
 * row is written.
 */
namespace Reports.Pdf;

using System;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Linq;

using Alvorio.ZTB.Core;

/// <summary>
/// 施工组织设计单价表
/// </summary>
public class FbfxReportWriter
{
    /// <summary>
    /// Static counters: their values are reset by each call to WriteFbfx and carry over across
    /// recursion levels. Group and item numbering relies on this shared state.
    /// </summary>
    private static int m_iGroupIndex;
    private static int m_iItemIndex;

    /// <summary>
    /// Sets the header font before creating the table. The relative widths 3,4,5,2,2,2,2 make the
    /// second and third columns widest. HeaderRows = 1 marks the first row as the header that
    /// iTextSharp repeats when the table breaks across pages.
    /// </summary>
    private static PdfPTable CreateHeaderTable(PDFGenerate inPDFContent)
    {
        inPDFContent.SetFont(inPDFContent.PublicFont, 10, 1);
        float[] widths = new float[7]
        {
            3,
            4,
            5,
            2,
            2,
            2,
            2
        };
        PdfPTable result = inPDFContent.CreatePDFTable(7, widths);
        result.HeaderRows = 1;
        inPDFContent.AddToCell2("编码");
        inPDFContent.AddToCell2("名称");
        inPDFContent.AddToCell2("特征");
        inPDFContent.AddToCell2("单位");
        inPDFContent.AddToCell2("工程量");
        inPDFContent.AddToCell2("费率（%）");
        inPDFContent.AddToCell2("金额（元）");
        return result;
    }

    public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {
        Section appendixSection = pdfGenerate.CreateSection("施工组织设计单价表", 1, globalCache.chap);
        pdfGenerate.SetFont(pdfGenerate.PublicFont, 16f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工组织设计单价表"), appendixSection);
        pdfGenerate.SetFont(pdfGenerate.PublicFont, 12f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), appendixSection);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcBH), appendixSection);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), appendixSection);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), appendixSection);
        PdfPTable t = CreateHeaderTable(pdfGenerate);
        // Body text is set to 10 points only after the header is built, so the header cells keep
        // the earlier font setting.
        pdfGenerate.SetFont(pdfGenerate.PublicFont, 10f);
        XmlNode table = globalCache.ReadNode("root>31");
        m_iGroupIndex = 0;
        m_iItemIndex = 0;
        ArrayList icl = new();
        FbfxReportWriter.WriteRows(pdfGenerate, globalCache, icl, table);
        pdfGenerate.AddInSection(t, appendixSection);
        pdfGenerate.NewSectionPage(appendixSection);
    }

    private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList icl, XmlNode parentNode)
    {
        // All ROW children and their subtrees are handled before this node's Method children, so a
        // group's own items print after any nested groups.
        foreach (XmlNode node in parentNode.SelectNodes("ROW"))
        {
            XmlElement xe = (XmlElement)node;
            string xmbh = xe.GetAttribute("gczxmbh");
            // A code starting with • skips this row and everything nested under it.
            if (!xmbh.StartsWith("•"))
            {
                // ClassB rows print nothing and keep the item counter, so their nested items
                // continue the current numbering. Rows of every other type restart item numbering
                // at 1.
                if (xe.GetAttribute("Type") != "ClassB")
                {
                    if (xe.GetAttribute("Type") == "ClassC")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(xe.GetAttribute("gczxmbh"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("gczxmmc"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    if (xe.GetAttribute("Type") == "ClassD")
                    {
                        // Groups are numbered by pre-increment: the first ClassD prints 1.1 and
                        // the next 1.2. The count is not reset within one WriteFbfx call.
                        pdfGenerate.AddToCell2("1." + ++m_iGroupIndex);
                        pdfGenerate.AddToCell2(xe.GetAttribute("gczxmbh"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("gczxmmc"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    FbfxReportWriter.m_iItemIndex = 0;
                }
                FbfxReportWriter.WriteRows(pdfGenerate, globalCache, icl, node);
            }
        }
        foreach (XmlNode node in parentNode.SelectNodes("Method"))
        {
            XmlElement im = (XmlElement)node;
            // Items met before any ClassD group are filed under group 1, so a later first ClassD
            // becomes 1.2.
            if (m_iGroupIndex == 0)
            {
                m_iGroupIndex = 1;
            }
            pdfGenerate.AddToCell2(string.Concat("1.", m_iGroupIndex, ".", ++m_iItemIndex));
            pdfGenerate.AddToCell2(im.GetAttribute("gczxmbh"));
            // The name cell joins name, feature and unit with spaces. A missing attribute reads as
            // an empty string, which leaves doubled spaces.
            pdfGenerate.AddToCell2_Left(im.GetAttribute("gczxmmc") + " " + im.GetAttribute("gczxmtz") + " " + im.GetAttribute("gczxmdw"), 1, 1);
            pdfGenerate.AddToCell2(im.GetAttribute("gczxmdw"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(im.GetAttribute("Sl")), 1, 1);
            // A missing quantity comes back from GetAttribute as an empty string and is mapped to
            // 0 here. Any other non-numeric text makes Convert.ToDecimal throw.
            var num1 = Convert.ToDecimal(im.GetAttribute("Sl") == "" ? "0" : im.GetAttribute("Sl"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(im.GetAttribute("fl")), 1, 1);
            // The rate is read the same way. The amount divides quantity times rate by 100 because
            // the rate is a percentage, so Sl 200 and fl 5 give 10.
            var num2 = Convert.ToDecimal(im.GetAttribute("fl") == "" ? "0" : im.GetAttribute("fl"));
            // Math.Round uses banker's rounding by default. For example, Sl 345.6 and fl 1.2 give
            // 4.1472, which prints as 4.15, while 2.345 rounds to 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num1 * num2 / 100, 2).ToString()), 1, 1);
        }
    }
}
