/*
 * Builds the unit-project section of a PDF report: a heading, a line giving the project name and
 * number, then a four-column table filled from the export/sheet3/group/rows elements of
 * globalCache.doc_temp. Fonts and cells all go through the shared PDFGenerate instance, so the
 * order of SetFont, create and add calls decides each element's font and table position, and the
 * table must be created before its cells are written.
 */
namespace PdfReports.Pages;

using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using itextsharp = iTextSharp;

public class DwgcPdfWriter
{
  
  /// <summary>
  /// Column widths 1:2:3:2 are relative, and HeaderRows = 1 makes the first row repeat at the top
  /// of every page the table spans. That first row is the four label cells, which are written
  /// through pdf rather than through the returned table object.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static itextsharp::text.pdf.PdfPTable CreateTable(PDFGenerate pdf)
  {
    float[] numArray = new float[4]
    {
      1f,
      2f,
      3f,
      2f
    };
    itextsharp::text.pdf.PdfPTable pdfpTable = pdf.CreatePDFTable(4, numArray);
    pdfpTable.HeaderRows = 1;
    pdf.SetFont("宋体", 10.0f, 1);
    pdf.AddToCell2("序号");
    pdf.AddToCell2("主要内容");
    pdf.AddToCell2("单位");
    pdf.AddToCell2("数量");
    return pdfpTable;
  }

  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
  {
    itextsharp::text.Section section1 = pdfGenerate.CreateSection("单位工程", 1, globalCache.chap);
    pdfGenerate.SetFont("楷体_GB2312", 16f, 1);
    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程"), section1);
    pdfGenerate.SetFont("楷体_GB2312", 12f, 1);
    itextsharp::text.Phrase phrase = pdfGenerate.CreatePhrase("具体工程：");
    pdfGenerate.SetFont("宋体", 12f);
    itextsharp::text.Chunk objB = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（编号:" + globalCache.strDwgcBH + "）");
    pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, objB), section1);
    itextsharp::text.pdf.PdfPTable objA = DwgcPdfWriter.CreateTable(pdfGenerate);
    pdfGenerate.SetFont("宋体", 10f);
    // One counter numbers child rows and group rows together. A matching group with two children
    // gives rows 1 and 2 for the children and 3 for the group itself, and the next group continues
    // from 4.
    int num = 1;
    XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("export/sheet3/group/rows");
    foreach (XmlNode xmlNode1 in xmlNodeList)
    {
      XmlElement xmlElement = (XmlElement) xmlNode1;
      if (xmlElement.GetAttribute("itemtype") == "仅在需要独立核算签发证书时填写")
      {
        // ChildNodes includes every node kind, so each child must be an element or the cast
        // throws.
        foreach (XmlNode childNode in xmlNode1.ChildNodes)
        {
          XmlElement xmlElement1 = (XmlElement) childNode;
          PDFGenerate pdfGenerate1 = pdfGenerate;
          int num1 = num;
          num = num1 + 1;
          string text = num1.ToString();
          pdfGenerate1.AddToCell2(text);
          pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute("gchzmc"), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute("dw"), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("sl")), 1, 1);
        }
      }
      // Every group gets a summary row, whether or not it matched. Its dw cell spans two columns,
      // so the row still fills all four cells.
      PDFGenerate pdfGenerate2 = pdfGenerate;
      int num2 = num;
      num = num2 + 1;
      string text1 = num2.ToString();
      pdfGenerate2.AddToCell2(text1);
      pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("dw"), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sl")), 1, 1);
    }
    // The table joins the section only after all rows are written.
    pdfGenerate.AddInSection(objA, section1);
    pdfGenerate.NewSectionPage(section1);
  }
}
