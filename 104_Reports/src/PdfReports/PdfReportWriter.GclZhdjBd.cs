namespace PdfReports
{
  using Alvorio.ZTB.Core;
  using iTextSharp.text;
  using iTextSharp.text.pdf;
  using System;
  using System.Collections;
  using System.Data;
  using System.Runtime.CompilerServices;
  using System.Xml;

  public partial class PdfReportWriter
  {
    /// <summary>
    /// Running total of the first cost column's rounded per-line amounts. WriteCostDetailRow adds
    /// to it and WriteCostSubtotalRow reads it. Because it is static, every call in the process
    /// shares it, and WriteItemTable sets it to zero before each item so that one subtotal covers
    /// one item only.
    /// </summary>
    private static decimal firstCostTotal;
    /// <summary>
    /// Running total for the second cost column; it follows the same add, read and reset cycle as
    /// firstCostTotal.
    /// </summary>
    private static decimal secondCostTotal;
    /// <summary>
    /// Running total for the third cost column; it is reset, accumulated and read in the same
    /// places as the other totals.
    /// </summary>
    private static decimal thirdCostTotal;
    /// <summary>
    /// The fourth and fifth totals are accumulated separately, but the subtotal row only ever shows
    /// them added together in one cell.
    /// </summary>
    private static decimal fourthCostTotal;
    private static decimal fifthCostTotal;
    /// <summary>
    /// Value attribute of the item being rendered. WriteItemTable sets it before writing any rows
    /// and WriteItemValueRow reads it, so the value row shows the current item and not the one
    /// before it.
    /// </summary>
    private static string currentItemValue = string.Empty;

    /// <summary>
    /// Writes the item header as label and value cells, with the values read from the item's
    /// attributes. The second value comes from one attribute for the first local name and from
    /// another for the second and third names. For any other name, no cell is added in that slot.
    /// </summary>
    private static void WriteItemHeader(XmlElement item, PDFGenerate pdfGenerate)
    {
      // No later helper in this file calls SetFont, so this 9 pt setting applies to every cell
      // written for the item.
      pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(336), 1, 2);
      // LocalName comparisons are exact, case-sensitive string equality, and the prefix of the
      // node is not considered.
      if (item.LocalName == TextResources.StringTable.FdcRghE1Rx(582))
      {
        pdfGenerate.AddToCell2(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5058)), 1, 2);
      }
      else if (item.LocalName == TextResources.StringTable.FdcRghE1Rx(141994) || item.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
      {
        pdfGenerate.AddToCell2(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(4836)), 1, 2);
      }
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(614), 1, 2);
      // The third attribute value gets a 6-wide cell, while the labels around it use 2 and the
      // last two values use 1.
      pdfGenerate.AddToCell2(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1902)), 1, 6);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(360), 1, 2);
      pdfGenerate.AddToCell2(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(444)), 1, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(5488), 1, 2);
      pdfGenerate.AddToCell2(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)), 1, 1);
    }

    /// <summary>
    /// Writes the two-line heading of the cost grid. The first four calls pass 2 as the middle
    /// argument, and the next two pass 1 and 6. After them, the same four sub-headings are written
    /// twice, once under each of the two 6-wide group headings. That repeated group mirrors the
    /// unit-value block and the extended-value block that WriteCostDetailRow writes for each line.
    /// </summary>
    private static void WriteCostColumnHeaders(PDFGenerate pdfGenerate)
    {
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95378), 2, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157650), 2, 3);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95402), 2, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1596), 2, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(2532), 1, 6);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(2540), 1, 6);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12234), 1, 2);
      // This call and the one after it use the overload without span arguments, so their size
      // comes from PDFGenerate's defaults.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12258));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95414));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157666), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12234), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12258));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95414));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157666), 1, 2);
    }

    /// <summary>
    /// Writes one cost line and adds its rounded extended amounts to the static totals. The line
    /// holds three descriptive attributes, the quantity, four unit values with the fourth and fifth
    /// combined in one cell, then the same four multiplied by the quantity. Each empty numeric
    /// attribute is replaced by a string-table default before Convert.ToDecimal. Any non-numeric
    /// text throws FormatException and stops the item.
    /// </summary>
    private static void WriteCostDetailRow(XmlElement row, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      pdfGenerate.AddToCell2(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12602)));
      pdfGenerate.AddToCell2_Left(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1902)), 1, 3);
      pdfGenerate.AddToCell2(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(444)));
      // The quantity is parsed only for the arithmetic below. The quantity cell shows the raw
      // attribute text, which is not rounded or reformatted here.
      decimal quantity = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(103798)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(103798)));
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(103798))), 1, 1);
      decimal firstCost = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(16148)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(16148)));
      decimal secondCost = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)));
      decimal thirdCost = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17402)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17402)));
      decimal fourthCost = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(16176)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(16176)));
      decimal fifthCost = Convert.ToDecimal(row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12136)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : row.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12136)));
      // Unit values are rounded to two places with MidpointRounding.AwayFromZero, so 2.345 shows
      // as 2.35 and -2.345 as -2.35. Banker's rounding would give 2.34 instead.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      // The fourth and fifth unit values are added before rounding: 1.004 + 1.004 = 2.008, which
      // shows as 2.01.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fourthCost + fifthCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
      // Extended amounts multiply the unrounded unit value by the quantity and round once. For
      // example, 3.333 × 3 = 9.999 becomes 10.00, whereas rounding the unit value first would give
      // 3.33 × 3 = 9.99.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstCost * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondCost * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdCost * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fourthCost * quantity + fifthCost * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
      // Each total adds the line's product after rounding. For the first three columns, the
      // subtotal is therefore the sum of the values printed in those columns. The fourth and fifth
      // products are rounded and added on their own.
      firstCostTotal += Math.Round(firstCost * quantity, 2, MidpointRounding.AwayFromZero);
      secondCostTotal += Math.Round(secondCost * quantity, 2, MidpointRounding.AwayFromZero);
      thirdCostTotal += Math.Round(thirdCost * quantity, 2, MidpointRounding.AwayFromZero);
      fourthCostTotal += Math.Round(fourthCost * quantity, 2, MidpointRounding.AwayFromZero);
      fifthCostTotal += Math.Round(fifthCost * quantity, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Writes the subtotal line from the static totals. It must run after every WriteCostDetailRow
    /// call for the item and before the next WriteItemTable resets the totals.
    /// </summary>
    private static void WriteCostSubtotalRow(PDFGenerate pdfGenerate)
    {
      // Two label cells, 4 and 8 wide, come before the four total cells.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(96334), 1, 4);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10258), 1, 8);
      // The totals are sums of values already rounded to two places, so this rounding leaves them
      // unchanged.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstCostTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondCostTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdCostTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      // The fourth and fifth totals are shown in one cell, matching the combined column of the
      // detail rows.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fourthCostTotal + fifthCostTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
    }

    /// <summary>
    /// Writes the summary line for items with the first local name. It holds one cell listing
    /// resource names with their rounded prices, a label cell, and the sum of two item attributes.
    /// Resources and cost nodes are found by XPath under the item. Each resource is then looked up
    /// by id in the resource table, and names are filtered depending on whether any cost node
    /// matches.
    /// </summary>
    private static void WriteResourceSummary(XmlElement item, XmlNode node, DataView resources, PDFGenerate pdfGenerate)
    {
      XmlNodeList resourceNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(16568));
      XmlNodeList costNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(14898));
      bool hasMarkedCost = false;
      // A cost node matches when the lowercased value of one of its attributes contains a fixed
      // string-table text. The loop stops at the first match, since one match is enough to switch
      // the filter.
      foreach (XmlNode costNode in costNodes)
      {
        XmlElement cost = (XmlElement) costNode;
        if (cost.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12602)).ToLower().Contains(TextResources.StringTable.FdcRghE1Rx(157682)))
        {
          hasMarkedCost = true;
          break;
        }
      }
      string summary = "";
      foreach (XmlNode resourceNode in resourceNodes)
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        // The DataTable.Select filter is built by placing the resource id text between two
        // string-table fragments, so the id becomes part of the filter expression. Only the first
        // row returned is used.
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(157836));
        // A resource whose id finds no row is skipped and adds nothing to the summary.
        if (rows.Length != 0)
        {
          string resourceName = rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString();
          // One resource name is always left out. A second name is also left out, but only when a
          // matching cost node was found above.
          bool include = hasMarkedCost
            ? resourceName != TextResources.StringTable.FdcRghE1Rx(12234) && resourceName != TextResources.StringTable.FdcRghE1Rx(157690)
            : resourceName != TextResources.StringTable.FdcRghE1Rx(157690);
          if (include)
          {
            // An empty price string falls back to the same default as in the detail methods.
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            // Each entry is the resource name followed directly by its price rounded to two places
            // (4.125 gives 4.13) and a separator. The price is not padded, so 5 stays "5".
            summary = summary + resourceName + Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString() + TextResources.StringTable.FdcRghE1Rx(157706);
          }
        }
      }
      // When nothing was included, this check writes an empty cell, because Substring(0, -1) would
      // throw ArgumentOutOfRangeException. Otherwise the last character of the built text is cut
      // off before it is written.
      if (summary.Length == 0)
        pdfGenerate.AddToCell2("", 1, 4);
      else
        pdfGenerate.AddToCell2(summary.Substring(0, summary.Length - 1), 1, 4);
      // An 8-wide label cell sits between the 4-wide summary cell and the 6-wide sum cell.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12532), 1, 8);
      // The last cell is the sum of two item attributes, each using the string-table default when
      // empty. For example, "12.5" and "7.25" give 19.75, which goes through ConvertJE without
      // rounding.
      decimal firstValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)));
      decimal secondValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)));
      pdfGenerate.AddToCell2(PDFGenerate.ConvertJE((firstValue + secondValue).ToString()), 1, 6);
    }

    /// <summary>
    /// Performs the same summary steps as WriteResourceSummary for items with the second local
    /// name. Only the XPath expressions that select resource and cost nodes differ; the match test,
    /// lookup, exclusions, rounding and final sum are the same.
    /// </summary>
    private static void WriteMeasureResourceSummary(XmlElement item, XmlNode node, DataView resources, PDFGenerate pdfGenerate)
    {
      // The resource XPath used here is the one that WriteMeasureResourceDetails also iterates.
      XmlNodeList resourceNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(157720));
      XmlNodeList costNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(15232));
      bool hasMarkedCost = false;
      foreach (XmlNode costNode in costNodes)
      {
        XmlElement cost = (XmlElement) costNode;
        // Cost nodes are matched with the same lowercase Contains test on the same attribute as in
        // WriteResourceSummary.
        if (cost.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12602)).ToLower().Contains(TextResources.StringTable.FdcRghE1Rx(157682)))
        {
          hasMarkedCost = true;
          break;
        }
      }
      string summary = "";
      foreach (XmlNode resourceNode in resourceNodes)
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(157836));
        if (rows.Length != 0)
        {
          string resourceName = rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString();
          bool include = hasMarkedCost
            ? resourceName != TextResources.StringTable.FdcRghE1Rx(12234) && resourceName != TextResources.StringTable.FdcRghE1Rx(157690)
            : resourceName != TextResources.StringTable.FdcRghE1Rx(157690);
          if (include)
          {
            // An empty price cell in the table falls back to the string-table default before
            // parsing, as in the other summary methods.
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            summary = summary + resourceName + Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString() + TextResources.StringTable.FdcRghE1Rx(157706);
          }
        }
      }
      // This guard avoids calling Substring on an empty string when every resource was skipped or
      // filtered out.
      if (summary.Length == 0)
        pdfGenerate.AddToCell2("", 1, 4);
      else
        pdfGenerate.AddToCell2(summary.Substring(0, summary.Length - 1), 1, 4);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12532), 1, 8);
      decimal firstValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)));
      decimal secondValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)));
      pdfGenerate.AddToCell2(PDFGenerate.ConvertJE((firstValue + secondValue).ToString()), 1, 6);
    }

    /// <summary>
    /// Summary line for items with the third local name. It uses its own XPath for resources and
    /// cost nodes, and otherwise follows the same steps as the other two summary methods.
    /// </summary>
    private static void WriteOtherResourceSummary(XmlElement item, XmlNode node, DataView resources, PDFGenerate pdfGenerate)
    {
      // The resource XPath used here is the one that WriteOtherResourceDetails iterates.
      XmlNodeList resourceNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(157892));
      XmlNodeList costNodes = node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(157934));
      bool hasMarkedCost = false;
      foreach (XmlNode costNode in costNodes)
      {
        XmlElement cost = (XmlElement) costNode;
        if (cost.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12602)).ToLower().Contains(TextResources.StringTable.FdcRghE1Rx(157682)))
        {
          hasMarkedCost = true;
          break;
        }
      }
      string summary = "";
      foreach (XmlNode resourceNode in resourceNodes)
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        // The lookup uses the same filter fragments as the other summary methods, so the same id
        // selects the same row.
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(157836));
        if (rows.Length != 0)
        {
          string resourceName = rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString();
          bool include = hasMarkedCost
            ? resourceName != TextResources.StringTable.FdcRghE1Rx(12234) && resourceName != TextResources.StringTable.FdcRghE1Rx(157690)
            : resourceName != TextResources.StringTable.FdcRghE1Rx(157690);
          if (include)
          {
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            summary = summary + resourceName + Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString() + TextResources.StringTable.FdcRghE1Rx(157706);
          }
        }
      }
      // As in the other variants, an empty result writes an empty 4-wide cell instead of calling
      // Substring.
      if (summary.Length == 0)
        pdfGenerate.AddToCell2("", 1, 4);
      else
        pdfGenerate.AddToCell2(summary.Substring(0, summary.Length - 1), 1, 4);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(12532), 1, 8);
      // The final sum reads the same two item attributes as the other summary variants.
      decimal firstValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95470)));
      decimal secondValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11836)));
      pdfGenerate.AddToCell2(PDFGenerate.ConvertJE((firstValue + secondValue).ToString()), 1, 6);
    }

    /// <summary>
    /// Writes the value line: a 12-wide label and the text stored in currentItemValue. Called
    /// outside WriteItemTable, it would show whatever value the previous item left in that field.
    /// </summary>
    private static void WriteItemValueRow(PDFGenerate pdfGenerate)
    {
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95480), 1, 12);
      pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(currentItemValue), 1, 6);
    }

    /// <summary>
    /// Writes the resource detail block for items with the first local name. An optional child node
    /// is converted to a DataSet to count the rows matching a filter. The method then writes a
    /// header line, an optional tall cell spanning that many rows, one line per resource of the
    /// matching type, and a closing line. That closing line compares the item's unit value with its
    /// total divided by its quantity.
    /// </summary>
    private static void WriteResourceDetails(XmlNode node, DataView resources, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      // rowSpan only reaches the tall cell below when rows were selected, and in that case it has
      // already been set to their count.
      int rowSpan = 3;
      DataRow[] markedRows = new DataRow[0];
      // The child node is looked up twice by the same XPath: once to check that it exists and once
      // to convert its OuterXml.
      if (node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(11926)) != null)
      {
        DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(11926)).OuterXml);
        if (dataSet.Tables.Count != 0)
        {
          // The rows selected from the first table of the converted DataSet decide whether the
          // tall cell is written and how many rows it spans.
          markedRows = dataSet.Tables[0].Select(TextResources.StringTable.FdcRghE1Rx(157972));
          rowSpan = markedRows.Length;
        }
      }
      // Header cells with spans 9, default, 2, default, default, 2 and 2 head the name, unit,
      // amount and the two price/amount pairs.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95500), 1, 9);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1588));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1596), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(384));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(398));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95560), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95578), 1, 2);
      // With four selected rows, the cell spans four lines alongside the resource lines that
      // follow. When no rows are selected, no cell is added.
      if (markedRows.Length != 0)
        pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157762), rowSpan, 1);
      foreach (XmlNode resourceNode in node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(16568)))
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        // This lookup ends with a different string-table fragment than the one used by the summary
        // methods.
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(11992));
        string amountText = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12020));
        // The amount is parsed before the type check, so non-numeric amount text throws even for a
        // resource that would not be written.
        decimal amount = Convert.ToDecimal(amountText == "" ? TextResources.StringTable.FdcRghE1Rx(704) : amountText);
        // Only resources whose lowercased type attribute equals one string-table text produce a
        // line. All others add no cells.
        if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95596)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12800))
        {
          if (rows.Length != 0)
          {
            // The first two table columns are joined with no separator into one left-aligned
            // 8-wide cell.
            pdfGenerate.AddToCell2_Left(rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString() + rows[0][TextResources.StringTable.FdcRghE1Rx(1916)].ToString(), 1, 8);
            pdfGenerate.AddToCell2(rows[0][TextResources.StringTable.FdcRghE1Rx(444)].ToString());
            // The amount cell shows the raw attribute text, while the products below use the
            // parsed value.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amountText), 1, 2);
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            // A second attribute decides which pair of cells receives the price and the price ×
            // amount. On a match, the two single-width cells are filled and the two double-width
            // cells are left blank; otherwise the single cells are blank and the double cells are
            // filled. With price 12.345 and amount 2, the cells show 12.35 and 24.69.
            if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(94556)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12034))
            {
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 2);
              pdfGenerate.AddToCell2_Right("", 1, 2);
            }
            else
            {
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
            }
          }
          else
          {
            // When the id finds no table row, the same seven cells are written empty, so each
            // resource of the matching type still fills a complete line.
            pdfGenerate.AddToCell2_Left("", 1, 8);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 2);
          }
        }
      }
      // The closing line reads three attributes of the item node itself, which must therefore be
      // an XmlElement.
      XmlElement item = (XmlElement) node;
      decimal totalValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)));
      decimal quantity = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)));
      decimal unitValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)));
      // A zero quantity gives 0 instead of throwing DivideByZeroException. For example, a total of
      // 100 and quantity 8 give 12.5, and with a unit value of 20 the first cell shows 7.5 and the
      // second 12.5. With quantity 0, the cells show 20 and 0.
      if (quantity != 0)
        totalValue /= quantity;
      else
        totalValue = 0;
      // The closing line has a 12-wide label, a default-width label, the difference, a 2-wide
      // label and the per-unit total.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95626), 1, 12);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522));
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitValue - totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
    }

    /// <summary>
    /// Performs the same detail steps as WriteResourceDetails for items with the second local name.
    /// Only the XPath of the optional child and of the resource nodes differ. Here the amount is
    /// parsed before the table lookup, which changes no output.
    /// </summary>
    private static void WriteMeasureResourceDetails(XmlNode node, DataView resources, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      int rowSpan = 3;
      DataRow[] markedRows = new DataRow[0];
      // The optional child for this variant uses its own XPath, but the row filter applied
      // afterwards is the same as in the other variants.
      if (node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(15876)) != null)
      {
        DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(15876)).OuterXml);
        if (dataSet.Tables.Count != 0)
        {
          markedRows = dataSet.Tables[0].Select(TextResources.StringTable.FdcRghE1Rx(157972));
          rowSpan = markedRows.Length;
        }
      }
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95500), 1, 9);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1588));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1596), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(384));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(398));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95560), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95578), 1, 2);
      if (markedRows.Length != 0)
        pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157762), rowSpan, 1);
      foreach (XmlNode resourceNode in node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(157720)))
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        string amountText = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12020));
        decimal amount = Convert.ToDecimal(amountText == "" ? TextResources.StringTable.FdcRghE1Rx(704) : amountText);
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(11992));
        // The type test and the column-pair choice below use the same attributes and texts as in
        // WriteResourceDetails.
        if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95596)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12800))
        {
          if (rows.Length != 0)
          {
            pdfGenerate.AddToCell2_Left(rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString() + rows[0][TextResources.StringTable.FdcRghE1Rx(1916)].ToString(), 1, 8);
            pdfGenerate.AddToCell2(rows[0][TextResources.StringTable.FdcRghE1Rx(444)].ToString());
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amountText), 1, 2);
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(94556)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12034))
            {
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 2);
              pdfGenerate.AddToCell2_Right("", 1, 2);
            }
            else
            {
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
            }
          }
          else
          {
            // As in the first variant, a missing table row still yields seven empty cells.
            pdfGenerate.AddToCell2_Left("", 1, 8);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 2);
          }
        }
      }
      XmlElement item = (XmlElement) node;
      // The closing line uses the same three item attributes and the same zero-quantity rule as
      // the first variant.
      decimal totalValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)));
      decimal quantity = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)));
      decimal unitValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)));
      if (quantity != 0)
        totalValue /= quantity;
      else
        totalValue = 0;
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95626), 1, 12);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522));
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitValue - totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
    }

    /// <summary>
    /// Detail block for items with the third local name. It has its own XPath for the optional
    /// child and for resources, and otherwise runs the same steps as the other two detail methods.
    /// </summary>
    private static void WriteOtherResourceDetails(XmlNode node, DataView resources, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      int rowSpan = 3;
      DataRow[] markedRows = new DataRow[0];
      // If this child is missing, or converts to a DataSet with no tables, no tall cell is
      // written.
      if (node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(158002)) != null)
      {
        DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(158002)).OuterXml);
        if (dataSet.Tables.Count != 0)
        {
          markedRows = dataSet.Tables[0].Select(TextResources.StringTable.FdcRghE1Rx(157972));
          rowSpan = markedRows.Length;
        }
      }
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95500), 1, 9);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1588));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1596), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(384));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(398));
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95560), 1, 2);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95578), 1, 2);
      if (markedRows.Length != 0)
        pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(157762), rowSpan, 1);
      foreach (XmlNode resourceNode in node.SelectNodes(TextResources.StringTable.FdcRghE1Rx(157892)))
      {
        XmlElement resource = (XmlElement) resourceNode;
        string resourceId = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(11960));
        string amountText = resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(12020));
        decimal amount = Convert.ToDecimal(amountText == "" ? TextResources.StringTable.FdcRghE1Rx(704) : amountText);
        DataRow[] rows = resources.Table.Select(TextResources.StringTable.FdcRghE1Rx(11974) + resourceId + TextResources.StringTable.FdcRghE1Rx(11992));
        // Resources whose lowercased type attribute does not match produce no cells, as in the
        // other variants.
        if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(95596)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12800))
        {
          if (rows.Length != 0)
          {
            pdfGenerate.AddToCell2_Left(rows[0][TextResources.StringTable.FdcRghE1Rx(1902)].ToString() + rows[0][TextResources.StringTable.FdcRghE1Rx(1916)].ToString(), 1, 8);
            pdfGenerate.AddToCell2(rows[0][TextResources.StringTable.FdcRghE1Rx(444)].ToString());
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amountText), 1, 2);
            decimal price = Convert.ToDecimal(rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString() == "" ? TextResources.StringTable.FdcRghE1Rx(704) : rows[0][TextResources.StringTable.FdcRghE1Rx(460)].ToString());
            if (resource.GetAttribute(TextResources.StringTable.FdcRghE1Rx(94556)).ToLower() == TextResources.StringTable.FdcRghE1Rx(12034))
            {
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 2);
              pdfGenerate.AddToCell2_Right("", 1, 2);
            }
            else
            {
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right("", 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
            }
          }
          else
          {
            pdfGenerate.AddToCell2_Left("", 1, 8);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 2);
          }
        }
      }
      XmlElement item = (XmlElement) node;
      decimal totalValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5686)));
      decimal quantity = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452)));
      decimal unitValue = Convert.ToDecimal(item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(17392)));
      // A zero quantity sets the per-unit total to 0, so the difference cell then shows the unit
      // value unchanged.
      if (quantity != 0)
        totalValue /= quantity;
      else
        totalValue = 0;
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95626), 1, 12);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522));
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitValue - totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(10522), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
    }

    /// <summary>
    /// Writes all lines for one item into the table currently being built through pdfGenerate, in
    /// the order the shared static state requires. It resets the totals, writes the header, stores
    /// the value for the value row, and writes the cost grid and subtotal. It then writes the
    /// summary, value line and detail block chosen by local name. It returns true on every path;
    /// parse and cast exceptions propagate to the caller.
    /// </summary>
    private static bool WriteItemTable(XmlNode node, DataView resources, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      // The totals are zeroed before any cost line is written, so the subtotal of this item
      // excludes earlier items.
      firstCostTotal = 0;
      secondCostTotal = 0;
      thirdCostTotal = 0;
      fourthCostTotal = 0;
      fifthCostTotal = 0;
      XmlElement item = (XmlElement) node;
      WriteItemHeader(item, pdfGenerate);
      // The same attribute is read by the report methods to skip items whose value is zero.
      currentItemValue = item.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662));
      // This 18-wide cell fills a whole line between the header and the cost grid.
      pdfGenerate.AddToCell2(TextResources.StringTable.FdcRghE1Rx(95640), 1, 18);
      WriteCostColumnHeaders(pdfGenerate);
      XmlNode costRows = null;
      // The container of cost lines depends on the local name. If the XPath finds nothing, or the
      // name matches none of the three, costRows stays null and no cost lines are written. The
      // subtotal then shows the zeros set above.
      if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(582))
        costRows = node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(12584));
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141994))
        costRows = node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(15896));
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
        costRows = node.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(158068));
      if (costRows != null)
      {
        // Every child of the container is cast to XmlElement, so a comment or text child would
        // throw InvalidCastException.
        foreach (XmlNode costRow in costRows.ChildNodes)
          WriteCostDetailRow((XmlElement) costRow, pdfGenerate, globalCache);
      }
      WriteCostSubtotalRow(pdfGenerate);
      // For a local name outside the three, no summary and no detail block are written, but the
      // value line is.
      if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(582))
        WriteResourceSummary(item, node, resources, pdfGenerate);
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141994))
        WriteMeasureResourceSummary(item, node, resources, pdfGenerate);
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
        WriteOtherResourceSummary(item, node, resources, pdfGenerate);
      WriteItemValueRow(pdfGenerate);
      // The detail block comes after the value line and is chosen by the same local-name test as
      // the summary.
      if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(582))
        WriteResourceDetails(node, resources, pdfGenerate, globalCache);
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141994))
        WriteMeasureResourceDetails(node, resources, pdfGenerate, globalCache);
      else if (node.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
        WriteOtherResourceDetails(node, resources, pdfGenerate, globalCache);
      return true;
    }

    /// <summary>
    /// Writes one page per item into a new section, flushing that section into the document as it
    /// goes. Each item passing its group's filter gets its own 18-column table, followed by a
    /// borderless trailing cell and a new section page. The groups are walked in the order of the
    /// XPaths for the first group, the group of third-name items, and the third group.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteChapterReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      // The section is created in the current globalCache.chap. That chapter is then passed to
      // AddInChapter and replaced with a new chapter numbered 1.
      Section section = pdfGenerate.CreateSection(TextResources.StringTable.FdcRghE1Rx(115652), 1, globalCache.chap);
      pdfGenerate.AddInChapter(globalCache.chap, true);
      globalCache.chap = new iTextSharp.text.Chapter(1);
      // The title is set at 18 pt with a style argument of 1. The following line is set at 9 pt
      // and combines a label with globalCache.strDwgcMC.
      pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(944)), section);
      pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, TextResources.StringTable.FdcRghE1Rx(524) + globalCache.strDwgcMC), section);
      // There are 18 equal relative widths, so each column gets the same share. The spans used by
      // the helpers are counted against these 18 columns.
      float[] widths = new float[18]
      {
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      // This counter counts first-group children that get a table or are containers, and every
      // 50th one triggers a flush.
      int num = 0;
      // The node at this XPath is converted to a DataSet, whose first table's default view is the
      // resource lookup for every item. A missing node makes the OuterXml access throw
      // NullReferenceException. A DataSet with no tables leaves only the title lines in the
      // section.
      DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(15010)).OuterXml);
      if (dataSet.Tables.Count != 0)
      {
        DataView dataView = dataSet.Tables[0].DefaultView;
        
        XmlNode xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(5794));
        // Children with one local name are containers, and each of their non-empty children gets a
        // table. Any other child that has children gets a table directly. Empty non-container
        // children are skipped without counting.
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(5820))
          {
            foreach (XmlNode childNode2 in childNode.ChildNodes)
            {
              if (childNode2.ChildNodes.Count != 0)
              {
                // Cells are added through pdfGenerate, not through pdfTable. The table is added to
                // the section only after WriteItemTable and the trailing cell.
                PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
                ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
                PdfReportWriter.WriteItemTable(childNode2, dataView, pdfGenerate, doc_Xm_One_GC);
                // A borderless trailing cell with a span of 20 is written after the item's lines
                // and before the table goes into the section.
                pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
                pdfGenerate.AddInSection(pdfTable, section);
                pdfGenerate.NewSectionPage(section);
              }
            }
          }
          else if (childNode.ChildNodes.Count == 0)
            continue;
          else
          {
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
            ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
            PdfReportWriter.WriteItemTable(childNode, dataView, pdfGenerate, doc_Xm_One_GC);
            pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
          }
          ++num;
          // On each 50th count, every element in the section is added to pdfGenerate.document, the
          // section is cleared, and GC.Collect runs. With 120 counted children, this happens after
          // the 50th and 100th, and the last 20 stay in the section until a flush in the loops
          // below.
          if (num % 50 == 0)
          {
            foreach (object element in section)
              pdfGenerate.document.Add((IElement) element);
            (section).Clear();
            GC.Collect();
          }
        }
        
        // In the second group, only children with the third local name and a non-zero value get a
        // table. The flush at the end runs for every child except those skipped by the zero test,
        // since continue jumps past it.
        xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(156754));
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
          {
            XmlElement xmlBuildingItem = (XmlElement) childNode;
            // An empty value uses the string-table default. Non-numeric text makes
            // Convert.ToDecimal throw FormatException.
            decimal num3 = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
            if (num3 == 0)
              continue;
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
            ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
            PdfReportWriter.WriteItemTable(xmlBuildingItem, dataView, pdfGenerate, doc_Xm_One_GC);
            pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
          }
          foreach (object element in section)
            pdfGenerate.document.Add((IElement) element);
          (section).Clear();
        }
        
        // In the third group, containers with one local name contribute each child whose value is
        // non-zero. Other children are written when their own value is non-zero. The flush runs
        // after each child unless the direct-child zero test skipped it.
        xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(5860));
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(5896))
          {
            foreach (XmlNode childNode2 in childNode.ChildNodes)
            {
              XmlElement xmlBuildingItem = (XmlElement) childNode2;
              decimal num3 = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
              if (num3 != 0)
              {
                PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
                ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
                PdfReportWriter.WriteItemTable(childNode2, dataView, pdfGenerate, doc_Xm_One_GC);
                pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
                pdfGenerate.AddInSection(pdfTable, section);
                pdfGenerate.NewSectionPage(section);
              }
            }
          }
          else
          {
            XmlElement xmlBuildingItem = (XmlElement) childNode;
            // Direct children are cast to XmlElement before their value is read, so a non-element
            // child would throw InvalidCastException.
            decimal num3 = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
            if (num3 == 0)
              continue;
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
            ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
            PdfReportWriter.WriteItemTable(xmlBuildingItem, dataView, pdfGenerate, doc_Xm_One_GC);
            pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
          }
          foreach (object element in section)
            pdfGenerate.document.Add((IElement) element);
          (section).Clear();
        }
      }
      // globalCache.chap is replaced with a new chapter numbered 1 once the items are written.
      globalCache.chap = new iTextSharp.text.Chapter(1);
    }

    /// <summary>
    /// Writes every item of all three groups consecutively into one 18-column table inside a single
    /// section, after a title and a descriptive line. The table is added and a new page started
    /// only at the end. Unlike WriteChapterReport, it does not call AddInChapter, replace
    /// globalCache.chap, flush the section or call GC.Collect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteGclZhdj_BD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      Section section = pdfGenerate.CreateSection(TextResources.StringTable.FdcRghE1Rx(115680), 1, globalCache.chap);

      pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(944)), section);

      pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
      // The descriptive line is a label phrase plus a chunk made of strXMMC, strDwgcMC and strXMMC
      // joined by two string-table separators.
      Phrase phrase = pdfGenerate.CreatePhrase(TextResources.StringTable.FdcRghE1Rx(524));
      Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + TextResources.StringTable.FdcRghE1Rx(2036) + globalCache.strDwgcMC + TextResources.StringTable.FdcRghE1Rx(2386) + globalCache.strXMMC);
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

      float[] widths = new float[18]
      {
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      // A single table receives the cells of every item. Each item's lines follow the previous
      // item's trailing borderless cell.
      PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, widths);
      DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(15010)).OuterXml);
      if (dataSet.Tables.Count != 0)
      {
        DataView dataView = dataSet.Tables[0].DefaultView;
        
        XmlNode xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(5794));
        // The first group uses the same container rule as WriteChapterReport, and items get no
        // value filter.
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(5820))
          {
            foreach (XmlNode childNode2 in childNode.ChildNodes)
            {
              if (childNode2.ChildNodes.Count != 0)
              {
                ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
                PdfReportWriter.WriteItemTable(childNode2, dataView, pdfGenerate, doc_Xm_One_GC);
                pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
              }
            }
          }
          else if (childNode.ChildNodes.Count != 0)
          {
            ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
            PdfReportWriter.WriteItemTable(childNode, dataView, pdfGenerate, doc_Xm_One_GC);
            pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
          }
        }
        
        // In the second walked group, both container children and direct children must have a
        // non-zero value to be written.
        xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(5860));
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(5896))
          {
            foreach (XmlNode childNode2 in childNode.ChildNodes)
            {
              XmlElement xmlBuildingItem = (XmlElement) childNode2;
              decimal num = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
              if (num != 0)
              {
                ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
                PdfReportWriter.WriteItemTable(childNode2, dataView, pdfGenerate, doc_Xm_One_GC);
                pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
              }
            }
          }
          else
          {
            XmlElement xmlBuildingItem = (XmlElement) childNode;
            decimal num = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
            if (num != 0)
            {
              ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
              PdfReportWriter.WriteItemTable(childNode, dataView, pdfGenerate, doc_Xm_One_GC);
              pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
            }
          }
        }
        
        // The last group contributes only children with the third local name and a non-zero value.
        // Other children are ignored.
        xmlBuildingItems = globalCache.doc_temp.SelectSingleNode(TextResources.StringTable.FdcRghE1Rx(156754));
        foreach (XmlNode childNode in xmlBuildingItems.ChildNodes)
        {
          if (childNode.LocalName == TextResources.StringTable.FdcRghE1Rx(141462))
          {
            XmlElement xmlBuildingItem = (XmlElement) childNode;
            decimal num = Convert.ToDecimal(xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)) == "" ? TextResources.StringTable.FdcRghE1Rx(704) : xmlBuildingItem.GetAttribute(TextResources.StringTable.FdcRghE1Rx(5662)));
            if (num != 0)
            {
              ElvaLio.GlobalCache doc_Xm_One_GC = globalCache;
              PdfReportWriter.WriteItemTable(xmlBuildingItem, dataView, pdfGenerate, doc_Xm_One_GC);
              pdfGenerate.AddToCell2_NoBoard(TextResources.StringTable.FdcRghE1Rx(15224), 1, 20);
            }
          }
        }
      }
      // The table is added and a page started even when the DataSet had no tables, in which case
      // it holds no item cells.
      pdfGenerate.AddInSection(pdfTable, section);
      pdfGenerate.NewSectionPage(section);
    }

  }
}
