/*
 * Builds one report section that holds an eleven-column table, with one row for each qualifying
 * element of cache.doc_temp and six amount columns filled by classifying that element's
 * sub-elements. WriteDrawingInfo writes the heading and two identifying lines, then calls
 * CreateTable for the header. It then loops over the selected elements, looks each sub-element up
 * in a DataSet built once from another node of the same document, and picks an amount slot from
 * the looked-up row's text. The table is added to the section only after every row is written, and
 * the section then ends with a new page.
 */
using System;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;

using Alvorio.ZTB.Core;

class DrawingInfoSection
{
    /// <summary>
    /// Header cells go in through pdf, not through the returned table, so this must run on the same
    /// pdf before any row cells are added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static PdfPTable CreateTable(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f, 1);
        // The widths sum to 24, so the first column gets 1/24 of the table width and the second
        // gets 4/24.
        float[] floatColWidths = { 1f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
        PdfPTable table = pdf.CreatePDFTable(11, floatColWidths);
        pdf.AddToCell2(ResourceHolder.Labels.GetString(1384));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(124424));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(7954));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(7970));
        floatColWidths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
        PdfPTable subtable = pdf.CreatePDFTable(floatColWidths);
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124434), 1, 6));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124444)));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124654)));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124474)));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124490)));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124508)));
        subtable.AddCell(pdf.CreateCell2(ResourceHolder.Labels.GetString(124526)));
        // The nested subtable spans six columns: its first cell spans all six, then six single
        // cells follow. The header therefore fills 4 + 6 + 1 = 11 cells, matching the column
        // count.
        pdf.AddToCell2(subtable, 1, 6);
        pdf.AddToCell2(ResourceHolder.Labels.GetString(8052));
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteDrawingInfo(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        // The section title comes first at 18 pt with style 1, and the font then switches to 9 pt
        // for the body lines.
        Section section_jczbcsr = pdf.CreateSection(ResourceHolder.Labels.GetString(8218), 1, cache.chap);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 18f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, ResourceHolder.Labels.GetString(8218)), section_jczbcsr);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        pdf.AddInSection(pdf.CreateParagraph(0, ResourceHolder.Labels.GetString(130)), section_jczbcsr);

        pdf.AddInSection(pdf.CreateParagraph(0, ResourceHolder.Labels.GetString(1184) + cache.strDwgcBH), section_jczbcsr);
        pdf.AddInSection(pdf.CreateParagraph(0, ResourceHolder.Labels.GetString(136) + cache.strDwgcMC), section_jczbcsr);
        pdf.AddInSection(pdf.CreateParagraph(0, ResourceHolder.Labels.GetString(130)), section_jczbcsr);

        PdfPTable jczbcsr_Table = CreateTable(pdf, cache);
    
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        // The DataSet is built once and reused for every sub-element lookup, so the node selected
        // here must exist in doc_temp, because its OuterXml is read directly.
        DataSet ds = PDFCommon.ConvertXMLToDataSet(cache.doc_temp.SelectSingleNode(ResourceHolder.Labels.GetString(7402)).OuterXml);
        // i only advances when a row is written, so row numbers stay consecutive even when
        // elements are skipped.
        int i = 1;
        foreach (XmlNode node in cache.doc_temp.SelectNodes(ResourceHolder.Labels.GetString(9306)))
        {
            XmlElement element = (XmlElement)node;
            XmlNodeList subnodeList = element.SelectNodes(ResourceHolder.Labels.GetString(8366));

            // A row is written only when the attribute matches and there is at least one
            // sub-element; otherwise nothing is added and i is unchanged.
            if (element.GetAttribute(ResourceHolder.Labels.GetString(3016)).Equals(ResourceHolder.Labels.GetString(218)) && subnodeList.Count > 0)
            {
                // Each slot starts empty, so a slot that no sub-element matches reaches ConvertJE
                // as "".
                string strZhk = "", strDwxgc = "", strWjCb = "", strWjGf = "", strGgfwf = "", strJsf = "";
                foreach (XmlElement xeBg in subnodeList)
                {
                    string s = xeBg.GetAttribute(ResourceHolder.Labels.GetString(254));
                    // The filter is a prefix label, then the sub-element's attribute, then a
                    // suffix label. Only the first matching row, bms[0], is used, and a
                    // sub-element with no match is ignored.
                    DataRow[] bms = ds.Tables[0].Select(ResourceHolder.Labels.GetString(3132) + xeBg.GetAttribute(ResourceHolder.Labels.GetString(3150)) + ResourceHolder.Labels.GetString(3164));
                    if (bms.Length > 0)
                    {
                        string aaa = bms[0][ResourceHolder.Labels.GetString(238)].ToString();
                        // The tests run in order and the first match wins. A later sub-element
                        // that hits the same slot overwrites the earlier value, so the last one
                        // wins. The final branch also requires that the text not contain the first
                        // label.
                        if (aaa.Contains(ResourceHolder.Labels.GetString(8024)))
                            strZhk = s;
                        else if (aaa.Contains(ResourceHolder.Labels.GetString(8032)))
                            strDwxgc = s;
                        else if (aaa.Contains(ResourceHolder.Labels.GetString(8038)))
                            strWjCb = s;
                        else if (aaa.Contains(ResourceHolder.Labels.GetString(124668)))
                            strWjGf = s;
                        else if (aaa.Contains(ResourceHolder.Labels.GetString(124678)))
                            strGgfwf = s;
                        else if (aaa.Contains(ResourceHolder.Labels.GetString(3378)) && 
                            !aaa.Contains(ResourceHolder.Labels.GetString(8024)))
                            strJsf = s;
                    }
                }
                // Each row writes 11 cells: the number, two left-aligned attributes, one empty
                // cell, six slot amounts and one final amount. A different count would shift cells
                // into the next row.
                pdf.AddToCell2((i++).ToString());
                pdf.AddToCell2_Left(element.GetAttribute(ResourceHolder.Labels.GetString(8204)), 1, 1);
                pdf.AddToCell2_Left(element.GetAttribute(ResourceHolder.Labels.GetString(238)), 1, 1);
                pdf.AddToCell2_Left("", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strZhk), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strDwxgc), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strWjCb), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strWjGf), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strGgfwf), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strJsf), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(2852))), 1, 1);

            }
        }
        // The table is placed only now, after the loop has filled every row.
        pdf.AddInSection(jczbcsr_Table, section_jczbcsr);

        pdf.NewSectionPage(section_jczbcsr);
    }
}
