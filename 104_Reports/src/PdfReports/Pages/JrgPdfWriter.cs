/*
 * Builds the summary-amount section: the shared heading and project line, then a three-column
 * table. The table has one row per rows element under each export/sheet4 child whose itemtype is
 * "fssj", followed by a closing row whose first cell reads 其中： and whose other two cells are
 * blank.
 */
namespace PdfReports.Pages;

using Alvorio.ZTB.Core;
using itextsharp = iTextSharp;
using System.Runtime.CompilerServices;
using System.Xml;

public class JrgPdfWriter
{
    /// <summary>
    /// HeaderRows = 1 repeats the three labels on every page; widths 4:2:2 are relative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static itextsharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdf)
    {
        // 设置字体大小为 9
        pdf.SetFont("宋体", 9f, 1);
        float[] widths = new float[3] { 4f, 2f, 2f };
        itextsharp.text.pdf.PdfPTable pdfpTable = pdf.CreatePDFTable(3, widths);
        pdfpTable.HeaderRows = 1;
        pdf.AddToCell2("投资类别");
        pdf.AddToCell2("数量");
        pdf.AddToCell2("备注");
        return pdfpTable;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {
        itextsharp.text.Section section1 = pdfGenerate.CreateSection("汇总金额", 1, globalCache.chap);

        pdfGenerate.SetFont("楷体_GB2312", 16f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "汇总金额"), section1);
        
        pdfGenerate.SetFont("楷体_GB2312", 12f, 1);
        itextsharp.text.Phrase phrase = pdfGenerate.CreatePhrase("具体工程：");
        pdfGenerate.SetFont("宋体", 12f);
        itextsharp.text.Chunk objB = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（编号:" + globalCache.strDwgcBH + "）");
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, objB), section1);
        
        itextsharp.text.pdf.PdfPTable objA = JrgPdfWriter.CreateTable(pdfGenerate);
        pdfGenerate.SetFont("宋体", 10f);
        // export/sheet4 must exist, because SelectSingleNode returns null otherwise and reading
        // ChildNodes then throws. Each child must also be an element, or the cast below throws.
        XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("export/sheet4");
        foreach (XmlNode childNode in xmlNode.ChildNodes)
        {
            XmlElement xmlElement = (XmlElement)childNode;
            if (xmlElement.GetAttribute("itemtype") == "fssj")
            {
                foreach (XmlElement selectNode in childNode.SelectNodes("rows"))
                {
                    // The quantity column stays blank and gstsj goes into the remarks column,
                    // keeping three cells per row.
                    pdfGenerate.AddToCell2_Left(selectNode.GetAttribute("gchzmc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(selectNode.GetAttribute("gstsj"), 1, 1);
                }
            }
        }
        // These three cells complete exactly one row before the table is added to the section.
        pdfGenerate.AddToCell2("其中：");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddInSection(objA, section1);
        pdfGenerate.NewSectionPage(section1);
    }
}
