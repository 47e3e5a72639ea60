/*
 * Builds one PDF section from cached XML. The section gets a bold heading, then a sentence
 * followed by the project name and number read from /Root/Value. Next comes a six-column table: a
 * header row at row 0, then one row for each child of /Root/Tables/DetectData. The font is set
 * before each create call because the generator applies the font that is current when it builds
 * text.
 */
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using System.Resources;
using System.Reflection;   // ⍝15
using iTextSharp.text;   // ⍝16
using iTextSharp.text.pdf;   // ⍝17

namespace PdfSections   // ⍝67
{
  class DetectSummaryWriter
  {
    [MethodImpl(MethodImplOptions.NoInlining)]   // ⍝69
    static   // ⍝70
    
    private   // ⍝71
    PdfPTable CreateDetectTable(PDFGenerate i) // ⍝72
    {
      i.SetFont(BaseFont.HELVETICA, 9.0F, 1);   // ⍝73
      // There is one relative width per column, six in all, to match the column count passed on
      // the next line.
      float[] m = new float[6] {2.0F, 7.0F, 1.0F, 1.0F, 1.0F, 1.0F};   // ⍝75
      PdfPTable t = i.CreatePDFTable(6, m);   // ⍝76

      // The header fills row 0, so data rows must start at 1.
      i.AddToCell2("\x8bd7\x9a8c\x6821\x9a8c\x5907\x6ce8<br/>\x5747\x8981\x6570\x636e", 0, 0, 1, 1, 1);   // ⍝78
      i.AddToCell2("", 0, 1, 1, 1, 1);   // ⍝79
      i.AddToCell2("\x6807\x51c6\x503c", 0, 2, 1, 1, 1);   // ⍝80
      i.AddToCell2("\x5355\x4f4d", 0, 3, 1, 1, 1);   // ⍝81
      i.AddToCell2("\x5b9e\x9645\x68c0\x9a8c\x7ed3\x679c", 0, 4, 1, 1, 1);   // ⍝82
      i.AddToCell2("\x5224\x5b9a\x7ed3\x679c", 0, 5, 1, 1, 1);   // ⍝83
      return t;   // ⍝84
    }

    [MethodImpl(MethodImplOptions.NoInlining)]   // ⍝86
    static   // ⍝87
    
    private   // ⍝88
    void AddDetectRow(PDFGenerate i, XmlElement n, int row) // ⍝89
    {
      // Sets its own font, so each row uses 10pt whatever the caller set.
      i.SetFont(BaseFont.HELVETICA, 10.0F);   // ⍝90

      // GetAttribute returns an empty string for a missing attribute, so such a cell comes out
      // blank.
      i.AddToCell2(n.GetAttribute("itemname"), row, 0, 1, 1, 0, 1);   // ⍝92
      i.AddToCell2(n.GetAttribute("dwname"), row, 1, 1, 1, 0, 1);   // ⍝93
      i.AddToCell2(n.GetAttribute("jobgoal"), row, 2, 1, 1, 1, 1);   // ⍝94
      i.AddToCell2(n.GetAttribute("symbolname"), row, 3, 1, 1, 2, 1);   // ⍝95
      i.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(n.GetAttribute("apvalue")), row, 4, 1, 1, 2, 1);   // ⍝96
      i.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(n.GetAttribute("ifpassvalue")), row, 5, 1, 1, 2, 1);   // ⍝97
    }

    [MethodImpl(MethodImplOptions.NoInlining)]   // ⍝100
    static   // ⍝101
    
    public   // ⍝102
    void WriteDetectSummary(PDFGenerate i, ElvaLio.GlobalCache cache) // ⍝103
    {
      int tn = 1;   // ⍝104
      var s = i.CreateSection("\x68c0\x9a8c\x9879\x76ee\x6c47\x603b", 1, cache.chap);   // ⍝105

      i.SetFont(BaseFont.HELVETICA_BOLD, 16.0F, 1);   // ⍝107
      i.AddInSection(i.CreateParagraph(1, "\x68c0\x9a8c\x9879\x76ee\x6c47\x603b"), s);   // ⍝108

      i.SetFont(BaseFont.HELVETICA_BOLD, 12.0F, 1);   // ⍝110


      var p1 = i.CreatePhrase("\x4ee5\x4e0b\x8868\x683c\x4e3a\x672c\x9879\x76ee\x7ecf\x68c0\x6d4b\x5e76\x5224\x5b9a\x7684\x68c0\x9a8c\x7ed3\x679c\x3002");   // ⍝112

      i.SetFont(BaseFont.HELVETICA, 12.0F);   // ⍝114
      // /Root/Value must exist as an element, or xn is null and the next line throws.
      XmlNode n = cache.ReadNode("/Root/Value");   // ⍝115
      var xn = n as XmlElement;   // ⍝116

      var c1 = i.CreateChunk(xn.GetAttribute("projectname") + " (" + xn.GetAttribute("projectno") + ") ");   // ⍝120

      i.AddInSection(i.AddChunk(p1, c1), s);   // ⍝123

      var d = CreateDetectTable(i);   // ⍝125
      i.SetFont(BaseFont.HELVETICA, 9.0F);   // ⍝126

      n = cache.ReadNode("/Root/Tables/DetectData");   // ⍝128
      // With no DetectData node, or with zero children (k02 = -1), the table keeps only its
      // header.
      if (n != null)   // ⍝129
      {
        {   // ⍝130
          int k01 = 0, k02 = n.ChildNodes.Count - 1;   // ⍝130
          for (; k01 <= k02; ++k01)   // ⍝130
          {
            // Every child must be an element, because "as" gives null for text or comment nodes;
            // for example, the third child lands on row 3.
            AddDetectRow(i, n.ChildNodes[k01] as XmlElement, tn);   // ⍝131
            tn++;   // ⍝132
          }
        }
      }
      i.AddInSection(d, s);   // ⍝136
      // The section was created under cache.chap, so the chapter is added only after the section
      // is complete.
      i.AddInChapter(cache.chap, true);   // ⍝137
    }
  }   // ⍝138
}   // ⍝139
