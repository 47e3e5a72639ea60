/*
 * Renders a nested XML item list as a nine-column PDF table inside a new section of the chapter
 * held in globalCache. WriteFbfx first calls MarkAllNodes. That call writes 是否有分部="无" onto each
 * element whose 编码 starts with "AB" or "SL", and onto each element that has such a descendant,
 * changing globalCache.doc_temp in place. WriteFbfx then walks up to five levels below the
 * selected node and gives each marked element one row with a dotted sequence number. Marked 分部工程
 * elements get a summary row from AddToCell2_BT and are descended into; other marked elements get
 * a detail row from AddToCell2_MX.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;

namespace Reporting.Pdf
{
  public class ItemTreeReport
  {
    /// <summary>
    /// Nine columns with relative widths 3:3:5:4:4:2:2:4:3. HeaderRows = 1 makes iTextSharp repeat
    /// the title row on each page the table spans. Every data row must add exactly nine cells, as
    /// WriteFbfx does with one number cell plus the eight from AddToCell2_BT or AddToCell2_MX.
    /// </summary>
    private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
    {
      o.SetFont("SimSun", 10f, 1);
      float[] numArray = new float[9]{ 3f, 3f, 5f, 4f, 4f, 2f, 2f, 4f, 3f };
      iTextSharp.text.pdf.PdfPTable cellCompactMarginalSpace = o.CreatePDFTable(9, numArray);
      cellCompactMarginalSpace.HeaderRows = 1;
      o.AddToCell2("序号");
      o.AddToCell2("项目编码");
      o.AddToCell2("项目名称");
      o.AddToCell2("规格型号");
      o.AddToCell2("项目特征");
      o.AddToCell2("计量单位 ");
      o.AddToCell2("工程数量");
      o.AddToCell2("其中暂估价");
      o.AddToCell2("备注");
      return cellCompactMarginalSpace;
    }

    /// <summary>
    /// Writes the title, the two 标段 lines from globalCache and the table into one section, then
    /// calls NewSectionPage. Only the first element matching the path is used, and it gets no row
    /// itself. If nothing matches, xmlNode is null and MarkAllNodes throws NullReferenceException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      iTextSharp.text.Section section = pdfGenerate.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
      pdfGenerate.SetFont("SimSun", 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), section);
      pdfGenerate.SetFont("SimSun", 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号:" + globalCache.strDwgcBH), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称:" + globalCache.strDwgcMC), section);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
      iTextSharp.text.pdf.PdfPTable element = ItemTreeReport.CreateHeaderTable(pdfGenerate);
      pdfGenerate.SetFont("SimSun", 9f);
      XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("/文档/单位工程/分部分项工程量清单/分部工程");
      ItemTreeReport.MarkAllNodes(xmlNode);
      // num1 to num5 number levels one to five. num1 is never reset, so top-level rows run 1, 2,
      // 3. Each deeper counter goes back to 0 after its parent's children are done, so numbering
      // restarts under each new parent. Unmarked elements never advance a counter, so the numbers
      // have no gaps.
      int num1 = 0;
      int num2 = 0;
      int num3 = 0;
      int num4 = 0;
      int num5 = 0;
      // Every child must be an element, because the cast throws InvalidCastException on text or
      // comment nodes. Example: a marked 分部工程 holding a marked 分部工程 with two marked items,
      // followed by a marked item, gives rows 1, 1.1, 1.1.1, 1.1.2 and 2.
      foreach (XmlNode selectNode1 in xmlNode.ChildNodes)
      {
        XmlElement xmlElement = (XmlElement) selectNode1;
        if (xmlElement.GetAttribute("是否有分部") == "无")
        {
          if (selectNode1.LocalName == "分部工程")
          {
            ++num1;
            pdfGenerate.AddToCell2(num1.ToString());
            ItemTreeReport.AddToCell2_BT(pdfGenerate, xmlElement);
            foreach (XmlNode selectNode2 in selectNode1.ChildNodes)
            {
              XmlElement xmlElement1 = (XmlElement) selectNode2;
              if (xmlElement1.GetAttribute("是否有分部") == "无")
              {
                if (selectNode2.LocalName == "分部工程")
                {
                  ++num2;
                  pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString());
                  ItemTreeReport.AddToCell2_BT(pdfGenerate, xmlElement1);
                  foreach (XmlNode selectNode3 in selectNode2.ChildNodes)
                  {
                    XmlElement xmlElement2 = (XmlElement) selectNode3;
                    if (xmlElement2.GetAttribute("是否有分部") == "无")
                    {
                      if (selectNode3.LocalName == "分部工程")
                      {
                        ++num3;
                        pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString() + "." + num3.ToString());
                        ItemTreeReport.AddToCell2_BT(pdfGenerate, xmlElement2);
                        foreach (XmlNode selectNode4 in selectNode3.ChildNodes)
                        {
                          XmlElement xmlElement3 = (XmlElement) selectNode4;
                          if (xmlElement3.GetAttribute("是否有分部") == "无")
                          {
                            if (selectNode4.LocalName == "分部工程")
                            {
                              ++num4;
                              pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString() + "." + num3.ToString() + "." + num4.ToString());
                              ItemTreeReport.AddToCell2_BT(pdfGenerate, xmlElement3);
                              // This is the deepest level read. Every marked child here gets a
                              // detail row whatever its name, and nothing below it is visited.
                              foreach (XmlNode selectNode5 in selectNode4.ChildNodes)
                              {
                                XmlElement xmlElement4 = (XmlElement) selectNode5;
                                if (xmlElement4.GetAttribute("是否有分部") == "无")
                                {
                                  ++num5;
                                  pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString() + "." + num3.ToString() + "." + num4.ToString() + "." + num5.ToString());
                                  ItemTreeReport.AddToCell2_MX(pdfGenerate, xmlElement4);
                                }
                              }
                              num5 = 0;
                            }
                            else
                            {
                              ++num4;
                              pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString() + "." + num3.ToString() + "." + num4.ToString());
                              ItemTreeReport.AddToCell2_MX(pdfGenerate, xmlElement3);
                            }
                          }
                        }
                        num4 = 0;
                      }
                      else
                      {
                        ++num3;
                        pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString() + "." + num3.ToString());
                        ItemTreeReport.AddToCell2_MX(pdfGenerate, xmlElement2);
                      }
                    }
                  }
                  num3 = 0;
                }
                else
                {
                  ++num2;
                  pdfGenerate.AddToCell2(num1.ToString() + "." + num2.ToString());
                  ItemTreeReport.AddToCell2_MX(pdfGenerate, xmlElement1);
                }
              }
            }
            num2 = 0;
          }
          else
          {
            ++num1;
            pdfGenerate.AddToCell2(num1.ToString());
            ItemTreeReport.AddToCell2_MX(pdfGenerate, xmlElement);
          }
        }
      }
      pdfGenerate.AddInSection(element, section);
      pdfGenerate.NewSectionPage(section);
    }

    /// <summary>
    /// Marks the whole subtree below node, depth first. An element whose 编码 starts with "AB" or
    /// "SL" is marked directly; otherwise IsHasXMBM marks it if any descendant has such a code.
    /// Marks are only added, never cleared, and they stay in the document after the report is
    /// written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void MarkAllNodes(XmlNode node)
    {
      foreach (XmlNode selectNode in node.ChildNodes)
      {
        XmlElement xmlElement = (XmlElement) selectNode;
        if (xmlElement.GetAttribute("编码").StartsWith("AB") || xmlElement.GetAttribute("编码").StartsWith("SL"))
          xmlElement.SetAttribute("是否有分部", "无");
        else
          ItemTreeReport.IsHasXMBM(selectNode, selectNode);
        ItemTreeReport.MarkAllNodes(selectNode);
      }
    }

    /// <summary>
    /// Summary row for a 分部工程: eight cells, with the 规格型号 and 特征描述 columns left blank. The quantity
    /// goes through PDFGenerate.TrimDouble and is right-aligned. 暂估价 and 备注 use plain AddToCell2
    /// here, whereas AddToCell2_MX left-aligns them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void AddToCell2_BT(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
    {
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("编码"));
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("名称"), 1, 1);
      pdfGenerate.AddToCell2_Left("", 1, 1);
      pdfGenerate.AddToCell2_Left("", 1, 1);
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("单位"));
      pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElementTemp.GetAttribute("工程量汇总")), 1, 1);
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("暂估价"));
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("备注"));
    }

    /// <summary>
    /// Detail row with the same eight columns as AddToCell2_BT, but it fills 规格型号 and 特征描述 from the
    /// element.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void AddToCell2_MX(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
    {
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("编码"));
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("名称"), 1, 1);
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("规格型号"), 1, 1);
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("特征描述"), 1, 1);
      pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("单位"));
      pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElementTemp.GetAttribute("工程量汇总")), 1, 1);
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("暂估价"), 1, 1);
      pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("备注"), 1, 1);
    }

    /// <summary>
    /// Searches node's subtree for an element whose 编码 starts with "AB" or "SL", and on each hit
    /// sets 是否有分部="无" on node1, which is passed down unchanged. It does not descend into a matching
    /// child, because one hit is enough for the mark. A later hit sets the same value again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void IsHasXMBM(XmlNode node, XmlNode node1)
    {
      XmlElement xmlElement = (XmlElement) node1;
      foreach (XmlNode selectNode in node.ChildNodes)
      {
        XmlElement xmlElement1 = (XmlElement) selectNode;
        if (xmlElement1.GetAttribute("编码").StartsWith("AB") || xmlElement1.GetAttribute("编码").StartsWith("SL"))
          xmlElement.SetAttribute("是否有分部", "无");
        else
          ItemTreeReport.IsHasXMBM(selectNode, node1);
      }
    }
  }
}
