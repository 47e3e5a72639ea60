/*
 * Writes the bidder funding section of the report. It starts a new section with an 18-point
 * heading and a blank paragraph, then adds a line naming the tendering unit with its code in
 * brackets. After that comes a ten-column table with one row per matching row element in the
 * cached XML. CreateTable builds the header, and the rows are filled afterwards through the same
 * PDFGenerate object. The table is then placed in the section and a new section page follows.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports2
{
    public class CbrInfoReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.Instance.GetBaseFont(), 9);
            float[] arrWidth = new float[] { 1, 2, 4, 2, 2, 2, 2, 2, 2, 2 };
            // AddToCell2 takes no table argument, so both the header cells and the data cells
            // reach this table through state held by the PDFGenerate object. CreatePDFTable
            // therefore has to run before any of them.
            PdfPTable table = o.CreatePDFTable(10, arrWidth);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table breaks onto.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("投标人名称");
            o.AddToCell2("注册资金（万元）");
            o.AddToCell2("注册资金币种");
            o.AddToCell2("开户银行账号");
            o.AddToCell2("企业资质");
            o.AddToCell2("安全生产许可证");
            o.AddToCell2("企业资质证书编号");
            o.AddToCell2("安全生产许可证编号");
            o.AddToCell2("备注");


            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("五、投标单位资金信息", 1, globalCache.chap );
            pdfGenerate.SetFont(PDFGenerate.Instance.GetBaseFont(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "五、投标单位资金信息"), section);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ""), section);

            pdfGenerate.SetFont(PDFGenerate.Instance.GetBaseFont(), 9);

            iTextSharp.text.Phrase blast = pdfGenerate.CreatePhrase("招标单位：");
            iTextSharp.text.Chunk end = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(blast, end), section);
            PdfPTable table = CreateTable(pdfGenerate);
            
            // 填充待打印的数据
            XmlNodeList replies = globalCache.doc_temp.SelectNodes("DATA_ROOT/投标单位资金信息/更新时间为空的投标单位/row");
            // Each row writes exactly ten cells, one per column, so the next row starts in the
            // first column. An empty node list leaves the table with only its header.
            for (int i = 0; i < replies.Count; ++i)
            {
                XmlNode reply = replies[i];
                XmlElement replyele = (XmlElement)reply;
                pdfGenerate.AddToCell2(replyele.GetAttribute("SEQ"));
                pdfGenerate.AddToCell2(replyele.GetAttribute("TBUNITNAME"));
                pdfGenerate.AddToCell2_Left(replyele.GetAttribute("ZCZJ") + "(" + replyele.GetAttribute("ZCZJANNAME"), 1, 1);
                pdfGenerate.AddToCell2(replyele.GetAttribute("ZCZJBZCODE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("BANKNO")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("ENTERPRISELEVEL")),1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("SAFELEVEL")),1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("QYZZNO")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("AQSCSCODE")), 1, 1);
                pdfGenerate.AddToCell2_Left(replyele.GetAttribute("MEMO"), 1, 1);

            }
            // The table is added only after all rows are written, so the section receives it
            // complete.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
