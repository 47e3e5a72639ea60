/*
 * Builds one PDF section from XML records. WriteFbrCl creates the section under globalCache.chap,
 * writes a bold 18-point title and a 9-point line built from globalCache.strDwgcMC and
 * globalCache.strDwgcBH, then fills a ten-column table whose header row comes from CreateFbrTable.
 * Each node selected from globalCache.doc_temp becomes one numbered row, and a footer row closes
 * the table. The pdfGenerate calls that set fonts and add cells take no font or table argument, so
 * the order of the calls decides how each item looks and where each cell lands.
 */
namespace PdfReports2;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using StringResources;

public class FbrReport
{
    #region 废标
    /// <summary>
    /// Makes the ten-column table and writes its header, one cell per column from left to right.
    /// The widths are relative, so the third column (4) is four times as wide as the first (1), and
    /// the array must keep one entry per column. HeaderRows = 1 makes iTextSharp repeat the header
    /// row at the top of every page the table spans.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateFbrTable(PDFGenerate pdfGenerate)
    {
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
        PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
        table.HeaderRows = 1;
        // 3. 创建表头
        pdfGenerate.AddToCell2(StringTable.GetString(8));
        pdfGenerate.AddToCell2(StringTable.GetString(3988));
        pdfGenerate.AddToCell2(StringTable.GetString(9476));
        pdfGenerate.AddToCell2(StringTable.GetString(2126));
        pdfGenerate.AddToCell2(StringTable.GetString(2134));
        pdfGenerate.AddToCell2(StringTable.GetString(64));
        pdfGenerate.AddToCell2(StringTable.GetString(78));
        pdfGenerate.AddToCell2(StringTable.GetString(9512));
        pdfGenerate.AddToCell2(StringTable.GetString(9524));
        pdfGenerate.AddToCell2(StringTable.GetString(92));
        return table;
    }

    /// <summary>
    /// Ten cells make one row. Every record and the footer must add exactly ten cells, or later
    /// cells shift into the wrong columns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteFbrCl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
        // 1. 创建章节
        Section Child_SECT_HD6LYEDF31ER6MNLPR_ = pdfGenerate.CreateSection(StringTable.GetString(9536), 1, globalCache.chap);

        // 标题
        pdfGenerate.SetFont(StringTable.GetString(0), 18, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(9536)), Child_SECT_HD6LYEDF31ER6MNLPR_);

        // 单位
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        Phrase Phrase_HD6LYEDF31ER6MNLPR = pdfGenerate.CreatePhrase(StringTable.GetString(216));
        Chunk Chunk_HD6LYEDF31ER6MNLPR = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(238) + globalCache.strDwgcBH + StringTable.GetString(244));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase_HD6LYEDF31ER6MNLPR, Chunk_HD6LYEDF31ER6MNLPR), Child_SECT_HD6LYEDF31ER6MNLPR_);

        // 废标表格
        PdfPTable pdfTable = CreateFbrTable(pdfGenerate);

        XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(9410));
        // Row numbers start at 1 and rise by one for each selected node, whatever its content, so
        // three nodes are numbered 1, 2 and 3.
        decimal index = 1;
        for (int i = 0; i < nodeList.Count; i++) //每次循环输出一条记录
        {
            XmlNode xn = nodeList[i];
            // The cast assumes the XPath selects only elements.
            XmlElement xe = (XmlElement)xn;
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(4230)));

            // The third column joins two attributes with a fixed separator and is left-aligned.
            // GetAttribute returns an empty string for a missing attribute, so the separator still
            // appears.
            pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1746)) + StringTable.GetString(1626) + xe.GetAttribute(StringTable.GetString(2942)), 1, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(136)));
            // The three amount columns pass through ConvertJE and are right-aligned so the figures
            // line up.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(144))), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(152))), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(160))), 1, 1);
            pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(9570)), 1, 1);
            pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(9582)), 1, 1);
            pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(168)), 1, 1);
        }
        // The footer is a label spanning the first four columns plus six blank cells, 4 + 6 = 10.
        pdfGenerate.AddToCell2(StringTable.GetString(3980), 1, 4);
        pdfGenerate.AddToCell2_Left("",1,1);
        pdfGenerate.AddToCell2_Left("",1,1);
        pdfGenerate.AddToCell2_Left("",1,1);
        pdfGenerate.AddToCell2_Left("",1,1);
        pdfGenerate.AddToCell2_Left("",1,1);
        pdfGenerate.AddToCell2_Left("",1,1);

        // The table goes into the section only after every row, footer included, has been written.
        pdfGenerate.AddInSection(pdfTable, Child_SECT_HD6LYEDF31ER6MNLPR_);

        pdfGenerate.NewSectionPage(Child_SECT_HD6LYEDF31ER6MNLPR_);
    }
    #endregion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FbrReport() : base()
    {
    }

}
