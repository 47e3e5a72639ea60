/*
 * Builds one PDF section that lists alternative-item categories read from the global XML data.
 * WriteCsxm1 writes the title and project line and gets a nine-column table with its header row
 * from WriteFlub4. WriteFlub5 then walks the category tree and appends one nine-cell row per
 * element, before WriteCsxm1 adds the total row and places the table. Every cell goes through
 * pdfGenerate in row order, and the static counters XH and BNN carry the numbering through the
 * recursion.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports4
{
  public class NestedTableWriter
  {
    /// <summary>
    /// This is one past the last top-level number used: a category row increments it, then prints
    /// XH - 1, so after the reset to 1 the first row reads 1.
    /// </summary>
    private static int XH = 1;

    /// <summary>
    /// Zero means no category is open; otherwise it is the next dotted sub-number, so sub-rows
    /// print as XH-1.BNN.
    /// </summary>
    private static int BNN = 0;

    public static void WriteCsxm1(
      PDFGenerate pdfGenerate,
      GlobalCache globalCache)
    {
      Section section = pdfGenerate.CreateSection("备选项目一览表", 1, globalCache.chap);

      pdfGenerate.SetFont(PDFGenerate.BaseFont_SUNG_H, 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "备选项目一览表"), section);

      pdfGenerate.SetFont(PDFGenerate.BaseFont_SUNG_H, 9f);
      Phrase ph = pdfGenerate.CreatePhrase("工程项目/标段：");
      Chunk _with1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

      pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, _with1), section);
      PdfPTable pdfPTable = NestedTableWriter.WriteFlub4(pdfGenerate);
      // 分类步骤1
      XmlNode xmlNode = globalCache.ReadNode("/评标基础数据/标段信息/备选项目信息/备选分类");
      // Both counters are static, so they are reset here or numbering would continue from the
      // previous report.
      NestedTableWriter.XH = 1;
      NestedTableWriter.BNN = 0;
      NestedTableWriter.WriteFlub5(xmlNode, pdfGenerate);

      pdfGenerate.AddToCell2("合计", 1, 5);
      pdfGenerate.AddToCell2_Right("", 1, 1);
      pdfGenerate.AddToCell2_Right("", 1, 1);
      pdfGenerate.AddToCell2_Right("", 1, 1);
      pdfGenerate.AddToCell2_Right("", 1, 1);
      pdfGenerate.AddInSection(pdfPTable, section);
      pdfGenerate.NewSectionPage(section);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WriteFlub5(XmlNode node0, PDFGenerate pdfGenerate)
    {
      foreach (XmlNode xmlNode in node0.ChildNodes)
      {
        // The cast requires every child to be an element; a text or comment child would throw
        // InvalidCastException.
        XmlElement xmlElement = (XmlElement) xmlNode;
        if (xmlNode.LocalName == "备选分类")
        {
          NestedTableWriter.XH++;
          pdfGenerate.AddToCell2((NestedTableWriter.XH - 1).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLMC"), 1, 1);
          // Trace starting from XH = 1: this category prints 1 and XH becomes 2. Its sub-rows
          // print 1.1 and 1.2 while BNN climbs to 3. BNN is cleared on return, so a later sub-row
          // directly under the root prints 2 and moves XH to 3.
          NestedTableWriter.BNN = 1;
          NestedTableWriter.WriteFlub5(xmlNode, pdfGenerate);
          NestedTableWriter.BNN = 0;
        }
        else if (xmlNode.LocalName == "备选子分类")
        {
          // BNN == 0 means this sub-row sits directly under the root, so it takes a plain
          // top-level number instead of a dotted one.
          if (NestedTableWriter.BNN == 0)
            pdfGenerate.AddToCell2((NestedTableWriter.XH++).ToString());
          else
            pdfGenerate.AddToCell2((NestedTableWriter.XH - 1).ToString() + "." + (NestedTableWriter.BNN++).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZFLBH"), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("SJBL")), 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLMC"), 1, 1);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable WriteFlub4(PDFGenerate pdfGenerate)
    {
      pdfGenerate.SetFont(PDFGenerate.BaseFont_SUNG_H, 9f);

      float[] table4ColumnsWidths = new float[9]
      {
        1f,
        3f,
        4f,
        3f,
        2f,
        2f,
        2f,
        2f,
        2f
      };

      PdfPTable pdfTable = pdfGenerate.CreatePDFTable(9, table4ColumnsWidths);
      // Marks the first row as the header, which iTextSharp repeats on each page the table spans.
      pdfTable.HeaderRows = 1;
      pdfGenerate.AddToCell2("序号");
      pdfGenerate.AddToCell2("大分类");
      pdfGenerate.AddToCell2("分类编号");
      pdfGenerate.AddToCell2("分类名称");
      pdfGenerate.AddToCell2("子分类编号");
      pdfGenerate.AddToCell2("子分类名称");
      pdfGenerate.AddToCell2("子分类米数");
      pdfGenerate.AddToCell2("子分类比例");
      pdfGenerate.AddToCell2("备选项目信息");
      return pdfTable;
    }
  }
}
