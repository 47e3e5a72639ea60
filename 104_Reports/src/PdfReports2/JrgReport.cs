/*
 * Builds one PDF section from XML records. WriteJrg adds the section under globalCache.chap with
 * its title and unit line, then an eight-column table whose header from CreateJrgTable nests a
 * two-level block over the last two columns. One attribute decides how each selected node is
 * printed. Three kinds print a heading row, one row per child element and a closing label row. A
 * fourth kind prints a single spanning row, and any other value adds nothing. A final label row
 * ends the table, and every row adds cells covering exactly eight columns.
 */
namespace PdfReports2;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using StringResources;

public class JrgReport
{
    #region 报价汇总
    /// <summary>
    /// Makes the eight-column table. Six plain header cells are followed by a nested two-column
    /// table spanning the last two columns, so the header still covers 6 + 2 = 8 columns.
    /// HeaderRows = 1 repeats it on every page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateJrgTable(PDFGenerate pdfGenerate)
    {
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
        PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
        table.HeaderRows = 1;
        // 3. 创建表头
        pdfGenerate.AddToCell2(StringTable.GetString(10014));
        pdfGenerate.AddToCell2(StringTable.GetString(318));
        pdfGenerate.AddToCell2(StringTable.GetString(2126));
        pdfGenerate.AddToCell2(StringTable.GetString(2262));
        pdfGenerate.AddToCell2(StringTable.GetString(10110));
        pdfGenerate.AddToCell2(StringTable.GetString(10122));

        // In the nested table the first cell spans both columns and the next two sit beneath it,
        // giving a two-level heading.
        float[] f = new float[] { 2f, 2f };
        PdfPTable pdfTable2 = pdfGenerate.CreatePDFTable(f);
        pdfTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(10140), 1, 2));
        pdfTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(10154)));
        pdfTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(10162)));
        pdfGenerate.AddToCell2(pdfTable2, 1, 2);
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
        // 创建章节
        Section Child_SECT_4OU98IQKTV89RGWK81LD6LYE = pdfGenerate.CreateSection(StringTable.GetString(10022), 1, globalCache.chap);

        // 标题
        pdfGenerate.SetFont(StringTable.GetString(0), 18, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(10022)), Child_SECT_4OU98IQKTV89RGWK81LD6LYE);

        // 单位
        pdfGenerate.SetFont(StringTable.GetString(0), 9);
        Phrase Phrase_4OU98IQKTV89RGWK81LD6LYE = pdfGenerate.CreatePhrase(StringTable.GetString(216));
        Chunk Chunk_4OU98IQKTV89RGWK81LD6LYE = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(238) + globalCache.strDwgcBH + StringTable.GetString(244));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase_4OU98IQKTV89RGWK81LD6LYE, Chunk_4OU98IQKTV89RGWK81LD6LYE), Child_SECT_4OU98IQKTV89RGWK81LD6LYE);

        // 报价表格
        PdfPTable pdfTable = CreateJrgTable(pdfGenerate);

        XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(10170));
        for (int i = 0; i < nodeList.Count; i++) //每次循环输出一条记录
        {
            XmlNode xn = nodeList[i];
            XmlElement xe = (XmlElement)xn;
            decimal tagg;
            // Heading row: two cells taken from the group node plus six blanks, 2 + 6 = 8.
            if (xe.GetAttribute(StringTable.GetString(10066)).ToString() == StringTable.GetString(1734))
            {
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(2354)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1746)),1,1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Each child must be an element, because the cast throws for a text or comment
                // node. A child row has four filled cells and four blanks, 4 + 4 = 8, with the
                // amount right-aligned after ConvertJE.
                foreach (XmlNode xn1 in xn.ChildNodes)
                {
                    XmlElement xe1 = (XmlElement)xn1; ;
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2_Left(xe1.GetAttribute(StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringTable.GetString(2374))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                // The group's closing row is a label spanning six columns plus two blanks, 6 + 2 =
                // 8, so the last two columns stay blank.
                pdfGenerate.AddToCell2(StringTable.GetString(10074), 1, 6);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            else if (xe.GetAttribute(StringTable.GetString(10066)).ToString() == StringTable.GetString(3252))
            {
                // This branch and the next one repeat the first layout exactly; only the tested
                // value and the closing label differ.
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(2354)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1746)),1,1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                foreach (XmlNode xn1 in xn.ChildNodes)
                {
                    XmlElement xe1 = (XmlElement)xn1;
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2_Left(xe1.GetAttribute(StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringTable.GetString(2374))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                pdfGenerate.AddToCell2(StringTable.GetString(10086), 1, 6);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            else if (xe.GetAttribute(StringTable.GetString(10066)).ToString() == StringTable.GetString(9696))
            {
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(2354)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1746)),1,1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                foreach (XmlNode xn1 in xn.ChildNodes)
                {
                    XmlElement xe1 = (XmlElement)xn1;
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2_Left(xe1.GetAttribute(StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2(xe1.GetAttribute(StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringTable.GetString(2374))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                pdfGenerate.AddToCell2(StringTable.GetString(10098), 1, 6);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            else if (xe.GetAttribute(StringTable.GetString(10066)).ToString() == StringTable.GetString(10206))
            {
                // The fourth kind prints one left-aligned row spanning six columns, joining two
                // attributes with a separator, plus two blanks. It reads no children.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(2354)) + StringTable.GetString(10212) + xe.GetAttribute(StringTable.GetString(1746)),1,6);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
        }
        // The closing row for the whole table again spans six columns plus two blank cells. Like
        // the group rows, it carries no figure.
        pdfGenerate.AddToCell2(StringTable.GetString(414), 1, 6);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");

        pdfGenerate.AddInSection(pdfTable, Child_SECT_4OU98IQKTV89RGWK81LD6LYE);
        pdfGenerate.NewSectionPage(Child_SECT_4OU98IQKTV89RGWK81LD6LYE);
    }
    #endregion
    /// <summary>
    /// The class holds no instance state and its writer is static, so this constructor does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public JrgReport() : base()
    {
    }

}
