/*
 * Renders one PDF section listing level-3 bill items from the cached XML as a ten-column table.
 * AddMaterialSection writes the title and project line, gets the header from CreateHeaderTable,
 * then fills the rows. Cell calls take no table argument and rely on state held by o, so the
 * header must be built before the rows. The table is added to the section before a new page
 * starts.
 */
using System.Xml;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Data.SQLite;
using System.Windows.Forms;

namespace MaterialReports
{
    internal class MaterialListSection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o, ElvaLio.GlobalCache p)
        {
            o.SetFont(o.TianBaoSong, 9, Font.BOLD);
            // Relative widths; the third column, item name, gets three times the serial column's
            // share.
            float[] widths = new float[] { 1, 2, 3, 1, 2, 2, 2, 2, 2, 2 };
            PdfPTable pTable = o.CreatePDFTable(10, widths);
            // Repeats the first row at the top of each page the table spans.
            pTable.HeaderRows = 1;
            PdfPCell pPCell = o.AddToCell2("序");
            o.AddToCell2("编码");
            o.AddToCell2("项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            float[] widths1 = new float[] { 2, 2 };
            PdfPTable pTable1 = o.CreatePDFTable(widths1);
            // Each price group is a nested two-column table: a title cell spanning both columns,
            // over two sub-headers. Added with a span of two, the header totals 5 + 2 + 2 + 1 = 10
            // cells, one full row.
            pTable1.AddCell(o.CreateCell2("暂定价", 1, 2));
            pTable1.AddCell(o.CreateCell2("综合单价"));
            pTable1.AddCell(o.CreateCell2("材料价"));
            o.AddToCell2(pTable1, 1, 2); 
            float[] widths2 = new float[] { 2, 2 };
            pTable1 = o.CreatePDFTable(widths2);
            pTable1.AddCell(o.CreateCell2("确定价", 1, 2));
            pTable1.AddCell(o.CreateCell2("综合单价")); 
            pTable1.AddCell(o.CreateCell2("材料价"));
            o.AddToCell2(pTable1, 1, 2);
            o.AddToCell2("审定综合单价");
            return pTable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMaterialSection(PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section section = o.CreateSection("清单 分部分项工程量清单：一般土建工程(定额套价)", 1, p.chap);
            o.SetFont(o.TianBaoSong, 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "清单 分部分项工程量清单：一般土建工程(定额套价)"), section);

            o.SetFont(o.TianBaoSong, 9);
            Phrase tPhrase = o.CreatePhrase("1.工程名称：");
            Chunk tChunk = o.CreateChunk(p.strDwgcMC + "  " + p.strDwgcBH + "  "); 
            o.AddInSection(o.AddChunk(tPhrase, tChunk), section);

            PdfPTable table = CreateHeaderTable(o, p);
            o.SetFont(o.TianBaoSong, 9);
            // Matches elements at any depth with both attributes set, in document order.
            XmlNodeList nl = p.doc_temp.SelectNodes("//*[@htLevel='3' and @dwggState='1']");
            for (int i = 0; i < nl.Count; i++)
            {
                XmlElement nd_c_Ele = (XmlElement)nl[i];
                // Leaves out items whose cllb is 2 or 3 when treeRightType is 1.
                if ((nd_c_Ele.GetAttribute("cllb") == "3" || nd_c_Ele.GetAttribute("cllb") == "2") && nd_c_Ele.GetAttribute("treeRightType") == "1")
                {
                    continue;
                }
                // Each row adds exactly ten cells to match the header. The provisional price
                // columns stay blank, and dwggdj fills both the unit price and the confirmed
                // composite price columns.
                o.AddToCell2(nd_c_Ele.GetAttribute("changeSeq"));
                o.AddToCell2(nd_c_Ele.GetAttribute("dwggbh"));
                o.AddToCell2(nd_c_Ele.GetAttribute("dwggmc")); 
                o.AddToCell2(nd_c_Ele.GetAttribute("dwggdw"));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggdj")), 1, 1);
                 o.AddToCell2("");
                 o.AddToCell2("");
                 o.AddToCell2(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggdj"))); 
                 o.AddToCell2(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggsbj"))); 
                 o.AddToCell2("");

            }
           
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }
    }
}
