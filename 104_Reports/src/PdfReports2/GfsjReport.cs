/*
 * Builds one PDF section from XML records. WriteGFSJ adds the section under globalCache.chap with
 * a title and the same line built from globalCache.strDwgcMC and globalCache.strDwgcBH, then a
 * six-column table whose header comes from CreateGfsjTable. One attribute splits the selected
 * nodes: ordinary nodes become rows, while a node carrying the tested value only supplies the
 * amount shown in the footer. Cells are added through pdfGenerate in order with no table argument,
 * so each row must add six cells.
 */
namespace PdfReports2;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using StringResources;

public class GfsjReport
{
    #region 供方数据
    /// <summary>
    /// Creates the six-column table and writes its header. The two text columns get five width
    /// parts each against one for the first column, and HeaderRows = 1 repeats the header on each
    /// page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateGfsjTable(PDFGenerate pdfGenerate)
    {
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        float[] widths = new float[] { 1f, 5f, 5f, 2f, 2f, 2f };
        PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
        table.HeaderRows = 1;
        // 3. 创建表头
        pdfGenerate.AddToCell2(StringTable.GetString(8));
        pdfGenerate.AddToCell2(StringTable.GetString(318));
        pdfGenerate.AddToCell2(StringTable.GetString(8072));
        pdfGenerate.AddToCell2(StringTable.GetString(9806));
        pdfGenerate.AddToCell2(StringTable.GetString(9824));
        pdfGenerate.AddToCell2(StringTable.GetString(9842));

        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteGFSJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
        // 创建章节
        Section Child_SECT_HD6LYEDF31ER6S9C3E9B0FF861F = pdfGenerate.CreateSection(StringTable.GetString(9856), 1, globalCache.chap);

        // 标题
        pdfGenerate.SetFont(StringTable.GetString(0), 18, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(9856)), Child_SECT_HD6LYEDF31ER6S9C3E9B0FF861F);

        // 单位
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        Phrase Phrase_HD6LYEDF31ER6S9C3E9B0FF861F = pdfGenerate.CreatePhrase(StringTable.GetString(216));
        Chunk Chunk_HD6LYEDF31ER6S9C3E9B0FF861F = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(238) + globalCache.strDwgcBH + StringTable.GetString(244));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase_HD6LYEDF31ER6S9C3E9B0FF861F, Chunk_HD6LYEDF31ER6S9C3E9B0FF861F), Child_SECT_HD6LYEDF31ER6S9C3E9B0FF861F);

        // 供方数据表格
        PdfPTable pdfTable = CreateGfsjTable(pdfGenerate);

        XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(9880));
        // Holds the footer amount. It stays 0 when no node carries the tested value, and the
        // footer then shows ConvertJE of "0".
        decimal tajgH = 0;
        for (int i = 0; i < nodeList.Count; i++) //每次循环输出一条记录
        {
            XmlNode xn = nodeList[i];
            XmlElement xe = (XmlElement)xn;
            // A node whose attribute equals the tested value is not printed as a row. Its amount
            // is assigned, not added, so when several such nodes exist the last one wins.
            if (xe.GetAttribute(StringTable.GetString(8656)) == StringTable.GetString(9696))
            {
                // An empty attribute is replaced by a fixed StringTable string before parsing.
                // Convert.ToDecimal parses with the current culture's number format and throws a
                // FormatException on a non-numeric value.
                tajgH = Convert.ToDecimal(xe.GetAttribute(StringTable.GetString(2632)) == "" ? StringTable.GetString(408) : xe.GetAttribute(StringTable.GetString(2632)));
            }
            else
            {
                // Six cells per row: an attribute in the first column instead of a running number,
                // two left-aligned text cells, an amount through ConvertJE, a value through
                // ConvertFl, and a blank last column.
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(2354)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1746)),1,1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(8392)),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(9920))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute(StringTable.GetString(8156))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
        }
        // The label spans 5 columns and one total cell completes it, 5 + 1 = 6.
        pdfGenerate.AddToCell2(StringTable.GetString(3980), 1, 5);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tajgH.ToString()),1,1);
        pdfGenerate.AddInSection(pdfTable, Child_SECT_HD6LYEDF31ER6S9C3E9B0FF861F);

        pdfGenerate.NewSectionPage(Child_SECT_HD6LYEDF31ER6S9C3E9B0FF861F);
    }
    #endregion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GfsjReport() : base()
    {
    }

}
