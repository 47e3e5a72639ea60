/*
 * Builds a PDF section that lists cost items from cached WBS XML in a six-column table, under a
 * large title and a subtitle. CreateComponentTable writes the header, and WriteComponentSection
 * walks the XML in document order, calling WriteGroupRow and WriteItemRow before adding the table
 * to the section.
 */
using System.Xml;
using System.Data.SqlClient;
using System.Data.Sql;
using Alvorio.ZTB.DBLibrary;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.DbPowerLibrary;
using Alvorio.ZTB.BusinessFinance;
using Alvorio.ZTB.BusinessTemplate;
using Alvorio.ZTB.Library;
using Alvorio.ZTB.Context;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core.PvmBusiness;
using System.Xml.Xsl;
using Alvorio.ZTB.Core.ZHHelper;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace ComponentReports
{
    partial class ComponentTableSection
    {
        private static PdfPTable CreateComponentTable(PDFGenerate o)
{
    o.SetFont(Font_Style, 9, 1);
    // Relative widths sum to 16, so the name column gets 6/16 of the width and each other column
    // 2/16.
    float[] widths = new float[6] {
        2,
        6,
        2,
        2,
        2,
        2
    };
    PdfPTable table = o.CreatePDFTable(6, widths);
    // One header row makes iTextSharp repeat the header cells on every page the table spans.
    table.HeaderRows = 1;
    o.AddToCell2("项目编码");
    o.AddToCell2("项目名称");
    o.AddToCell2("计量单位");
    o.AddToCell2("工程量");
    o.AddToCell2("综合单价（元）");
    o.AddToCell2("合价（元）");
    return table;
}

private static void WriteItemRow(PDFGenerate o, XmlElement node, int z)
{
    o.SetFont(Font_Style, 9);
    // Attributes go out as field0, field2, field3, field5, field1, field4 to match the header
    // columns. The last three are formatted by ConvertJE.
    o.AddToCell2(node.GetAttribute("field0"));
    o.AddToCell2_Left(node.GetAttribute("field2"), 1, 1);
    o.AddToCell2(node.GetAttribute("field3"));
    o.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute("field5")), 1, 1);
    o.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute("field1")), 1, 1);
    o.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute("field4")), 1, 1);
}

private static void WriteGroupRow(PDFGenerate o, XmlElement node, int z)
{
    o.SetFont(Font_Style, 9, 1);
    o.AddToCell2(node.GetAttribute("field0"));
    o.AddToCell2_Left(node.GetAttribute("field2"), 1, 5);
}

public static void WriteComponentSection(PDFGenerate o, ElvaLio.GlobalCache s)
{
    int count = 1;
    Section section = o.CreateSection("限额设计指标切割情况表", 1, s.chap);
    o.SetFont(Font_Style, 18, 1);
    o.AddInSection(o.CreateParagraph(1, "限额设计指标切割情况表"), section);
    o.SetFont(Font_Style, 9);
    Phrase p = o.CreatePhrase(" ");
    Chunk cchuck1 = o.CreateChunk(s.strXMMC + "，  " + s.strDwgcMC);
    o.AddInSection(o.AddChunk(p, cchuck1), section);
    PdfPTable table = CreateComponentTable(o);
    o.SetFont(Font_Style, 9);
    // The XPath matches a CB_WBS whose DWGCBH child element (not attribute) equals strDwgcBH, then
    // its WBSZL child whose MC attribute is the given literal. With no match, the table keeps only
    // its header row.
    XmlNode wbs = s.ReadNode("CB_WBS[DWGCBH='" + s.strDwgcBH + "']" + "/WBSZL[@MC='单位工程']");
    if (wbs != null)
    { 
      for (int i = 0; i < wbs.ChildNodes.Count; i++) {
        if (wbs.ChildNodes.Item(i).LocalName == "WBSZL") {
            WriteGroupRow(o, (XmlElement)wbs.ChildNodes.Item(i), count);
            count++;
                foreach (var item in wbs.ChildNodes.Item(i).ChildNodes)
                {       
                   // A nested WBSZL becomes an item row itself, and each of its children becomes
                   // another item row, so only two levels below a group are read.
                   if (((XmlNode)item).LocalName == "ROW") {
                        WriteItemRow(o, (XmlElement)item, count);
                   } else if (((XmlNode)item).LocalName == "WBSZL") {
                        WriteItemRow(o, (XmlElement)item, count);
                        foreach (var i1 in (XmlNode)item) {
                            WriteItemRow(o, (XmlElement)i1, count);
                        }
                    }
                }
            } else if (wbs.ChildNodes.Item(i).LocalName == "ROW") {
                // A ROW directly under the unit-project node gets an item row with no group row
                // before it.
                WriteItemRow(o, (XmlElement)wbs.ChildNodes.Item(i), count);
            }          
        }
    }
        o.AddInSection(table, section);

}
    }
}
