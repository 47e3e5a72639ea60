/*
 * Builds one PDF chapter containing a six-column summary table, with one numbered row for each
 * element matched by string-table entry 12982 in the XML tree that globalCache returns for entry
 * 12800. WriteDwhz opens the chapter and gets the header row from CreateHeaderTable. It then
 * passes the root node to the recursive readXMLData_UpdateJE, which appends data cells through
 * pdfGenerate. A static row counter and three static running sums are shared between the two: the
 * walker adds to them for each row, and WriteDwhz prints the sums as a closing total row. Cells
 * are appended in call order, so the header must be built before the walk and the total row after
 * it.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports
{
public class GroupSummaryReport
{
    /// <summary>
    /// Every recursion level shares this counter, so numbering runs on through the whole tree
    /// instead of restarting inside a group.
    /// </summary>
    private static int intjine_index = 1;
    /// <summary>
    /// Running sums of every row's decA2, decA255 and decA202. They persist between calls until
    /// WriteDwhz prints them and sets them back to zero.
    /// </summary>
    private static decimal lj_jine = 0, yj_jine = 0, shj_jine = 0;
    static GroupSummaryReport()
    {
        intjine_index = 1;
        lj_jine = 0;
        yj_jine = 0;
        shj_jine = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
    {
        pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);
        float[] widths = new float[] { 1, 5, 3, 2, 2, 2 };
        PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);

        // HeaderRows = 1 makes iTextSharp repeat the first row, including the nested sub-heading
        // table, on every page the table spans.
        table.HeaderRows = 1;
        // These headings sit above the index, name and node-amount columns of each data row, and
        // they are added through pdfGenerate rather than table.AddCell.
        pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(854));
        pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(14966));
        pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(2638));

        // The nested table has one sub-heading column for each of decA2, decA255 and decA202. The
        // last two reuse the entries that readXMLData_UpdateJE matches as an element name and as
        // an attribute value.
        widths = new float[] { 2, 2, 2 };
        PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);

        table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(14982), 1, 3));
        table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(10738)));
        table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(12840)));
        table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(11310)));
        // Three single headings plus this cell must fill six columns, so the nested table covers
        // the last three.
        pdfGenerate.AddToCell2(table2, 1, 3);

        return table;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteDwhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
        Chapter chapter = pdfGenerate.CreateChapter(Localization.StringTable.sf2fZFPPWm(15006));
        pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 18, 1);
        pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Localization.StringTable.sf2fZFPPWm(15006)), chapter);
        pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);

        Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.sf2fZFPPWm(926));
        Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
        pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

        PdfPTable table = CreateHeaderTable(pdfGenerate);

        // Reset so that every report numbers its rows from 1, even if an earlier call left the
        // shared counter higher.
        intjine_index = 1;

        XmlNode rootNode = globalCache.ReadNode(Localization.StringTable.sf2fZFPPWm(12800));
        ArrayList fulllist = new ArrayList();

        readXMLData_UpdateJE(pdfGenerate, globalCache, fulllist, rootNode);
        XmlElement rootEle = (XmlElement)rootNode;
        // This total is the root's own attribute, not a sum of the rows. An empty attribute is
        // first replaced by a fixed string-table value, and any text that Convert.ToDecimal cannot
        // parse throws FormatException.
        decimal decZE = Convert.ToDecimal(rootEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : rootEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
        // Four amount cells follow this label, so it must cover the index and name columns for the
        // row to fill six columns.
        pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(3726), 1, 2);
        // AwayFromZero rounds 2.345 to 2.35, where banker's rounding would give 2.34.
        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decZE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(lj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(shj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

        // Without this reset, a later report in the same process would start from these totals.
        lj_jine = 0;
        yj_jine = 0;
        shj_jine = 0;

        pdfGenerate.AddInChapter(table, chapter);
        pdfGenerate.AddInChapter(chapter, true);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void readXMLData_UpdateJE(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList list, XmlNode rootNode)
    {
        // Nodes matched here get no row of their own. The walk enters them first, so their rows
        // come before this node's own rows.
        foreach (XmlNode node in rootNode.SelectNodes(Localization.StringTable.sf2fZFPPWm(12970)))
        {
            readXMLData_UpdateJE(pdfGenerate, globalCache, list, node);
        }
        // Each match gets one row, followed by the rows of its descendants. With selectors that
        // match direct children, a root holding group G (with row X), row A (holding A1) and row B
        // is numbered X=1, A=2, A1=3, B=4.
        foreach (XmlNode nodeZB in rootNode.SelectNodes(Localization.StringTable.sf2fZFPPWm(12982)))
        {
            XmlElement zbEle = (XmlElement)nodeZB;
            pdfGenerate.AddToCell2((intjine_index++).ToString());
            pdfGenerate.AddToCell2_Left(zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(1476)), 1, 1);
            decimal decA2 = 0, decA255 = 0, decA202 = 0;
            // Child elements named by the first three entries add to decA2, and those named by
            // entry 12840 add to decA255; other names are ignored. Every child must be an element,
            // or the cast throws.
            foreach (XmlNode nodeCBFS in nodeZB.SelectNodes(Localization.StringTable.sf2fZFPPWm(15032)))
            {
                foreach (XmlNode node2 in nodeCBFS.ChildNodes)
                {
                    XmlElement eleLocal = (XmlElement)node2;
                    if (eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(14790) || eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(14808) || eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(11764))
                    {
                        decA2 += Convert.ToDecimal(eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                    }
                    else if (eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(12840))
                    {
                        decA255 += Convert.ToDecimal(eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                    }
                }
            }
            // Only nodes whose attribute 11298 equals entry 11310 add to decA202.
            foreach (XmlNode nodeSH in nodeZB.SelectNodes(Localization.StringTable.sf2fZFPPWm(12994)))
            {
                XmlElement SHEle = (XmlElement)nodeSH;
                if (SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11298)) == Localization.StringTable.sf2fZFPPWm(11310))
                {
                    decA202 += Convert.ToDecimal(SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                }
            }
            // The sums are added before recursing, so nested rows reach the totals as well as
            // their parent's row does.
            lj_jine += decA2;
            yj_jine += decA255;
            shj_jine += decA202;

            // These cells hold the node's own amount attribute, then the three sums, each rounded
            // to two places before ConvertJE.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Convert.ToDecimal(zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726))), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA255, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA202, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            readXMLData_UpdateJE(pdfGenerate, globalCache, list, nodeZB);
        }
    }
}
}
