/*
 * Builds a four-column PDF table for an item tree and fills it by walking an XML element and its
 * descendants depth-first. CreateHeaderTable sets the font and writes the four header cells
 * through pdfGenerate, not through the table it returns. AddItemRows then writes four cells for
 * each accepted element, so every four cells form one row. For each element it checks a type
 * attribute against nine accepted values and skips one excluded case. It maps the type to a
 * display label and recurses into the element's children.
 */
using System;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;

namespace PdfReports2
{
  public partial class DwgcReport
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
    {
      // Four relative widths, one per header cell below; the second column is five times as wide
      // as the first.
      float[] widths = new float[4]{ 1f, 5f, 2f, 2f };
      PdfPTable pdfPtable = pdfGenerate.CreatePDFTable(4, widths);
      // In iTextSharp, HeaderRows = 1 repeats the first row on every page the table spans.
      pdfPtable.HeaderRows = 1;
      pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1722));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(105636));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1882));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1742));
      return pdfPtable;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddItemRows(PDFGenerate pdfGenerate, XmlElement element)
    {
      // Accepted values of the type attribute. An element whose type is not listed writes no row,
      // but its children are still visited by the loop at the end.
      string[] strArray = new string[9]
      {
        ResourceStrings.StringLookup.GetString(2296),
        ResourceStrings.StringLookup.GetString(2382),
        ResourceStrings.StringLookup.GetString(2388),
        ResourceStrings.StringLookup.GetString(2484),
        ResourceStrings.StringLookup.GetString(5274),
        ResourceStrings.StringLookup.GetString(5256),
        ResourceStrings.StringLookup.GetString(5268),
        ResourceStrings.StringLookup.GetString(6004),
        ResourceStrings.StringLookup.GetString(51330)
      };
      // Stays empty if no branch below matches, in which case an empty label cell is written.
      string text = "";
      if (Array.IndexOf<string>(strArray, element.GetAttribute(ResourceStrings.StringLookup.GetString(98444))) >= 0)
      {
        // The row is skipped only when the type equals the 2836 string and the 100462 attribute
        // contains either the 109906 or the 301906 string.
        if (!(element.GetAttribute(ResourceStrings.StringLookup.GetString(98444)).ToString() == ResourceStrings.StringLookup.GetString(2836)) || !element.GetAttribute(ResourceStrings.StringLookup.GetString(100462)).ToString().Contains(ResourceStrings.StringLookup.GetString(109906)) && !element.GetAttribute(ResourceStrings.StringLookup.GetString(100462)).ToString().Contains(ResourceStrings.StringLookup.GetString(301906)))
        {
          string attribute = element.GetAttribute(ResourceStrings.StringLookup.GetString(98444));
          // The hash narrows the candidates, and each branch then compares the exact string, so a
          // hash collision cannot pick the wrong label.
          uint stringHash = StringHasher.ComputeStringHash(attribute);
          if (stringHash <= 856466825U)
          {
            if (stringHash != 418063755U)
            {
              if (stringHash != 806133968U)
              {
                if (stringHash != 822911587U)
                {
                  // Each accepted type maps to a label string. For example, type 5256 gives label
                  // 2484, and type 2484 gives label 5040.
                  if (stringHash == 856466825U && attribute == ResourceStrings.StringLookup.GetString(5256))
                    text = ResourceStrings.StringLookup.GetString(2484);
                }
                else if (attribute == ResourceStrings.StringLookup.GetString(2484))
                  text = ResourceStrings.StringLookup.GetString(5040);
              }
              else if (attribute == ResourceStrings.StringLookup.GetString(5274))
                text = ResourceStrings.StringLookup.GetString(2388);
            }
            else if (attribute == ResourceStrings.StringLookup.GetString(6004))
              text = ResourceStrings.StringLookup.GetString(5256);
          }
          else if (stringHash <= 906799682U)
          {
            if (stringHash != 873244444U)
            {
              if (stringHash == 906799682U && attribute == ResourceStrings.StringLookup.GetString(2388))
                text = ResourceStrings.StringLookup.GetString(2382);
            }
            else if (attribute == ResourceStrings.StringLookup.GetString(2296))
              text = ResourceStrings.StringLookup.GetString(2296);
          }
          else if (stringHash != 923577301U)
          {
            if (stringHash != 1024243015U)
            {
              // The only case yielding label 5262, which later adds a suffix to the second cell.
              if (stringHash == 2364708844U && attribute == ResourceStrings.StringLookup.GetString(51330))
                text = ResourceStrings.StringLookup.GetString(5262);
            }
            else if (attribute == ResourceStrings.StringLookup.GetString(5268))
              text = ResourceStrings.StringLookup.GetString(5274);
          }
          else if (attribute == ResourceStrings.StringLookup.GetString(2382))
            text = ResourceStrings.StringLookup.GetString(5030);
          // First of the four cells per row, matching the four header columns.
          pdfGenerate.AddToCell2(text);
          // For label 5262 the 100462 attribute gets the 301964 string appended; for all other
          // labels it is written unchanged.
          if (text == ResourceStrings.StringLookup.GetString(5262))
            pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.GetString(100462)) + ResourceStrings.StringLookup.GetString(301964), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
          else
            pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.GetString(100462)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
          // The 103262 attribute passes through ConvertJE and is right-aligned as the third
          // column.
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(103262))), 1, 1);
          pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.GetString(1742)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
        }
      }
      // The recursive call runs before the next sibling, so a child's row appears directly under
      // its parent's row.
      foreach (XmlNode childNode in element.SelectNodes(ResourceStrings.StringLookup.GetString(100494)))
      {
        DwgcReport.AddItemRows(pdfGenerate, (XmlElement) childNode);
      }
    }
  }
}
