//DWGC
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using PdfWriterDialog;

namespace ZB
{
    /// <summary>
    /// Builds the 投标报价一览表 section of a bid PDF from the kb_tbjgk_1 rows in globalCache.doc_temp, in
    /// one of two layouts. Each public writer opens a section under globalCache.chap, prints the
    /// heading and a 工程名称/合同估算价 line, and then calls GetTable2 for an eight-column table whose
    /// header is already filled. It then resets the font on the shared pdfGenerate and appends body
    /// rows through pdfGenerate's cell methods, which take no table argument. Last, it adds the
    /// table to the section and calls NewSectionPage. WriteDWGC_New copies XML attribute values row
    /// by row, while WriteDWGC writes a numbered A.n outline whose cells are mostly blank.
    /// </summary>
    public class DwgcDocumentWriter
    {
        //分包信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetTable2(PDFGenerate pdfGenerate)
        {
            // Eight column widths totalling 18 units, so the project-name column gets five
            // eighteenths of the table width and the first column one eighteenth.
            float[] widths2 = new float[8] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(8, widths2);
            // One header row means iTextSharp repeats this header whenever the table breaks across
            // pages, nested 合计 table included.
            table2.HeaderRows = 1;//表头设置
            // Style 1 is iTextSharp's BOLD. The font stays set on pdfGenerate after this method
            // returns, which is why both callers call SetFont again before writing body rows.
            pdfGenerate.SetFont("黑体", 9f, 1);
            pdfGenerate.AddToCell2("序\r\n号");
            pdfGenerate.AddToCell2("专业分包\r\n工程名称");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("分包金额\r\n（元）");
            pdfGenerate.AddToCell2("占投标报价比例\r\n（%）");

            // The nested table's three equal widths match the last three 2-unit columns of table2,
            // the ones left after the five header cells.
            widths2 = new float[3] { 2f, 2f, 2f };
            PdfPTable table21 = pdfGenerate.CreatePDFTable(widths2);
            // 合计 is created with arguments 1 and 3, then 大写, 小写 and an empty cell follow; those
            // three fill one full row of the nested table's three columns.
            table21.AddCell(pdfGenerate.CreateCell2("合计", 1, 3));
            table21.AddCell(pdfGenerate.CreateCell2("大写："));
            table21.AddCell(pdfGenerate.CreateCell2("小写："));
            table21.AddCell(pdfGenerate.CreateCell2(""));
            // The nested table is passed through pdfGenerate with the same 1 and 3 arguments,
            // after the five header cells of the outer header row.
            pdfGenerate.AddToCell2(table21, 1, 3);

            return table2;
        }

        /// <summary>
        /// 投标报价一览表（新格式）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC_New(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标报价一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 19f, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价一览表"), section);
            pdfGenerate.SetFont("黑体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            // The name and the contract estimate share one chunk, separated by fixed spaces; a
            // null strDwgcMC or strDwgcBH concatenates as empty text.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              合同估算价：" + globalCache.strDwgcBH + "（元）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table2 = GetTable2(pdfGenerate);
            // Body rows must not inherit the bold header font left by GetTable2.
            pdfGenerate.SetFont("黑体", 9f);

            // The XPath is relative, so only row elements under rows under a kb_tbjgk_1 child of
            // doc_temp are read. If none match, the table keeps only its header.
            XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("kb_tbjgk_1/rows/row");
            foreach (XmlNode node in xmlNodeList2)
            {
                // The cast holds because the path selects only elements. GetAttribute returns an
                // empty string for a missing attribute, so a row without f_ktype passes the filter
                // below and lands in the else branch with a blank first cell.
                XmlElement xe = (XmlElement)node;
                // Six fee types are dropped entirely. Every other f_ktype yields exactly one row
                // of eight cell calls, one for each column.
                if (xe.GetAttribute("f_ktype")!="进场费"&& xe.GetAttribute("f_ktype") != "门里/投标费" && xe.GetAttribute("f_ktype") != "门外/投标费"
                    && xe.GetAttribute("f_ktype") != "门内/投标费" && xe.GetAttribute("f_ktype") != "门内/合同费" && xe.GetAttribute("f_ktype") != "风险费")
                {
                    // This row keeps only its label, in the second column; the other seven cells
                    // are blank.
                    if (xe.GetAttribute("f_ktype") == "安全文明施工费")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("安全文明施工费");
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        // Values go in by column position: f_ktype in column 1, f_dwmc in 2,
                        // f_jdbz in 3, and f_yjfldj after ConvertFl in column 4 under 分包金额.
                        // Columns 5 to 8 stay empty.
                        pdfGenerate.AddToCell2(xe.GetAttribute("f_ktype")); //序号、名称
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("f_dwmc"), 1, 1); // 分包信息
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("f_jdbz"), 1, 1); 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("f_yjfldj")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }

            // Every row must be appended before this call, since the table is placed into the
            // section here.
            pdfGenerate.AddInSection(table2, section);
            pdfGenerate.NewSectionPage(section);
        }

        //开标报价一览表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标报价一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 19f, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价一览表"), section);
            pdfGenerate.SetFont("黑体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              合同估算价：" + globalCache.strDwgcBH + "（元）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table2 = GetTable2(pdfGenerate);
            pdfGenerate.SetFont("黑体", 9f);
            // A fixed top row A names the whole project with (不含暂列金额) appended, and its other six
            // cells are blank.
            pdfGenerate.AddToCell2("A");
            pdfGenerate.AddToCell2_Left(globalCache.strDwgcMC + "(不含暂列金额)", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("kb_tbjgk_1/rows/row");
            // num_XM numbers the child rows A.1, A.2 and so on. It rises once per matched row, so
            // types other than A, B, C, E, G and H print nothing and use no number. Example: rows
            // A, B, D, E print A.1, A.2, A.2.1, A.2.2, A.3.
            int num_XM = 1;//>专业工程>服务项
            foreach (XmlNode node in xmlNodeList2)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("f_ktype") == "A")
                {
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("(专业工程)", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
                else if (xe.GetAttribute("f_ktype") == "B")
                {
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("(服务项目)", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2("A." + num_XM.ToString() + "." + "1");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2("A." + num_XM.ToString() + "." + "2");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
                else if (xe.GetAttribute("f_ktype") == "C")
                {
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("(组合起来的工程)", 1, 1);
                    // Unlike the other types, columns 3 and 4 here use plain AddToCell2, the call
                    // used for the header cells, rather than AddToCell2_Left.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
                else if (xe.GetAttribute("f_ktype") == "E")
                {
                    // Types E, G and H print identical rows: the number, two blank cells, and
                    // f_yjfldj formatted by ConvertJE in the fourth column, where WriteDWGC_New
                    // uses ConvertFl.
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("f_yjfldj")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
                else if (xe.GetAttribute("f_ktype") == "G")
                {
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("f_yjfldj")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
                else if (xe.GetAttribute("f_ktype") == "H")
                {
                    pdfGenerate.AddToCell2("A." + num_XM.ToString());
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("f_yjfldj")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num_XM++;
                }
            }
            // The 安全文明施工费 row is always appended last, after every numbered row, whether or not
            // the XML holds such a row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("安全文明施工费");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table2, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
