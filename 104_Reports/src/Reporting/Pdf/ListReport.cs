/*
 * Builds one six-column table in a new section of the chapter in globalCache. Each 计日工类别 element
 * gets a heading row, followed by one row for each of its children. WriteJrg writes the title and
 * 标段 lines and calls CreateHeaderTable. It then adds cells six per row before placing the table in
 * the section and calling NewSectionPage.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;

namespace Reporting.Pdf
{
  public class ListReport
  {
    /// <summary>
    /// Six columns weighted 1:6:2:2:2:2, titled to match the item row cells. There is no HeaderRows
    /// setting, so the title row is not repeated on later pages.
    /// </summary>
    private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
    {
      o.SetFont("SimSun", 10f, 1);
      float[] numArray = new float[6]{ 1f, 6f, 2f, 2f, 2f, 2f };
      iTextSharp.text.pdf.PdfPTable cellCompactMarginalSpace = o.CreatePDFTable(6, numArray);
      o.AddToCell2("编码");
      o.AddToCell2("名称");
      o.AddToCell2("单位");
      o.AddToCell2("数量");
      o.AddToCell2("金额(元)");
      o.AddToCell2("备注");
      return cellCompactMarginalSpace;
    }

    /// <summary>
    /// Categories are taken from every 计日工类别 under all 计日工分部 elements, in document order; if none
    /// match, the table keeps only its title row. A category row fills code and name and pads with
    /// four empty cells to keep the six-cell width.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      iTextSharp.text.Section section = pdfGenerate.CreateSection("零星工作项目计价表", 1, globalCache.chap);
      pdfGenerate.SetFont("SimSun", 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "零星工作项目计价表"), section);
      pdfGenerate.SetFont("SimSun", 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号:" + globalCache.strDwgcBH), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称:" + globalCache.strDwgcMC), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      iTextSharp.text.pdf.PdfPTable element = ListReport.CreateHeaderTable(pdfGenerate);
      pdfGenerate.SetFont("SimSun", 9f);
      XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/文档/单位工程/计日工/计日工分部/计日工类别");
      for (int index = 0; index < xmlNodeList.Count; ++index)
      {
        XmlElement xmlElement = (XmlElement) xmlNodeList[index];
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        // foreach casts each child to XmlElement, so a text or comment child throws
        // InvalidCastException. The quantity is written as stored, while 金额 goes through
        // PDFGenerate.ConvertJE and is right-aligned.
        foreach (XmlElement childNode in xmlElement.ChildNodes)
        {
          pdfGenerate.AddToCell2(childNode.GetAttribute("编码"));
          pdfGenerate.AddToCell2_Left(childNode.GetAttribute("名称"), 1, 1);
          pdfGenerate.AddToCell2_Left(childNode.GetAttribute("单位"), 1, 1);
          pdfGenerate.AddToCell2(childNode.GetAttribute("工程量汇总"));
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode.GetAttribute("金额")), 1, 1);
          pdfGenerate.AddToCell2_Left(childNode.GetAttribute("备注"), 1, 1);
        }
      }
      pdfGenerate.AddInSection(element, section);
      pdfGenerate.NewSectionPage(section);
    }
  }
}
