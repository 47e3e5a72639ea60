/*
 * Writes the unpriced 总价措施项目清单与计价表 section. It creates a section with a centred title and the
 * project name, then a nine-column table whose header row repeats on each page. The table holds a
 * "组织措施" group row, one row per child element of Dwgcxx/Csxm/ZjCs in doc_temp, and a 合计 row. Only
 * the number, code, name, calculation base, rate and remark come from the XML; every amount and
 * adjustment cell is written blank, including those in the total row. Cells are appended through
 * pdfGenerate in call order, and each item row emits nine cells to match the nine columns.
 */
using iTextSharp.text;
using System.Windows.Forms;


using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using System.Xml.XPath;
using System.Web;
using System.Data.SqlClient;
using ElvaLio.TB;



namespace ElvaLio.ZB
{
    public class CSXM1_40
    {
        #region 总价措施项目及计价表
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            // Relative widths out of a total of 23, with 序号 the narrowest and the code, name and
            // base columns four times as wide.
            float[] width = new float[] { 1, 4, 4, 4, 2, 2, 2, 2, 2 };

            //pdf表格  9列
            PdfPTable table = pdfGenerate.CreatePDFTable(9, width);

            //表头重复
            table.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");

            pdfGenerate.AddToCell2("计算基础");
            pdfGenerate.AddToCell2("费率\n（%）");
            pdfGenerate.AddToCell2("金额\n（元）");

            pdfGenerate.AddToCell2("调整费率（%）");
            pdfGenerate.AddToCell2("调整后金额（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

          
            //章节
            Section sec = pdfGenerate.CreateSection("总价措施项目清单与计价表", 1, globalCache.chap);
            // The title is set at size 18 with style value 1, then the font drops back to 9 before
            // the project-name line and the table.
            pdfGenerate.SetFont("宋体", 18, 1);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "总价措施项目清单与计价表"), sec);


            pdfGenerate.SetFont("宋体", 9);
            //脚注
            Phrase pGCmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cPGCmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pGCmc, cPGCmc), sec);
           
            PdfPTable ptable = TableHeader(pdfGenerate);

            // Null when the XML lacks this path, in which case the loop throws
            // NullReferenceException.
            XmlNode groupNode_Csxm = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Csxm/ZjCs");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("组织措施", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            foreach (XmlNode node in groupNode_Csxm.ChildNodes)
            {
                // The cast throws InvalidCastException for non-element children such as comments.
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(ele.GetAttribute("Bm"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"), 1, 1);

                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Solsatia"), 1, 1);
                // The rate comes from ConvertFl, while the amount column and both adjustment
                // columns are written empty.
                pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertFl(ele.GetAttribute("Fl")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);

                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"), 1, 1);
               
      
            }
            
            // Total row label; the amount cells that follow carry no value.
            pdfGenerate.AddToCell2("合计", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(ptable, sec);
            //分页
            pdfGenerate.NewSectionPage(sec);
        }
        #endregion
    }

}
