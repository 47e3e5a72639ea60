/*
 * Writes the 总工程量清单封面 chapter: a title and project line, then an eight-column table filled from
 * the 项目总工程量清单/单位工程列表 node. AddNodeRows walks that node depth-first, writing each 子目列表 element
 * with AddCell1 and each 子目 element in bold with AddCell2 before descending into it. A shared
 * index gives each row its position. The table and chapter are added only when the node exists.
 */
using iTextSharp;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports.PdfDetail
{
    /// <summary>
    /// 总工程量清单封面
    /// </summary>
    class DetailPdfWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreatePDFTable(PDFGenerate o)
        {
            // The third argument 1 is the same value as iTextSharp Font.BOLD, so the header row is
            // bold.
            o.SetFont("仿宋_GB2312", 10, 1);
            float[] t1 = { 1, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            var tb = o.CreatePDFTable(8, t1);

            // The second and third arguments are the row and column; the header occupies row 0,
            // columns 0 to 7.
            o.AddToCell2("序号", 0, 0, 1, 1, 1);
            o.AddToCell2("编号", 0, 1, 1, 1, 1);
            o.AddToCell2("项目名称", 0, 2, 1, 1, 1);
            o.AddToCell2("单位", 0, 3, 1, 1, 1);
            o.AddToCell2("数量", 0, 4, 1, 1, 1);
            o.AddToCell2("单价", 0, 5, 1, 1, 1);
            o.AddToCell2("金额（元）", 0, 6, 1, 1, 1);
            o.AddToCell2("备注", 0, 7, 1, 1, 1);

            return tb;
        }

        private static void AddCell1(PDFGenerate o, XmlElement n, int i)
        {
            // Regular weight, so 子目列表 rows read differently from the bold 子目 rows written by
            // AddCell2.
            o.SetFont("仿宋_GB2312", 10);
            o.AddToCell2(n.GetAttribute("序号"), i, 0, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("编号"), i, 1, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("名称"), i, 2, 1, 1, 0, 1);

            o.AddToCell2(n.GetAttribute("单位"), i, 3, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("数量"), i, 4, 1, 1, 1, 1);
            o.AddToCell2(PdfWriterDialog.JTQDPDFCreate.StrConvert(n.GetAttribute("单价1")), i, 5, 1, 1, 2, 1);

            o.AddToCell2(PdfWriterDialog.JTQDPDFCreate.StrConvert(n.GetAttribute("合计1")), i, 6, 1, 1, 2, 1);
            string name7 = "";
            // 备注 is used when present; an empty or absent 备注 falls back to 备注1.
            if (string.IsNullOrEmpty(n.GetAttribute("备注")))
                name7 = n.GetAttribute("备注1");
            else
                name7 = n.GetAttribute("备注");
            o.AddToCell2(name7, i, 7, 1, 1, 2, 1);
        }
        private static void AddCell2(PDFGenerate o, XmlElement n, int i)
        {
            // Same columns as AddCell1, but bold and without the 备注1 fallback.
            o.SetFont("仿宋_GB2312", 10, 1);
            o.AddToCell2(n.GetAttribute("序号"), i, 0, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("编号"), i, 1, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("名称"), i, 2, 1, 1, 0, 1);

            o.AddToCell2(n.GetAttribute("单位"), i, 3, 1, 1, 1, 1);
            o.AddToCell2(n.GetAttribute("数量"), i, 4, 1, 1, 1, 1);
            o.AddToCell2(PdfWriterDialog.JTQDPDFCreate.StrConvert(n.GetAttribute("单价1")), i, 5, 1, 1, 2, 1);
            o.AddToCell2(PdfWriterDialog.JTQDPDFCreate.StrConvert(n.GetAttribute("合计1")), i, 6, 1, 1, 2, 1);
            o.AddToCell2(n.GetAttribute("备注"), i, 7, 1, 1, 2, 1);
        }

        public static void WriteDetailChapter(PDFGenerate o, PdfWriterDialog.GlobalCache s)
        {
            int index = 1;
            int total = 50;
            iTextSharp.text.Section sec_zgcqd = o.CreateSection("总工程量清单封面", 1, s.chap);
            o.SetFont("方正黑体_GBK", 16, 1);
            o.AddInSection(o.CreateParagraph(1, "总工程量清单封面"), sec_zgcqd);
            o.SetFont("方正黑体_GBK", 12, 1);
            var chunk1 = o.CreatePhrase("招标项目：");
            o.SetFont("宋体", 12);
            var chunk2 = o.CreateChunk(s.strDwgcMC + "(" + s.strDwgcBH + ")");
            o.AddInSection(o.AddChunk(chunk1, chunk2), sec_zgcqd);
            var tb = CreatePDFTable(o);
            o.SetFont("仿宋_GB2312", 11);


            XmlNode n = s.ReadNode("项目总工程量清单/单位工程列表");
            // When the node is missing, the section holds only the title and project line and is
            // never added to the chapter.
            if (n != null)
            {
                AddNodeRows(ref index, ref total, ref tb, ref sec_zgcqd, ref o, n);
                o.AddInSection(tb, sec_zgcqd);
                o.AddInChapter(s.chap, true);
            }
        }

        protected static void AddNodeRows(ref int index, ref int total, ref iTextSharp.text.pdf.PdfPTable tb, ref iTextSharp.text.Section sec, ref PDFGenerate o, XmlNode n)
        {
           // Index starts at 1 and rises by one per row across all recursion levels, e.g. a 子目
           // with two 子目列表 children takes row 1 and they take rows 2 and 3; text and comment nodes
           // match neither name and are skipped.
           foreach(XmlNode item in n.ChildNodes)
            {
                if (item.LocalName == "子目列表")
                {
                    // 子目列表 elements are written as a single row and are not descended into.
                    AddCell1(o, (XmlElement)item, index);
                    index++;
                }
                else if (item.LocalName == "子目")
                {
                    AddCell2(o, (XmlElement)item, index);
                    index++;
                    // Recursing after the parent's row keeps each 子目 directly above its own
                    // children.
                    AddNodeRows(ref index, ref total, ref tb, ref sec, ref o, item);
                }
            }

            
        }
    }
}
