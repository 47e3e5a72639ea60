/*
 * Builds the 报价汇总表 (quotation summary) section of a PDF report from the cached XML document and
 * section details in GlobalCache. WriteDrawingSection adds a bold title and a 招标人 line naming the
 * section. It then gets an eight-column table from CreateTitleTable, fills one row per 报价明细
 * element, and places the table in the section.
 */
using System.Xml;

using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.DataType;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio;
using Alvorio.SECURITY;
using Alvorio.ZTB.Data;

using Alvorio.ZTB.DataManager;
using Alvorio.ZTB.Core.APPLib;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;

using ElvaLio;

namespace Reports
{
    class DrawingPdfWriter
    {
        private const string CellSetting = "";

        private static PdfPTable CreateTitleTable(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.FontName, 9);
            // Relative widths summing to 17, so the name column gets 4/17 of the table width and
            // the number column 1/17.
            float[] widths1 = { 1, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(8, widths1);
            // Marks the first row as the header, so iTextSharp repeats it on every page the table
            // spans.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("投标人代表");
            o.AddToCell2("设备、材料报价");
            o.AddToCell2( "设备、材料税额");
            o.AddToCell2("其中：国内生产部分设备、材料合价");
            o.AddToCell2("优惠条件");
            o.AddToCell2("其他优惠条件");
            o.AddToCell2("备注");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDrawingSection(PDFGenerate o, GlobalCache p)
        {
            Section section = o.CreateSection("报价汇总表",1,p.chap);
            o.SetFont(PDFGenerate.FontName, 18,1);
            o.AddInSection(o.CreateParagraph(1, "报价汇总表"), section);
             o.SetFont(PDFGenerate.FontName, 9);
            Phrase p1=o.CreatePhrase("	招标人：");
            Chunk c1 = o.CreateChunk(p.strDwgcMC + "（标段名称）  " + p.strDwgcBH + "（标段编号） ");
            o.AddInSection(o.AddChunk(p1, c1),section);


            PdfPTable table = CreateTitleTable(o);
            XmlNodeList nodes = p.doc_temp.SelectNodes("root/报价明细");
            // Each element adds exactly eight cells, one per column, which keeps rows aligned;
            // with no matching elements the table holds only the header.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement e = (XmlElement)node;
                o.AddToCell2(e.GetAttribute("序号"));
                o.AddToCell2(e.GetAttribute("投标人代表名称") + "（加盖单位公章）" + e.GetAttribute("签署人"), 0, CellSetting, 1, 1);
                o.AddToCell2(e.GetAttribute("设备材料报价"), 1, CellSetting, 1, 1);

                // These amounts are formatted with ConvertJE and right-aligned, while the
                // quotation in the previous column is written as stored.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("设备材料税额")), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("国内生产部分设备材料合价")), 1, 1);
                o.AddToCell2(e.GetAttribute("优惠条件"), 0, CellSetting, 1, 1);
                o.AddToCell2(e.GetAttribute("其他优惠条件"), 0, CellSetting, 1, 1);
                o.AddToCell2(e.GetAttribute("备注"), 0, CellSetting, 1, 1);
            }
            o.AddInSection(table,section);
            // Called last, once the filled table is already in the section.
            o.NewSectionPage(section);
        }
    }
}
