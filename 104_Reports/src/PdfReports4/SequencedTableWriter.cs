/*
 * Builds one PDF section that lists alternative-item categories read from the global XML data,
 * numbering rows in document order. WriteCsxm1 writes the title and project line, gets a
 * nine-column table with a header row from WriteFlub4, and loops over the root's children itself.
 * Each category row passes its children to WriteFlub5, which recurses into nested categories. All
 * cells go through pdfGenerate in row order, and the static counters XH and BNN carry the
 * numbering across the loop and the recursion.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports4
{
  public class SequencedTableWriter
  {
    /// <summary>
    /// This is one past the last top-level number used: rows increment it, then print XH - 1, so
    /// resetting it to 1 starts the numbering at 1.
    /// </summary>
    private static int XH = 1;

    /// <summary>
    /// Holds the next dotted sub-number within the current category; it is set to 1 each time a
    /// category row is written.
    /// </summary>
    private static int BNN = 0;

    public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      Section section = pdfGenerate.CreateSection("备选项目一览表", 1, globalCache.chap);

      pdfGenerate.SetFont(PDFGenerate.BaseFont_SUNG_H, 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "备选项目一览表"), section);
 
      pdfGenerate.SetFont(PDFGenerate.BaseFont_SUNG_H, 9f);
      Phrase ph = pdfGenerate.CreatePhrase("工程项目/标段：");
      Chunk _with1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

      pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, _with1), section);
      PdfPTable pdfPTable = SequencedTableWriter.WriteFlub4(pdfGenerate);
      // 分类步骤1
      XmlNode xmlNode = globalCache.ReadNode("/评标基础数据/标段信息/备选项目信息/备选分类");
      // The counters are static and keep their values between reports, so they are reset for each
      // run.
      SequencedTableWriter.XH = 1;
      SequencedTableWriter.BNN = 0;
      foreach (XmlNode xmlNode1 in xmlNode.ChildNodes)
      {
        XmlElement xmlElement = (XmlElement) xmlNode1;
        if (xmlNode1.LocalName == "备选分类")
        {
          SequencedTableWriter.XH++;
          pdfGenerate.AddToCell2((SequencedTableWriter.XH - 1).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLMC"), 1, 1);
          // WriteFlub5 numbers the category's sub-rows from here, so category 1's children print
          // 1.1, 1.2 and so on. BNN is not cleared afterward, but top-level sub-rows never read it
          // and the next category sets it again.
          SequencedTableWriter.BNN = 1;
          // 开始分类步骤2
          SequencedTableWriter.WriteFlub5(xmlNode1, pdfGenerate);
        }
        else if (xmlNode1.LocalName == "备选子分类")
        {
          // A sub-row directly under the root gets a plain top-level number and never uses BNN;
          // right after category 1, for example, it prints 2 and moves XH to 3.
          SequencedTableWriter.XH++;
          pdfGenerate.AddToCell2((SequencedTableWriter.XH - 1).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZFLBH"), 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLMC"), 1, 1);
        }
      }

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
        // The cast requires every child to be an element; any other node type throws
        // InvalidCastException.
        XmlElement xmlElement = (XmlElement) xmlNode;
        if (xmlNode.LocalName == "备选分类")
        {
          // A nested category takes the next top-level number rather than a dotted one, then
          // restarts BNN at 1 for its own children.
          SequencedTableWriter.XH++;
          pdfGenerate.AddToCell2((SequencedTableWriter.XH - 1).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Right("", 1, 1);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLMC"), 1, 1);
          SequencedTableWriter.BNN = 1;
          SequencedTableWriter.WriteFlub5(xmlNode, pdfGenerate);
        }
        else if (xmlNode.LocalName == "备选子分类")
        {
          // Every sub-row found below a category gets XH-1.BNN, and BNN is then incremented; with
          // XH = 2 and BNN = 1 it prints 1.1 and leaves BNN at 2.
          pdfGenerate.AddToCell2((SequencedTableWriter.XH - 1).ToString() + "." + (SequencedTableWriter.BNN++).ToString());
          pdfGenerate.AddToCell2(xmlElement.GetAttribute("DFJR"));
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("FLBH"), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZFLBH"), 1, 1);
          pdfGenerate.AddToCell2_Right("", 1, 1);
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
      // The first row is the header, which iTextSharp repeats at the top of each page the table
      // breaks across.
      pdfTable.HeaderRows = 1;

      // 开始打印 row 0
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
