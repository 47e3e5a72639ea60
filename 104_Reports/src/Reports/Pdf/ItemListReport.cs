/*
 * Builds one PDF section listing the sub-project and unit-price measure items of a unit project,
 * read from XML held by the global cache. WriteJDFbfx is the entry point. It creates the section,
 * gets the 12-column table from CreateTable and writes a row for the top fee node. It then hands
 * that node to WriteFbsx, which walks the nested fee groups recursively and writes one row per
 * item. While walking, WriteFbsx adds item amounts into static fields that WriteJDFbfx zeroes
 * first and reads afterwards for the subtotal row, so the fields hold only the latest report's
 * totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
	public class ItemListReport
	{
    /// <summary>
    /// Running totals filled by WriteFbsx across the whole tree, and zeroed at the start of each
    /// WriteJDFbfx call.
    /// </summary>
    private static double myzj;
    private static double hdsbje;
    private static double ybzje;
    private static double hsje;



    /// <summary>
    /// Creates the empty 12-column item table and builds the title block and two-row column
    /// headings for it; the caller fills in the rows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {
      // Relative column widths, one per column; each row written elsewhere must add up to these
      // twelve columns.
      float[] widthtemp = {
                                2f, 4f, 3f, 5f, 3f,
                                2f, 3f, 3f, 3f, 3f,
                                2f, 2f,
                            };
      PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, widthtemp);
      TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
      pdfPTable.TableEvent = tableEvent;
      // iTextSharp repeats the first row at the top of every page the table runs onto.
      pdfPTable.HeaderRows = 1;
      pdfPTable.SkipLastFooter = true;

      // The title uses 18-point type with style 1, and later calls switch back to 9 points for the
      // body text.
      pdfGenerate.SetFont(@"宋体", 18f, 1);
      var pdfTitle = pdfGenerate.CreatePDFTable(widthtemp);
      pdfTitle.AddCell(pdfGenerate.CreateCell2_NoBorder(@"分部分项工程和单价措施项目清单与计价表", 1, 12));
      pdfGenerate.SetFont(@"宋体", 9f);
      pdfTitle.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(@"工程名称：" + globalCache.strDwgcMC, 1, 12));
      pdfGenerate.SetFont(@"宋体", 9, 1);
      // Six headings span two rows, and the two grouped headings span two columns each. The four
      // single cells at the end fill the second heading row beneath the groups.
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"序号", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"项目编码", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"项目名称", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"项目特征", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"计量单位", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"工程量", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"金额(元)", 1, 2));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"其中", 1, 2));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"综合单价", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"合价", 2, 1));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"暂估价"));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"安文费和规费"));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"暂估价"));
      pdfTitle.AddCell(pdfGenerate.CreateCell2(@"安文费和规费"));
      pdfGenerate.AddToCell2_NoBorder(pdfTitle, 1, 12);
      return pdfPTable;

    }


    /// <summary>
    /// Writes the whole item-list section into globalCache.chap, then starts a new page.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteJDFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {

      Section chapterTemp = pdfGenerate.CreateSection(@"分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
      PdfPTable pdfPTable = CreateTable(pdfGenerate, globalCache);
      // Resets the totals so that a second report does not add onto the first.
      myzj = 0.0;
      hdsbje = 0.0;
      ybzje = 0.0;
      hsje = 0.0;
      XmlNode currNode3 = globalCache.ReadNode_Temp(@"/单位工程汇总表/分部分项工程和单价措施项目一览表/费用项目");
      pdfGenerate.SetFont(@"宋体", 9f);
      // The top node's own row shows its name, total and provisional amount, with blank cells
      // padding it to twelve.
      XmlElement element = (XmlElement)currNode3;
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left(element.GetAttribute("费用名称"), 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("合计")), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("暂估价")), 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left(element.GetAttribute("合价"), 1, 1);
      IList xmlNodeEdge = new ArrayList();
      WriteFbsx(pdfGenerate, globalCache, xmlNodeEdge, currNode3);
      // The subtotal row has an 8-column label plus four cells, twelve in all. The first sum is
      // the fee column total and the second is the provisional amount total. Each is rounded half
      // away from zero, so 0.125 becomes 0.13.
      pdfGenerate.AddToCell2(@"本页小计", 1, 8);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hsje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ybzje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");

      pdfGenerate.AddInSection(pdfPTable, chapterTemp);

      // A disclaimer paragraph is appended only when DQInfo, lower-cased, equals the fixed marker;
      // a null DQInfo skips it.
      if (globalCache.DQInfo != null && globalCache.DQInfo.ToLower() == @"测试")
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, @"此封面纸内容为系统自动生成，不代表工程实际计价情况；最终生成资料内容以招标人最终确定内容及法律法规为准。"), chapterTemp);
      pdfGenerate.NewSectionPage(chapterTemp);
    }

    /// <summary>
    /// Writes rows depth-first. For each child group it writes the group row and then recurses into
    /// it, so a group's descendants print before its next sibling. After that it writes the item
    /// rows directly under this node.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void WriteFbsx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, IList xmlNodeEdge, XmlNode nodeData)
    {
      pdfGenerate.SetFont(@"宋体", 9f);
      foreach (XmlNode currNodeTemp2 in nodeData.SelectNodes(@"子费用单位工程"))
      {
        XmlElement item = (XmlElement)currNodeTemp2;
        pdfGenerate.AddToCell2(item.GetAttribute("序号"));
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2_Left(item.GetAttribute("费用名称"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        double ddljeTemp = Convert.ToDouble(item.GetAttribute("暂估价") == "" ? @"0" : item.GetAttribute("暂估价"));
        double ddljeTemp2 = Convert.ToDouble(item.GetAttribute("合计") == "" ? @"0" : item.GetAttribute("合计"));
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("合计")), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("暂估价")), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2_Left(item.GetAttribute("合价"), 1, 1);
        WriteFbsx(pdfGenerate, globalCache, xmlNodeEdge, currNodeTemp2);
      }

      // Item rows come after all child groups of the same node, in document order.
      foreach (XmlNode currNode2TempTemp in nodeData.SelectNodes(@"费用单位工程"))
      {
        XmlElement item2 = (XmlElement)currNode2TempTemp;
        pdfGenerate.AddToCell2(item2.GetAttribute("序号"));
        pdfGenerate.AddToCell2(item2.GetAttribute("项目编码"));
        pdfGenerate.AddToCell2_Left(item2.GetAttribute("项目名称"), 1, 1);
        pdfGenerate.AddToCell2_Left(item2.GetAttribute("号/施工计量"), 1, 1);
        pdfGenerate.AddToCell2(item2.GetAttribute("计量单位"));
        double jldblTemp = Convert.ToDouble(item2.GetAttribute("工程量") == "" ? @"0" : item2.GetAttribute("工程量"));
        double jsydzhdjTemp = Convert.ToDouble(item2.GetAttribute("综合单价") == "" ? @"0" : item2.GetAttribute("综合单价"));
        double hjTemp = Convert.ToDouble(item2.GetAttribute("合价") == "" ? @"0" : item2.GetAttribute("合价"));
        double zgjcbfTemp = Convert.ToDouble(item2.GetAttribute("暂估价") == "" ? @"0" : item2.GetAttribute("暂估价"));
        double aqjtychfTemp = Convert.ToDouble(item2.GetAttribute("安文费和规费") == "" ? @"0" : item2.GetAttribute("安文费和规费"));
        // Sums run over every item at every depth, not per page or per group. For example, items
        // with fees of 10 and 2.5 under different groups give a fee total of 12.5.
        myzj += jsydzhdjTemp;
        hdsbje += hjTemp;
        ybzje += zgjcbfTemp;
        hsje += aqjtychfTemp;
        // The row has twelve cells: five text cells, five right-aligned amounts, the rate, and
        // then the 合价 text a second time.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("工程量")), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("合价")), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("综合单价")), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("安文费和规费")), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("暂估价")), 1, 1);
        pdfGenerate.AddToCell2(item2.GetAttribute("施工措施费用率"));
        pdfGenerate.AddToCell2_Left(item2.GetAttribute("合价"), 1, 1);
      }
    }
	}
}
