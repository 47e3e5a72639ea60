/*
 * Writes a four-column table into a new section of the chapter in globalCache, one row per 项
 * element under 其它项目清单. It follows the same order as the other report writers: title, 标段 lines,
 * table, then NewSectionPage.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;

namespace Reporting.Pdf
{
  public class SimpleListReport
  {
    /// <summary>
    /// Four columns weighted 1:6:4:3. There is no HeaderRows setting, so the title row is not
    /// repeated on later pages.
    /// </summary>
    private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
    {
      o.SetFont("SimSun", 10f, 1);
      float[] numArray = new float[4]{ 1f, 6f, 4f, 3f };
      iTextSharp.text.pdf.PdfPTable cellCompactMarginalSpace = o.CreatePDFTable(4, numArray);
      o.AddToCell2("序号");
      o.AddToCell2("项目名称");
      o.AddToCell2("工程数量");
      o.AddToCell2("备注");
      return cellCompactMarginalSpace;
    }

    /// <summary>
    /// The 序号 column is filled from each element's 编码 attribute. The 工程数量 column shows 工程量汇总 passed
    /// through PDFGenerate.ConvertJE, right-aligned. Each row adds exactly four cells to match the
    /// header, and if no elements match, the table holds only its title row.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      iTextSharp.text.Section section = pdfGenerate.CreateSection("其它项目清单与计价汇总表", 1, globalCache.chap);
      pdfGenerate.SetFont("SimSun", 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其它项目清单与计价汇总表"), section);
      pdfGenerate.SetFont("SimSun", 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号:" + globalCache.strDwgcBH), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称:" + globalCache.strDwgcMC), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      iTextSharp.text.pdf.PdfPTable element = SimpleListReport.CreateHeaderTable(pdfGenerate);
      pdfGenerate.SetFont("SimSun", 9f);
      XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/文档/单位工程/其它项目清单/项");
      for (int index = 0; index < xmlNodeList.Count; ++index)
      {
        XmlElement xmlElement = (XmlElement) xmlNodeList[index];
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量汇总")), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("备注"));
      }
      pdfGenerate.AddInSection(element, section);
      pdfGenerate.NewSectionPage(section);
    }
  }
}
