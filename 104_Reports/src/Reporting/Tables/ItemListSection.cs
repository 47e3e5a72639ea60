/*
 * Builds a second 专业汇总表 section: a title, project paragraphs and a 15-column table whose header
 * row repeats on each PDF page. WriteItemSection writes one row for each Form1 element under
 * enjoyscm/查看商务标/专业汇总表 in p.doc_temp. Four text attributes are written as they are, and ten amount
 * attributes go through PDFGenerate.ConvertJE. Body cells are written through o after the header
 * table is created and before it is added to the section, which is then passed to NewSectionPage.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using Xml=System.Xml;

namespace Reporting.Tables
{
    class ItemListSection
    {
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            o.SetFont(BaseFont.STSONG, 9f, 1);
            float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(15, widths);
            // Marks one header row, so iTextSharp repeats it at the top of each page the table
            // spills onto.
            table.HeaderRows = 1;
            o.AddToCell2("编码");
            o.AddToCell2("专业名称");
            o.AddToCell2("合价(元)");
            o.AddToCell2("其中：暂估价(元)");
            // Five nested two-column groups follow, each with a title cell placed with 1, 2 and
            // two sub-headings. With the four single labels and 备注, that gives 4 + 5×2 + 1 = 15,
            // matching the column count.
            widths = new float[] { 2f, 2f };
            PdfPTable one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("管理费", 1, 2));
            one6.AddCell(o.CreateCell2("其中：安全生产费"));
            one6.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(one6, 1, 2);
            // widths and one6 are reassigned for a group only after the previous group has been
            // passed to o.AddToCell2.
            widths = new float[] { 2f, 2f };
            one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("规费", 1, 2));
            one6.AddCell(o.CreateCell2("其中：安全文明施工费"));
            one6.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(one6, 1, 2);
            widths = new float[] { 2f, 2f };
            one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("其他项目费", 1, 2));
            one6.AddCell(o.CreateCell2("其中：安全文明施工费"));
            one6.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(one6, 1, 2);
            widths = new float[] { 2f, 2f };
            one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("人工费", 1, 2));
            one6.AddCell(o.CreateCell2("其中：安全生产费"));
            one6.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(one6, 1, 2);
            widths = new float[] { 2f, 2f };
            one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("分部分项", 1, 2));
            one6.AddCell(o.CreateCell2("其中：安全文明施工费"));
            one6.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(one6, 1, 2);
            o.AddToCell2("备注");
            return table;
        }
        public static void WriteItemSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section sub1 = o.CreateSection("专业汇总表", 1, p.chap);
            o.SetFont(BaseFont.STSONG, 18f, 1);
            o.AddInSection(o.CreateParagraph(1, "专业汇总表"), sub1);
            o.SetFont(BaseFont.STSONG, 9f);
            o.AddInSection(o.CreateParagraph(0, "工程名称:"), sub1);
            // Joins three lines with CRLF: the location from strDwgcMC, the area label with
            // strDwgcBH, and fixed structural text followed by strXMMC.
            o.AddInSection(o.CreateParagraph(0, "工程地点:" + p.strDwgcMC + "\r\n" + "建筑面积:" + p.strDwgcBH + "\r\n" + "8层框架结构,平方米" + p.strXMMC), sub1);
            o.AddInSection(o.CreateParagraph(0, "工程名称:"), sub1);
            PdfPTable one3 = CreateHeaderTable(o, p);
            o.SetFont(BaseFont.STSONG, 9f);
            DataSet ds = PDFCommon.ConvertXMLToDataSet(p.doc_temp.SelectSingleNode("enjoyscm/查看商务标/专业汇总表").OuterXml);
            // SelectNodes yields an empty list when nothing matches, so in that case the table
            // holds only its header.
            Xml.XmlNodeList nodeList = p.doc_temp.SelectNodes("enjoyscm/查看商务标/专业汇总表/Form1");
            foreach (Xml.XmlNode childNode in nodeList)
            {
                Xml.XmlElement enterpriseNode = (Xml.XmlElement)childNode;
                // GetAttribute returns an empty string for a missing attribute, so an absent value
                // produces empty text rather than an error.
                o.AddToCell2(enterpriseNode.GetAttribute("编号"), 1, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(enterpriseNode.GetAttribute("SEQNoUnique"), 0, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(enterpriseNode.GetAttribute("DX单项标名称"), 0, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(enterpriseNode.GetAttribute("预算合价"), 0, PDFCommon.ConvertIntAlign(1), 1, 1);
                // The remaining ten cells are amounts converted by ConvertJE. In attribute order,
                // they fill the ten sub-heading columns of the five nested groups.
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("GL_AQSCF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("GL_AQSCRGF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("GL_RGF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("CS_AQWMFJSF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("CS_AQSCFJSF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("CS_RGF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("DTXM_AQSCF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("DTXM_RGF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("RGF2")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("FBFXFXXJine")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
                o.AddToCell2(PDFGenerate.ConvertJE(enterpriseNode.GetAttribute("FBFXFXXRGF")), 2, PDFCommon.ConvertIntAlign(1), 1, 1);
            }
            // The table is placed in the section only after all rows have been written.
            o.AddInSection(one3, sub1);
            o.NewSectionPage(sub1);
        }
    }
}
