/*
 * Builds a price-schedule chapter in a PDF from XML held in the global cache. WriteReport opens a
 * titled section and walks the children of one cached node. Each child whose type attribute
 * matches either of two table entries goes to WriteItems, and the section is flushed into the
 * document after every child. WriteItems first recurses into nested groups, then builds one
 * seven-column table per item: CreateHeaderTable supplies the heading block, and fixed cost rows,
 * merged material rows and a final total follow in a fixed order. Font changes are made on the
 * shared PDFGenerate instance between cell calls, so the order of those calls matters.
 */
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using iTextSharp.text.pdf;

namespace Reports.Pdf
{
  /// <summary>
  /// Stateless holder of static report routines plus nested helper types. All data comes in through
  /// parameters: the PDF writer, the global cache and a dictionary of detail nodes keyed by id.
  /// </summary>
  public class PriceScheduleReport
  {
    /// <summary>
    /// Builds the heading block for one item node and returns the seven-column table that
    /// WriteItems goes on to fill. The first two heading rows each hold a label, a value spanning
    /// three columns, a label and a value spanning two (1+3+1+2 = 7 cells). A nested table spanning
    /// all seven columns then adds a one-line description row and the seven column captions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache, XmlNode node)
    {
      // 9-point body font for the heading labels and values; the bold 10-point font set further
      // down is still active when this method returns.
      pdf.SetFont(StringResources.StringTable.Get(0), 9.0f);
      // Seven relative widths give the second column twice the room of the others and the last
      // column half; every later row must supply exactly seven cells, counting spans, to line up
      // with these.
      float[] twidths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 1f };
      PdfPTable zhanwei = pdf.CreatePDFTable(7, twidths);
      // In iTextSharp, HeaderRows is the number of leading rows repeated on each new page; zero
      // means no row repeats when an item's table breaks across pages.
      zhanwei.HeaderRows = 0;
      // The direct cast assumes the item node is an element; any other node type throws
      // InvalidCastException here.
      XmlElement xxx = (XmlElement)node;
      pdf.AddToCell2(StringResources.StringTable.Get(1584)); //   0
      pdf.AddToCell2_Left(xxx.GetAttribute(StringResources.StringTable.Get(1608)), 1, 3); //   1
      pdf.AddToCell2(StringResources.StringTable.Get(1308)); //   2
      pdf.AddToCell2(xxx.GetAttribute(StringResources.StringTable.Get(4470)), 1, 2);
      // dijie and longxi collect one attribute each from every matching child node, joined by the
      // separator entry. With no matching children both stay empty and the row prints empty
      // values.
      string dijie = "";
      string longxi = "";
      int i = 0;
      // The i flag marks the first child: that child starts both strings without a separator, and
      // later children append separator plus value. Three children with values A, B, C give "A",
      // separator, "B", separator, "C".
      foreach (XmlElement x in node.SelectNodes(StringResources.StringTable.Get(26528)))
      {
        if (i == 0)
        {
          // An attribute equal to the comparison entry is replaced by the substitute entry before
          // it is stored, so every child contributes a printable value.
          dijie = Convert.ToString(x.GetAttribute(StringResources.StringTable.Get(26566)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x.GetAttribute(StringResources.StringTable.Get(26566)));
          longxi = Convert.ToString(x.GetAttribute(StringResources.StringTable.Get(236)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x.GetAttribute(StringResources.StringTable.Get(236)));
          i = 1;
          continue;
        }
        dijie += StringResources.StringTable.Get(15646) + Convert.ToString(x.GetAttribute(StringResources.StringTable.Get(26566)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x.GetAttribute(StringResources.StringTable.Get(26566)));
        longxi += StringResources.StringTable.Get(15646) + Convert.ToString(x.GetAttribute(StringResources.StringTable.Get(236)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x.GetAttribute(StringResources.StringTable.Get(236)));
      }
      // Second heading row: label, joined dijie spanning three columns, label, joined longxi
      // spanning two, matching the seven column widths.
      pdf.AddToCell2(StringResources.StringTable.Get(25998));
      pdf.AddToCell2_Left(dijie, 1, 3);
      pdf.AddToCell2(StringResources.StringTable.Get(30));
      pdf.AddToCell2(longxi, 1, 2);
      // The nested table gets the same seven relative widths, so its columns line up under the
      // outer table while it sits in one cell spanning the full row.
      twidths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 1f };
      PdfPTable subSub = pdf.CreatePDFTable(twidths);
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(28108)));
      // Description value spans the remaining six columns after its one-column label.
      subSub.AddCell(pdf.CreateCell2(xxx.GetAttribute(StringResources.StringTable.Get(4682)), 1, 6));
      // Switches to bold 10 point before the column captions; WriteItems resets to 9 point right
      // after this method returns, so the bold setting does not reach the cost rows.
      pdf.SetFont(StringResources.StringTable.Get(0), 10.0f, iTextSharp.text.Font.BOLD);
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(102)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(26020)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(30)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(38)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(23012)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(54)));
      subSub.AddCell(pdf.CreateCell2(StringResources.StringTable.Get(206)));
      // The nested table goes in as a single cell spanning all seven columns of the outer table.
      pdf.AddToCell2(subSub, 1, 7);
      // Returned table is not yet in the section; the caller adds it only after all its rows have
      // been written.
      return zhanwei;
    }

    /// <summary>
    /// Entry point for this report. It closes out the current chapter, starts a fresh one in the
    /// cache, writes the title paragraphs and then processes each child of one cached node. Section
    /// contents are pushed into the document after every child, which keeps the section small
    /// between children.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
    {
      // The section is created under the chapter currently stored in the cache, before that
      // chapter is handed to the document and replaced.
      iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.Get(26034), 1, globalCache.chap);
      // Adds the existing chapter to the document; the replacement below gives later content a new
      // Chapter(1) object.
      pdfGenerate.AddInChapter(globalCache.chap, true);
      // From here on the cache holds a new chapter, so other code reading globalCache.chap sees
      // this one and not the chapter just added.
      globalCache.chap = new iTextSharp.text.Chapter(1);

      // Bold 18 point applies to the two title paragraphs that follow; WriteItems sets its own
      // sizes before writing cells.
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18.0f, iTextSharp.text.Font.BOLD);

      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(26034)), section);

      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.Get(5814)), section);
      // The node is read by key from the cache; every child below is cast to XmlElement, so any
      // non-element child such as a comment throws InvalidCastException.
      XmlNode linpoint = globalCache.ReadNode(StringResources.StringTable.Get(23052));
      ArrayList lists = new ArrayList();

      foreach (XmlNode x in linpoint.ChildNodes)
      {
        XmlElement xx = (XmlElement)x;
        // Only children whose type attribute equals one of the two entries are written; other
        // children are skipped but still trigger the flush below.
        if (xx.GetAttribute(StringResources.StringTable.Get(23926)) == StringResources.StringTable.Get(2314) || xx.GetAttribute(StringResources.StringTable.Get(23926)) == StringResources.StringTable.Get(2320))
        {
          // The ArrayList is created once and passed unchanged to every WriteItems call, including
          // the recursive ones.
          WriteItems(pdfGenerate, globalCache, lists, x, MxList, section);

        }
        // Copies every element of the section into the document and then empties it; without the
        // Clear, the next flush would add the same tables a second time.
        foreach (iTextSharp.text.IElement ii in section) pdfGenerate.document.Add(ii);
        (section).Clear();

      }
      // A fresh chapter replaces the one the section was built on, so the next report starts from
      // an empty chapter.
      globalCache.chap = new iTextSharp.text.Chapter(1);


    }

    /// <summary>
    /// Writes the tables for one group node. Nested groups (nodes selected by the first query) are
    /// handled depth-first before this node's own items, so nested items come first in the output.
    /// For each item it prints fixed cost rows read from the item's attributes, merged material
    /// rows built from detail nodes found in the details dictionary, and a running total.
    /// Throughout, an attribute equal to the comparison entry is swapped for the substitute entry
    /// before decimal conversion.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void WriteItems(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Dictionary<string, XmlNode> details, iTextSharp.text.Section section)
    {
      // Counts items written by this call only; each recursive call keeps its own count, so the
      // batch flush below is per group.
      int dfv = 0;
      foreach (XmlNode ii in node.SelectNodes(StringResources.StringTable.Get(13176)))
      {
        WriteItems(pdf, cache, list, ii, details, section);
      }
      foreach (XmlNode d in node.SelectNodes(StringResources.StringTable.Get(1212)))
      {
        XmlElement xxx = (XmlElement)d;
        // Builds the heading block; every row added below through pdf belongs to the table that is
        // added to the section at the end of this item.
        PdfPTable thd = CreateHeaderTable(pdf, cache, d);// 建立pdf的表格
        // Restores the 9-point body font after the bold captions set inside CreateHeaderTable.
        pdf.SetFont(StringResources.StringTable.Get(0), 9);
        // Running total for the item: it collects the item total, the four fee values and the
        // pre-tax amount, and is then replaced by the taxed amount before the last row.
        decimal zongHeJia = default(decimal);
        List<Entity_Zycl> listZy = new List<Entity_Zycl>();

        // Each row below writes seven cells in column order, as the trailing numbers mark; cells 3
        // and 4 are left with the fixed entry where a row has no quantity or unit price.
        pdf.AddToCell2(StringResources.StringTable.Get(2308));// 0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(3824), 1, 1);// 1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));// 2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);// 3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);// 4
        // Item total and item quantity come from attributes of the item element; itemQuantity is
        // the divisor in every merged material quantity further down.
        decimal itemTotal = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(25404)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(25404)));
        // A zero itemQuantity makes the decimal divisions below throw DivideByZeroException once a
        // matching material is merged.
        decimal itemQuantity = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(244)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(244)));
        zongHeJia += itemTotal;
        // The amount cell shows the raw attribute passed through ConvertJE, while the running
        // total uses the converted decimal above.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(25404))), 1, 1);// 5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));// 6

        pdf.AddToCell2(StringResources.StringTable.Get(14794)); // 0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(28122), 1, 1); // 1
        pdf.AddToCell2(StringResources.StringTable.Get(5532)); // 2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1); // 3
        // Three cost attributes whose sum fills the next row; each one also gets its own row with
        // detail lines further down.
        decimal 甲供定价费Str3 = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23938)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23938)));
        decimal 甲供定价费Str4 = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23948)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23948)));
        decimal 甲供定价费Str5 = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23958)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23958)));
        // Sum of the three values, e.g. 100 + 40 + 25 = 165, rounded to two places away from zero
        // for display.
        decimal 甲供定价费Str6 = 甲供定价费Str3 + 甲供定价费Str4 + 甲供定价费Str5;
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1); // 4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(甲供定价费Str6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); // 5
        pdf.AddToCell2(StringResources.StringTable.Get(5532)); // 6

        pdf.AddToCell2(StringResources.StringTable.Get(26144));// 0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(21500), 1, 1);// 1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));// 2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);// 3
        甲供定价费Str3 = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23938)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23938)));
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);// 4
        // First of the three component rows; its detail lines follow when the item has a detail
        // list.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(23938))), 1, 1);// 5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));// 6
        // index numbers the detail lines of each block from 1 and is reset before every later
        // block.
        int index = 1;
        // The same detail-list query is evaluated again in the foreach; both calls select the same
        // node.
        if (d.SelectSingleNode(StringResources.StringTable.Get(27588)) != null)
        {
          foreach (XmlNode x2 in d.SelectSingleNode(StringResources.StringTable.Get(27588)).ChildNodes)
          {
            XmlElement xx = (XmlElement)x2;
            // Children with the comparison id are skipped, as are ids not present in the details
            // dictionary.
            if (xx.GetAttribute(StringResources.StringTable.Get(24726)) == StringResources.StringTable.Get(57))
            {
              continue;
            }
            else if (details.ContainsKey(xx.GetAttribute(StringResources.StringTable.Get(24726))))
            {
              XmlNode x1 = details[xx.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
              XmlElement x1x = (XmlElement)x1;
              // Only details whose category attribute equals this entry are listed under the first
              // component row.
              if (x1x.GetAttribute(StringResources.StringTable.Get(21434)) == StringResources.StringTable.Get(2308))
              {
                string dw = x1x.GetAttribute(StringResources.StringTable.Get(236));
                string mc = x1x.GetAttribute(StringResources.StringTable.Get(1608));
                // The detail's unit price times the line's quantity gives the amount: 12.5 × 4 =
                // 50.00 after rounding to two places.
                decimal dj = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(21462)));
                // The label is the prefix entry followed by the running index, so lines print as
                // prefix1, prefix2 and so on.
                pdf.AddToCell2(StringResources.StringTable.Get(28136) + index++);// 0
                pdf.AddToCell2_Left(mc, 1, 1); // 1
                pdf.AddToCell2(dw);// 2
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xx.GetAttribute(StringResources.StringTable.Get(26200))), 1, 1);// 3
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dj.ToString()), 1, 1);// 4
                decimal sl = Convert.ToDecimal(xx.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xx.GetAttribute(StringResources.StringTable.Get(26200)));
                decimal p = dj * sl;
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(p, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);// 5
                pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
              }
            }
          }
        }

        // Second component row, followed by materials merged across all matching lines of the
        // item.
        pdf.AddToCell2(StringResources.StringTable.Get(26214));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(21510), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(23948))), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//6
        // Restarts numbering for the merged material lines of this block.
        index = 1;
        foreach (XmlNode x2 in d.SelectNodes(StringResources.StringTable.Get(28152)))
        {
          // A new matcher per line holds the line element so its method can be passed to List.Find
          // below.
          ElementMatcher matcher = new ElementMatcher();
          matcher.Element = (XmlElement)x2;
          // ds is the quantity attribute on the line's grandparent node; the attribute must exist
          // there, because the indexer returns null for a missing attribute and .Value then
          // throws.
          decimal ds = PDFCommon.ToDecimal(matcher.Element.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : matcher.Element.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value, decimal.Zero);
          if (details.ContainsKey(matcher.Element.GetAttribute(StringResources.StringTable.Get(24726))))
          {
            XmlNode x1 = details[matcher.Element.GetAttribute(StringResources.StringTable.Get(24726))];
            XmlElement x1x = (XmlElement)x1;
            // gs is the line's own quantity; the unit price and the second price come from the
            // detail node.
            decimal gs = Convert.ToDecimal(matcher.Element.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : matcher.Element.GetAttribute(StringResources.StringTable.Get(26200)));
            decimal 单价Int = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(28252)));
            decimal f_单价Int = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(21462)));
            string ddml_ = x1x.GetAttribute(StringResources.StringTable.Get(21434));
            string ddlx2_ = x1x.GetAttribute(StringResources.StringTable.Get(236));
            // A detail joins this block only when its category equals the first entry, its kind
            // differs from the excluded entry, and both flag attributes equal the same entry; all
            // four must hold.
            if (ddml_ == StringResources.StringTable.Get(2314) && ddlx2_ != StringResources.StringTable.Get(24938) && x1x.GetAttribute(StringResources.StringTable.Get(28260)) == StringResources.StringTable.Get(24636) && x1x.GetAttribute(StringResources.StringTable.Get(28278)) == StringResources.StringTable.Get(24636))
            {
              decimal ytjj = 0;
              // A detail with child references is broken down into its children, each merged
              // separately; a detail without children is merged as itself.
              XmlNodeList xnChildList = x1.SelectNodes(StringResources.StringTable.Get(28290));
              if (xnChildList.Count > 0)
              {
                foreach (XmlNode zdidNode in xnChildList)
                {
                  ChildItemMatcher childMatcher = new ChildItemMatcher();
                  childMatcher.ChildElement = (XmlElement)zdidNode;
                  if (details.ContainsKey(childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(24726))))
                  {
                    XmlNode zhidNode = details[childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
                    XmlElement zhidNode_xe = (XmlElement)zhidNode;
                    // Looks up an existing entry for this child id so repeated children across
                    // lines add up instead of printing twice.
                    Entity_Zycl zy1 = listZy.Find(childMatcher.MatchesChild);
                    decimal 子单价Int = Convert.ToDecimal(zhidNode_xe.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : zhidNode_xe.GetAttribute(StringResources.StringTable.Get(28252)));
                    decimal 子f_单价Int = Convert.ToDecimal(zhidNode_xe.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : zhidNode_xe.GetAttribute(StringResources.StringTable.Get(21462)));
                    // Price rule used here and in later blocks: a zero first price falls back to
                    // the second; otherwise the smaller of the two is used. First 12 with second
                    // 10 gives 10, first 8 with second 10 gives 8, first 0 gives 10.
                    if (子单价Int != 0)
                    {
                      if (子单价Int > 子f_单价Int)
                        ytjj = 子f_单价Int;
                      else
                        ytjj = 子单价Int;
                    }
                    else
                    {
                      ytjj = 子f_单价Int;
                    }
                    if (zy1 != null)
                    {
                      // Quantity scales as child quantity × line quantity × grandparent quantity ÷
                      // item quantity: 2 × 3 × 4 ÷ 6 = 4. The unit price of an existing entry
                      // keeps the value set when it was first created.
                      zy1.Quantity += PDFCommon.ToDecimal(childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(244)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(244)), decimal.Zero) * gs * ds / itemQuantity;
                    }
                    else
                    {
                      zy1 = new Entity_Zycl();
                      zy1.UnitPrice = ytjj;
                      zy1.ItemId = childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(24726));
                      zy1.Name = zhidNode_xe.GetAttribute(StringResources.StringTable.Get(1608));
                      zy1.Kind = zhidNode_xe.GetAttribute(StringResources.StringTable.Get(236));
                      zy1.Quantity = PDFCommon.ToDecimal(childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(244)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : childMatcher.ChildElement.GetAttribute(StringResources.StringTable.Get(244)), decimal.Zero) * gs * ds / itemQuantity;
                      listZy.Add(zy1);
                    }
                  }
                }
              }
              else
              {
                if (单价Int != 0)
                {
                  if (单价Int > f_单价Int)
                    ytjj = f_单价Int;
                  else
                    ytjj = 单价Int;
                }
                else
                {
                  ytjj = f_单价Int;
                }

                // Found by comparing stored ids with the line's id attribute, while a new entry
                // stores the detail node's id attribute; merging relies on those two matching.
                Entity_Zycl zy = listZy.Find(matcher.MatchesElement);
                if (zy != null)
                {
                  // Without child references the detail merges with quantity line × grandparent ÷
                  // item quantity: 3 × 4 ÷ 6 = 2.
                  zy.Quantity += gs * ds / itemQuantity;
                }
                else
                {
                  zy = new Entity_Zycl();
                  zy.UnitPrice = ytjj;
                  zy.ItemId = x1x.GetAttribute(StringResources.StringTable.Get(24726));
                  zy.Name = x1x.GetAttribute(StringResources.StringTable.Get(1608));
                  zy.Kind = ddlx2_;
                  zy.Quantity = gs * ds / itemQuantity;
                  listZy.Add(zy);
                }
              }
            }
          }

        }
        // Prints merged entries in the order they were first added. Rows whose kind equals the
        // special kind entry show amount = quantity × unit price ÷ 100; all others show quantity ×
        // unit price.
        foreach (Entity_Zycl ii in listZy)
        {
          if (ii.Kind == StringResources.StringTable.Get(24662))
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28316) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            // Example: quantity 4 and unit price 3 give 0.12 in this branch; the same values give
            // 12.00 in the other branch.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice / 100, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
          else
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28316) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
        }
        // Third component row; its material list is rebuilt from scratch below.
        pdf.AddToCell2(StringResources.StringTable.Get(26290));
        pdf.AddToCell2_Left(StringResources.StringTable.Get(28332), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(5532));
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);
        decimal i2 = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23958)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23958)));
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(i2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
        // A new list keeps the previous block's materials out of this one.
        listZy = new List<Entity_Zycl>();
        index = 1;
        foreach (XmlNode x2 in d.SelectNodes(StringResources.StringTable.Get(28152)))
        {
          XmlElement xx = (XmlElement)x2;
          // Lines with the comparison id fall through both branches and are ignored.
          if (xx.GetAttribute(StringResources.StringTable.Get(24726)) == StringResources.StringTable.Get(57))
          {
          }
          else if (details.ContainsKey(xx.GetAttribute(StringResources.StringTable.Get(24726)).ToString()))
          {
            ParentItemMatcher parentMatcher = new ParentItemMatcher();
            XmlNode x1 = details[xx.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
            parentMatcher.ParentElement = (XmlElement)x1;
            // Uses Convert.ToDecimal rather than PDFCommon.ToDecimal, so an unparsable grandparent
            // quantity throws FormatException here.
            decimal ds = Convert.ToDecimal(x2.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x2.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value);
            decimal f_单价Int = Convert.ToDecimal(parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(21462)));
            decimal 单价Int = Convert.ToDecimal(parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(28252)));
            decimal p = 0;
            // Same price rule as above, applied to the detail node's two prices.
            if (单价Int != 0)
            {
              if (单价Int > f_单价Int)
                p = f_单价Int;
              else
                p = 单价Int;
            }
            else
            {
              p = f_单价Int;
            }
            // Only details whose category equals the second type entry are merged into this block.
            if (parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(21434)) == StringResources.StringTable.Get(2320))
            {
              Entity_Zycl zy = listZy.Find(parentMatcher.MatchesParent);
              if (zy != null)
              {
                // Merged quantity is line quantity × grandparent quantity ÷ item quantity: 5 × 2 ÷
                // 4 = 2.5.
                zy.Quantity += PDFCommon.ToDecimal(xx.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xx.GetAttribute(StringResources.StringTable.Get(26200)), decimal.Zero) * ds / itemQuantity;
              }
              else
              {
                zy = new Entity_Zycl();
                zy.UnitPrice = p;
                zy.ItemId = parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(24726));
                zy.Name = parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(1608));
                zy.Kind = parentMatcher.ParentElement.GetAttribute(StringResources.StringTable.Get(236));
                zy.Quantity = PDFCommon.ToDecimal(xx.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xx.GetAttribute(StringResources.StringTable.Get(26200)), decimal.Zero) * ds / itemQuantity;
                listZy.Add(zy);
              }
            }
          }

        }
        // Same printing rule as the earlier block: the special kind divides the amount by 100,
        // other kinds do not.
        foreach (Entity_Zycl ii in listZy)
        {
          if (ii.Kind == StringResources.StringTable.Get(24662))
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28342) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice / 100, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
          else
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28342) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
        }
        // Fixed fee rows: each shows a rate attribute in the quantity column and an amount
        // attribute in the amount column.
        pdf.AddToCell2(StringResources.StringTable.Get(26364));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(21534), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(24662));//2
        pdf.AddToCell2_Right(xxx.GetAttribute(StringResources.StringTable.Get(28358)), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(23472))), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
        // Second fee row; its amount joins the running total.
        pdf.AddToCell2(StringResources.StringTable.Get(2314));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(3858), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(24662));//2
        pdf.AddToCell2_Right(xxx.GetAttribute(StringResources.StringTable.Get(27856)), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(3908))), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//6
        // Converted separately from the displayed text; only the decimal goes into zongHeJia.
        decimal f_qygl = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(3908)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(3908)));
        zongHeJia += f_qygl;
        // Third fee row; its amount also joins the running total.
        pdf.AddToCell2(StringResources.StringTable.Get(2320));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(21548), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(24662));//2
        pdf.AddToCell2_Right(xxx.GetAttribute(StringResources.StringTable.Get(27870)), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(3918))), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//6
        decimal f_ylr = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(3918)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(3918)));
        zongHeJia += f_ylr;
        // Fourth fee row; followed by detail lines whose first flag attribute equals the listed
        // entry.
        pdf.AddToCell2(StringResources.StringTable.Get(14288));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(28376), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(23980))), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//6
        // Fourth fee amount added to the running total.
        decimal qtgzhjin = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23980)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23980)));
        zongHeJia += qtgzhjin;
        // Detail list is optional; when absent, no lines follow this row.
        if (d.SelectSingleNode(StringResources.StringTable.Get(27588)) != null)
        {
          index = 1;
          listZy = new List<Entity_Zycl>();
          foreach (XmlNode x2 in d.SelectSingleNode(StringResources.StringTable.Get(27588)).ChildNodes)
          {
            XmlElement xx = (XmlElement)x2;
            if (xx.GetAttribute(StringResources.StringTable.Get(24726)) == StringResources.StringTable.Get(57))
            {
            }
            else if (details.ContainsKey(xx.GetAttribute(StringResources.StringTable.Get(24726))))
            {
              XmlNode x1 = details[xx.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
              XmlElement x1x = (XmlElement)x1;
              // Only details whose first flag attribute equals this entry appear under this row.
              if (x1x.GetAttribute(StringResources.StringTable.Get(28260)) == StringResources.StringTable.Get(24684))
              {
                string dw = x1x.GetAttribute(StringResources.StringTable.Get(236));
                string mc = x1x.GetAttribute(StringResources.StringTable.Get(1608));
                decimal slInt = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(21462)));
                decimal djInt = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(28252)));
                decimal slInt2 = Convert.ToDecimal(xx.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xx.GetAttribute(StringResources.StringTable.Get(26200)));
                decimal rePrice = 0;
                // Price rule: a nonzero second price capped by the first, otherwise the first.
                // With djInt 9 and slInt 7 the price is 7; with djInt 0 it is 7.
                if (djInt != 0)
                {
                  if (djInt > slInt)
                    rePrice = slInt;
                  else
                    rePrice = djInt;
                }
                else
                {
                  rePrice = slInt;
                }

                pdf.AddToCell2(StringResources.StringTable.Get(28402) + index++);//   0
                pdf.AddToCell2_Left(mc, 1, 1);//   1
                pdf.AddToCell2(dw);//   2
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xx.GetAttribute(StringResources.StringTable.Get(26200))), 1, 1);//   3
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rePrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
                // Amount is the chosen price times the line quantity, rounded to two places away
                // from zero: 7 × 3.5 = 24.50.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rePrice * slInt2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
                pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
              }
            }
          }
        }


        // Fifth fee row with an empty unit column; its amount joins the running total and is
        // followed by merged price-difference lines.
        pdf.AddToCell2(StringResources.StringTable.Get(14774));
        pdf.AddToCell2_Left(StringResources.StringTable.Get(23876), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(57));
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(23968))), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(5532));
        decimal f_guifei = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(23968)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(23968)));
        zongHeJia += f_guifei;
        // Fresh list and numbering for the price-difference block.
        listZy = new List<Entity_Zycl>();
        index = 1;
        foreach (XmlNode x2 in d.SelectNodes(StringResources.StringTable.Get(28152)))
        {
          ItemMatcher itemMatcher = new ItemMatcher();
          itemMatcher.ItemElement = (XmlElement)x2;
          // Uses Convert.ToDecimal, so a missing grandparent attribute throws
          // NullReferenceException and an unparsable value throws FormatException.
          decimal ds = Convert.ToDecimal(itemMatcher.ItemElement.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : itemMatcher.ItemElement.ParentNode.ParentNode.Attributes[StringResources.StringTable.Get(244)].Value);
          if (details.ContainsKey(itemMatcher.ItemElement.GetAttribute(StringResources.StringTable.Get(24726))))
          {
            XmlNode x1 = details[itemMatcher.ItemElement.GetAttribute(StringResources.StringTable.Get(24726))];
            XmlElement x1x = (XmlElement)x1;
            decimal gs = Convert.ToDecimal(itemMatcher.ItemElement.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : itemMatcher.ItemElement.GetAttribute(StringResources.StringTable.Get(26200)));
            decimal f_单价Int = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(21462)));
            decimal f_价款Int = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(28252)));
            string ddml_ = x1x.GetAttribute(StringResources.StringTable.Get(21434));
            string ddlx2_ = x1x.GetAttribute(StringResources.StringTable.Get(236));
            // Only details of the first type, not of the excluded kind, with a positive second
            // price below the first price qualify; the difference between them becomes the unit
            // price.
            if (ddml_ == StringResources.StringTable.Get(2314) && ddlx2_ != StringResources.StringTable.Get(24938) && f_价款Int > 0 && f_单价Int - f_价款Int > 0)
            {
              // As above, a detail with child references is broken into its children, and each
              // child must pass the same price test on its own prices.
              XmlNodeList xnidlist = x1.SelectNodes(StringResources.StringTable.Get(28290));
              if (xnidlist.Count > 0)
              {
                foreach (XmlNode zdidNode in xnidlist)
                {
                  SubItemMatcher subMatcher = new SubItemMatcher();
                  subMatcher.SubElement = (XmlElement)zdidNode;
                  if (!details.ContainsKey(subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(24726))))
                    continue;
                  XmlNode zhidNode = details[subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
                  XmlElement zhidNode_xe = (XmlElement)zhidNode;
                  // PDFCommon.ToDecimal is given decimal.Zero as its second argument for these
                  // child prices.
                  decimal ttt_f_单价Int = PDFCommon.ToDecimal(zhidNode_xe.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : zhidNode_xe.GetAttribute(StringResources.StringTable.Get(21462)), decimal.Zero);
                  decimal ttt_f_价款Int = PDFCommon.ToDecimal(zhidNode_xe.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : zhidNode_xe.GetAttribute(StringResources.StringTable.Get(28252)), decimal.Zero);
                  // A child with second price 0, or with first price not above the second, adds
                  // nothing.
                  if (ttt_f_价款Int > 0 && ttt_f_单价Int - ttt_f_价款Int > 0)
                  {
                    Entity_Zycl zy1 = listZy.Find(subMatcher.MatchesSubItem);
                    if (zy1 != null)
                    {
                      zy1.Quantity += PDFCommon.ToDecimal(subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(244)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(244)), decimal.Zero) * gs * ds / itemQuantity;
                    }
                    else
                    {
                      zy1 = new Entity_Zycl();
                      // Unit price is the price gap: 15 − 12 = 3. An existing entry keeps its
                      // first gap and only gains quantity.
                      zy1.UnitPrice = ttt_f_单价Int - ttt_f_价款Int;
                      zy1.ItemId = subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(24726));
                      zy1.Name = zhidNode_xe.GetAttribute(StringResources.StringTable.Get(1608));
                      zy1.Kind = zhidNode_xe.GetAttribute(StringResources.StringTable.Get(236));
                      zy1.Quantity = PDFCommon.ToDecimal(subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(244)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : subMatcher.SubElement.GetAttribute(StringResources.StringTable.Get(244)), decimal.Zero) * gs * ds / itemQuantity;
                      listZy.Add(zy1);
                    }
                  }
                }
              }
              else
              {
                // No child references: the detail itself merges by the line's id.
                Entity_Zycl zy1 = listZy.Find(itemMatcher.MatchesItem);
                if (zy1 != null)
                {
                  zy1.Quantity += gs * ds / itemQuantity;
                }
                else
                {
                  zy1 = new Entity_Zycl();
                  // Gap of the detail's own prices: 20 − 16 = 4.
                  zy1.UnitPrice = f_单价Int - f_价款Int;
                  zy1.ItemId = x1x.GetAttribute(StringResources.StringTable.Get(24726));
                  zy1.Name = x1x.GetAttribute(StringResources.StringTable.Get(1608));
                  zy1.Kind = ddlx2_;
                  // Quantity is line × grandparent ÷ item quantity, as in the other blocks.
                  zy1.Quantity = gs * ds / itemQuantity;
                  listZy.Add(zy1);
                }

              }
            }
          }

        }
        // Same two printing branches: the special kind divides the amount by 100.
        foreach (Entity_Zycl ii in listZy)
        {
          if (ii.Kind == StringResources.StringTable.Get(24662))
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28410) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice / 100, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
          else
          {
            pdf.AddToCell2(StringResources.StringTable.Get(28410) + index++);//   0
            pdf.AddToCell2_Left(ii.Name, 1, 1);//   1
            pdf.AddToCell2(ii.Kind);//   2
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   3
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ii.Quantity * ii.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
            pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
          }
        }
        // Pre-tax amount row: the rate attribute in the quantity column, the converted amount in
        // the amount column, and the value added to the running total.
        pdf.AddToCell2(StringResources.StringTable.Get(14780));
        pdf.AddToCell2_Left(StringResources.StringTable.Get(3876), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(24662));
        pdf.AddToCell2_Right(xxx.GetAttribute(StringResources.StringTable.Get(27900)), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(5532));
        // Converted before the amount cell is written; the cell itself shows the raw attribute
        // through ConvertJE.
        decimal shuizhunqianKeyongJe = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(3926)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(3926)));
        zongHeJia += shuizhunqianKeyongJe;
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xxx.GetAttribute(StringResources.StringTable.Get(3926))), 1, 1);
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
        // Value read from the item that the running total is replaced by; the next row shows how
        // far the collected sum falls short of it.
        decimal 税率Str = Convert.ToDecimal(xxx.GetAttribute(StringResources.StringTable.Get(4694)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xxx.GetAttribute(StringResources.StringTable.Get(4694)));
        pdf.AddToCell2(StringResources.StringTable.Get(14234));//0
        pdf.AddToCell2_Left(StringResources.StringTable.Get(28418), 1, 1);//1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//2
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//3
        pdf.AddToCell2_Right(StringResources.StringTable.Get(57), 1, 1);//4
        // Shown amount is that value minus the sum so far: 1130 − 1000 = 130.00.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(税率Str - zongHeJia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//5
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
        // Adding the difference sets zongHeJia to 税率Str: 1000 + (1130 − 1000) = 1130, so the final
        // row shows 1130.00 whatever was summed before.
        zongHeJia += 税率Str - zongHeJia;
        // Detail lines under the tax row use the second flag attribute, unlike the fourth fee row,
        // which uses the first.
        if (d.SelectSingleNode(StringResources.StringTable.Get(27588)) != null)
        {
          index = 1;
          foreach (XmlNode x2 in d.SelectSingleNode(StringResources.StringTable.Get(27588)).ChildNodes)
          {
            XmlElement xx = (XmlElement)x2;
            if (xx.GetAttribute(StringResources.StringTable.Get(24726)) == StringResources.StringTable.Get(57))
            {
            }
            else if (details.ContainsKey(xx.GetAttribute(StringResources.StringTable.Get(24726))))
            {
              XmlNode x1 = details[xx.GetAttribute(StringResources.StringTable.Get(24726)).ToString()];
              XmlElement x1x = (XmlElement)x1;
              // Only details whose second flag attribute equals this entry are listed here.
              if (x1x.GetAttribute(StringResources.StringTable.Get(28278)) == StringResources.StringTable.Get(24684))
              {
                string dw = x1x.GetAttribute(StringResources.StringTable.Get(236));
                string mc = x1x.GetAttribute(StringResources.StringTable.Get(1608));
                decimal slInt = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(21462)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(21462)));
                decimal djInt = Convert.ToDecimal(x1x.GetAttribute(StringResources.StringTable.Get(28252)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : x1x.GetAttribute(StringResources.StringTable.Get(28252)));
                decimal slInt2 = Convert.ToDecimal(xx.GetAttribute(StringResources.StringTable.Get(26200)) == StringResources.StringTable.Get(57) ? StringResources.StringTable.Get(386) : xx.GetAttribute(StringResources.StringTable.Get(26200)));
                decimal rePrice;
                rePrice = 0;
                if (djInt != 0)
                {
                  if (djInt > slInt)
                    rePrice = slInt;
                  else
                    rePrice = djInt;
                }
                else
                {
                  rePrice = slInt;
                }
                pdf.AddToCell2(StringResources.StringTable.Get(28428) + index++);//   0
                pdf.AddToCell2_Left(mc, 1, 1);//   1
                pdf.AddToCell2(dw);//   2
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xx.GetAttribute(StringResources.StringTable.Get(26200))), 1, 1);//   3
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rePrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   4
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rePrice * slInt2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
                pdf.AddToCell2(StringResources.StringTable.Get(5532));//   6
              }
            }
          }
        }

        // Final row: blanks, the total label, blanks, then the rounded running total in the amount
        // column.
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   0
        pdf.AddToCell2(StringResources.StringTable.Get(1258));//   1
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   2
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   3
        pdf.AddToCell2(StringResources.StringTable.Get(5532));//   4
        // zongHeJia at this point equals 税率Str, rounded to two places away from zero.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zongHeJia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//   5
        pdf.AddToCell2(StringResources.StringTable.Get(57));
        // The finished table enters the section only now, after all its rows are written.
        pdf.AddInSection(thd, section);
        // Called once per item, after that item's table has been added.
        pdf.NewSectionPage(section);
        // Every 50th item of this group flushes the section to the document, empties it and forces
        // a garbage collection; WriteReport flushes whatever remains after the group.
        dfv++;
        if (dfv % 50 == 0)
        {
          foreach (iTextSharp.text.IElement ii in section) pdf.document.Add(ii);
          (section).Clear();
          GC.Collect();
        }
      }
    }

    /// <summary>
    /// Mutable record for one merged material line: id, name, kind, unit price and accumulated
    /// quantity. Entries live only in a local list for one block of one item.
    /// </summary>
    public class Entity_Zycl
    {
      /// <summary>
      /// Backing fields are hidden from the debugger's display by this attribute; the properties
      /// expose them unchanged.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string itemId;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private decimal quantity;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string name;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private decimal unitPrice;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string kind;

      public string ItemId
      {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return itemId;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          itemId = value;
        }
      }
      /// <summary>
      /// Accumulated with += as matching lines are merged; the value is rounded to three places
      /// only when printed.
      /// </summary>
      public decimal Quantity
      {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return quantity;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          quantity = value;
        }
      }
      public string Name
      {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return name;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          name = value;
        }
      }
      /// <summary>
      /// Set once when the entry is created and not changed by later merges.
      /// </summary>
      public decimal UnitPrice
      {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return unitPrice;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          unitPrice = value;
        }
      }
      /// <summary>
      /// Compared with the special kind entry when printing to decide whether the amount is divided
      /// by 100.
      /// </summary>
      public string Kind
      {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return kind;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
          kind = value;
        }
      }
    }

    /// <summary>
    /// Holds one line element so MatchesElement can serve as a Predicate for List.Find.
    /// </summary>
    private sealed class ElementMatcher
    {
      public XmlElement Element;

      /// <summary>
      /// True when the entry's id equals the element's id attribute; Find returns the first such
      /// entry or null.
      /// </summary>
      internal bool MatchesElement(Entity_Zycl item)
      {
        return item.ItemId == Element.GetAttribute(StringResources.StringTable.Get(24726));
      }
    }
    /// <summary>
    /// Same comparison as the other matchers, against a child reference element; a separate class
    /// keeps each foreach's element in its own object.
    /// </summary>
    private sealed class ChildItemMatcher
    {
      public XmlElement ChildElement;

      internal bool MatchesChild(Entity_Zycl item)
      {
        return item.ItemId == ChildElement.GetAttribute(StringResources.StringTable.Get(24726));
      }
    }
    /// <summary>
    /// Compares against the detail node itself, the same node whose id is stored in new entries, so
    /// entries in that block merge consistently.
    /// </summary>
    private sealed class ParentItemMatcher
    {
      public XmlElement ParentElement;

      internal bool MatchesParent(Entity_Zycl item)
      {
        return item.ItemId == ParentElement.GetAttribute(StringResources.StringTable.Get(24726));
      }
    }
    /// <summary>
    /// Compares against the line element rather than the detail node whose id new entries store.
    /// </summary>
    private sealed class ItemMatcher
    {
      public XmlElement ItemElement;

      internal bool MatchesItem(Entity_Zycl item)
      {
        return item.ItemId == ItemElement.GetAttribute(StringResources.StringTable.Get(24726));
      }
    }
    /// <summary>
    /// Compares against a child reference element; new entries in that branch store the same
    /// element's id.
    /// </summary>
    private sealed class SubItemMatcher
    {
      public XmlElement SubElement;

      internal bool MatchesSubItem(Entity_Zycl item)
      {
        return item.ItemId == SubElement.GetAttribute(StringResources.StringTable.Get(24726));
      }
    }

  }
}
