/*
 * Builds a PDF summary section: a title, a subtitle of strDwgcMC followed by strDwgcBH in
 * parentheses, and a four-column table filled from the TS_XMLB rows of doc_temp. Each section ends
 * with a new page.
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

namespace DrawingReports
{
    partial class DrawingListSection
    {
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
    {
        // Relative widths sum to 7, so the third column gets 3/7 of the width.
        PdfPTable table = o.CreatePDFTable(4, new float[4] {
            1, 2, 3, 1
        });
        table.HeaderRows = 1;
        o.SetFont(Font_Style, 10, 1);
        o.AddToCell2("汇总表");
        o.AddToCell2("预算金额");
        o.AddToCell2("资格预审申请文件编制费");
        o.AddToCell2("备注");
        return table;
    }

    public static void WriteDrawingSection(PDFGenerate o, ElvaLio.GlobalCache s)
    {
        Section section = o.CreateSection("汇总表", 1, s.chap);

        o.SetFont(Font_Style, 18, 1);
        o.AddInSection(o.CreateParagraph(1, "汇总表"), section);

        o.SetFont(Font_Style, 9);
        Phrase p = o.CreatePhrase(" ");
        Chunk cchuck1 = o.CreateChunk(s.strDwgcMC + "(" + s.strDwgcBH + ")");
        o.AddInSection(o.AddChunk(p, cchuck1), section);
        PdfPTable table = CreateSummaryTable(o);
        o.SetFont(Font_Style, 9);
        int count = 1;

        // Each matching row writes its own three cells after any children, and one running count
        // numbers children and parents alike. For example, an H201 row with two children yields 1
        // and 2 for the children, then 3 for the row itself, and the next row gets 4.
        var xmlListNodes = s.doc_temp.SelectNodes("form/row[@xmid='TS_XMLB']");
        foreach (XmlNode aa in xmlListNodes)
        {
            var xmlNode7 = (XmlElement)aa;
            if (xmlNode7.GetAttribute("label") == "H201")
            {
                // Only rows labelled H201 expand their children, and each child writes four cells:
                // number, field7, field8 and the ConvertJE-formatted field5.
                foreach (XmlNode node1 in aa.ChildNodes)
                {
                    var child = (XmlElement)node1;
                    o.AddToCell2((count++).ToString());
                    o.AddToCell2(child.GetAttribute("field7"), 1, "", 1, 1);
                    o.AddToCell2(child.GetAttribute("field8"), 0, "", 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("field5")), 1, 1);
                }
            }

            o.AddToCell2((count++).ToString());
            o.AddToCell2(xmlNode7.GetAttribute("field8"), 0, "", 1, 2);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode7.GetAttribute("field1")), 1, 1);
        }
        o.AddInSection(table, section);
        o.NewSectionPage(section);
    }
    }
}
