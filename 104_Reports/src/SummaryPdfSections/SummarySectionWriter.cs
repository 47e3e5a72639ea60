/*
 * Builds the contract and price-adjustment section: a heading, a project-name line and a
 * four-column table. WriteSummarySection looks at every Wiztitle node in p.doc_temp and hands each
 * one named QDHT to WriteSummaryRows, which writes one line per state-2 rows group. The static
 * rowIndex keeps counting across all titles and is reset once per section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using System.Xml;

namespace SummaryPdfSections
{
 internal class SummarySectionWriter
 {
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static PdfPTable CreateSummaryTable(PDFGenerate o)
  {
   o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f, 1);
   // The relative widths total 10, so the name column gets 40% and each other column 20%.
   float[] widths = new float[]
   {
    2f,
    4f,
    2f,
    2f
   };
   PdfPTable pdfPTable = o.CreatePDFTable(4, widths);
   pdfPTable.HeaderRows = 1;
   o.AddToCell2("序号");
   o.AddToCell2("合同名称");
   o.AddToCell2("合同参考");
   o.AddToCell2("合同金额");
   return pdfPTable;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void WriteSummarySection(PDFGenerate o, ElvaLio.GlobalCache p)
  {
   Section content = o.CreateSection("三.建设工程合同及合同价款调整情况表", 1, p.chap);
   o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 18f, 1);
   o.AddInSection(o.CreateParagraph(1, "三.建设工程合同及合同价款调整情况表"), content);
   o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f);
   Phrase p0 = o.CreatePhrase("工程名称：");
   Chunk p2 = o.CreateChunk(string.Concat(new string[]
   {
    p.strDwgcMC,
    "  标段（子项目）名称： ",
    p.strDwgcBH,
    "   (单位:元)"
   }));
   o.AddInSection(o.AddChunk(p0, p2), content);
   PdfPTable table = SummarySectionWriter.CreateSummaryTable(o);
   o.SetFont("C:/WINDOWS/Fonts/simsun.ttc,1", 9f);
   // This reset keeps numbering from continuing out of an earlier call in the same process.
   SummarySectionWriter.rowIndex = 1;
   ArrayList alJS = new ArrayList();
   XmlNodeList xnlTitles = p.doc_temp.SelectNodes("p/row/Wiztitle");
   // If no title is named QDHT, the table is still added with only its header row.
   for (int i = 0; i < xnlTitles.Count; i++)
   {
    XmlNode n = xnlTitles[i];
    XmlElement floor = (XmlElement)n;
    bool flag = floor.GetAttribute("name") == "QDHT";
    if (flag)
    {
     SummarySectionWriter.WriteSummaryRows(o, p, alJS, n);
    }
   }
   o.AddInSection(table, content);
   o.NewSectionPage(content);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void WriteSummaryRows(PDFGenerate o, ElvaLio.GlobalCache p, ArrayList list, XmlNode parent)
  {
   foreach (XmlNode nodeEg in parent.SelectNodes("rows"))
   {
    XmlElement othersRows = (XmlElement)nodeEg;
    // A state-2 group becomes one line of four cells (its attr_name, a blank reference cell and
    // its converted value), and its nested groups are not visited. Any other group is only
    // descended into. Row elements are never read here.
    bool flag = othersRows.GetAttribute("state") == "2";
    if (flag)
    {
     o.AddToCell2((SummarySectionWriter.rowIndex++).ToString());
     o.AddToCell2_Left(othersRows.GetAttribute("attr_name"), 1, 1);
     o.AddToCell2("");
     o.AddToCell2_Right(PDFGenerate.ConvertJE(othersRows.GetAttribute("value")), 1, 1);
    }
    else
    {
     SummarySectionWriter.WriteSummaryRows(o, p, list, nodeEg);
    }
   }
  }

  private static int rowIndex = 1;
 }
}
