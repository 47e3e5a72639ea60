/*
 * Writes a PDF section holding a six-column table built from XML. WriteChapter adds a title and a
 * unit line, then writes one row for each child of the sjfxmcx node under the plb whose plbh
 * equals gCache.strDwgcBH. When a row overflows, the current table goes into the section and a new
 * table with headers continues on a new page.
 */
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using System.Windows.Forms;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Management;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using DataAccess;
using PdfWriterDialog;

namespace PdfReports
{
internal class PdfSectionBuilder
{
    /// <summary>
    /// Starts a table on pdf and puts the six header cells in row 0, so data rows begin at index 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static iTextSharp.text.Table writeHead(PDFGenerate pdf)
    {
        pdf.SetFont("黑体", 10f, 1);
        float[] widths = { 1, 4, 2, 2, 2, 2 };
        iTextSharp.text.Table table = pdf.CreateTable(6, widths);
        pdf.AddToCell("序号", 0, 0, 1, 1, 1);
        pdf.AddToCell("打印内容", 0, 1, 1, 1, 1);
        pdf.AddToCell("补打规定页数", 0, 2, 1, 1, 1);
        pdf.AddToCell("已打印页数", 0, 3, 1, 1, 1);
        pdf.AddToCell("已打印份数", 0, 4, 1, 1, 1);
        pdf.AddToCell("备注", 0, 5, 1, 1, 1);
        return table;
    }

    /// <summary>
    /// Copies six attributes of ele into row rowIdx. The last two go through DataQueries.YesNoToStr
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void writeRow(PDFGenerate pdf, XmlElement ele, int rowIdx)
    {
        pdf.AddToCell(ele.GetAttribute("xh"), rowIdx, 0, 1, 1, 1, 1);
        pdf.AddToCell(ele.GetAttribute("dymc"), rowIdx, 1, 1, 1, 0, 1);
        pdf.AddToCell(ele.GetAttribute("bdgdys"), rowIdx, 2, 1, 1, 2, 1);
        pdf.AddToCell(ele.GetAttribute("ydyys"), rowIdx, 3, 1, 1, 0, 1);
        pdf.AddToCell(DataQueries.YesNoToStr(ele.GetAttribute("ydyfs")), rowIdx, 4, 1, 1, 2, 1);
        pdf.AddToCell(DataQueries.YesNoToStr(ele.GetAttribute("bz")), rowIdx, 5, 1, 1, 2, 1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteChapter(PDFGenerate pdf, GlobalCache gCache)
    {
        int rowIdx = 1;

        iTextSharp.text.Section section = pdf.CreateSection("打印情况XX-2", 1, gCache.chap);
        //标题
        pdf.SetFont("楷体", 16f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, "打印情况XX-2"), section);

        //单位
        pdf.SetFont("楷体", 12f, 1);
        iTextSharp.text.Phrase ph = pdf.CreatePhrase("        ");
        pdf.SetFont("仿宋_GB2312", 12f);
        iTextSharp.text.Chunk c = pdf.CreateChunk(gCache.strDwgcMC + "──" + gCache.strDwgcBH + "文件打印情况");
        pdf.AddInSection(pdf.AddChunk(ph, c), section);

        //表头
        iTextSharp.text.Table table = writeHead(pdf);

        pdf.SetFont("黑体", 11f);

        //内容
        string xpathPattern = "/scbb/xx/plb[@plbh='"+gCache.strDwgcBH+"']/sjfxmcx";
        XmlNode items = DataQueries.selectNode(gCache, xpathPattern);
        int MAX_PAGENUM = 50;
        foreach (XmlNode childNode in items.ChildNodes)
        {
            writeRow(pdf, (XmlElement)childNode, rowIdx);
            rowIdx++;
            // On overflow, the row just written is removed and the finished table is added to the
            // section. The row is then rewritten as row 1 of a new table on the next page. Later
            // pages are checked with 10 instead of 50.
            if (!pdf.FitPage(MAX_PAGENUM))
            {
                MAX_PAGENUM = 10;
                pdf.DeleteLastRow();
                rowIdx = 1;
                pdf.AddInSection(table, section);
                pdf.NewPage();
                //new table
                table = writeHead(pdf);
                // writeHead leaves its 10-point header font active, so the 11-point row font is
                // set again here.
                pdf.SetFont("黑体", 11f);
                writeRow(pdf, (XmlElement)childNode, rowIdx);
                rowIdx++;
            }
        }

        // The last table, possibly partly filled, is added only after the loop. NewSectionPage is
        // then called for the section.
        pdf.AddInSection(table, section);
        pdf.NewSectionPage(section);
    }
}
}
