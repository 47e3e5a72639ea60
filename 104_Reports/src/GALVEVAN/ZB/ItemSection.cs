/*
 * Writes the 分包工程价款汇总表 section of the PDF: a title, a line giving the unit project name and number
 * from the cache, and a four-column table of subcontract packages. WriteItems builds the section
 * and the empty table. When the E93 node's 启用E9 attribute is "1", LoadZygczgbhz walks nested E94
 * elements recursively and adds one row for each 包 it reaches. The row counter is a static field
 * shared by both methods and is reset at the start of each section.
 */
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using PdfWriterDialog;

namespace GALVEVAN.ZB
{
    public class ItemSection
    {
        /// <summary>
        /// Counter for the 序号 column. It is static so the recursive calls keep numbering in one
        /// sequence, and it must be reset before each table.
        /// </summary>
        static int SortNum = 1; //业主指定分包项目序号

        private static PdfPTable FwRowOut(PDFGenerate pdfGenerate)
        {
            //创建表格20110322
            pdfGenerate.SetFont("宋体", 10f, 1);
            // Relative widths: out of a total of 10, the name column takes 40% and each other
            // column takes 20%.
            float[] widths = new float[] { 2f, 4f, 2f, 2f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(4, widths);
            // The first row, the four header cells added below, is repeated at the top of each
            // page the table spans.
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分包内容名称");
            pdfGenerate.AddToCell2("分包内容编号");
            pdfGenerate.AddToCell2("分包造价(元)");
            return pdfTable;
        }

        public static void WriteItems(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分包工程价款汇总表", 1, globalCache.chap);			//一级标题
            pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分包工程价款汇总表"), section);

            //以下为按照指定要求输出指定内容
            pdfGenerate.SetFont("宋体", 12f, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase("单位工程名称：" + "        ");
            pdfGenerate.SetFont("Arial-BoldItalicMT", 12f);		//设置字体
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "        " + "工程编号:" + globalCache.strDwgcBH + "            ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk), section);			//添加短语一到章节
            //以下按照输出表格的顺序输出表格
            //创建表格
            PdfPTable pdfTable = FwRowOut(pdfGenerate);		//初始化表格
            // The font is switched after FwRowOut has added the header cells, so the header keeps
            // the style set there and the data rows use plain 10pt.
            pdfGenerate.SetFont("宋体", 10f);

            // Reset here because the static counter would otherwise continue from a previous run
            // in the same process.
            SortNum = 1;
            XmlNode zygd = globalCache.ReadNode_Temp("DataSet/Data/E_dwgc/E94/E93");
            System.Collections.ArrayList fbxmList = new System.Collections.ArrayList();
            XmlElement zygdE = (XmlElement)zygd;
            // When the flag is anything other than "1", the table is still added but holds only
            // its header row.
            if (zygdE.GetAttribute("启用E9") == "1")
            {
                LoadZygczgbhz(pdfGenerate, globalCache, fbxmList, zygd);
            }
            // The table is placed in the section only after every row has been generated.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);		//设置下一内容新起一页
        }
        /// <summary>
        /// 业主指定汇总表输出
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="fbxmList"></param>
        /// <param name="fbnodeP"></param>
        static void LoadZygczgbhz(PDFGenerate pdfGenerate, GlobalCache globalCache, System.Collections.ArrayList fbxmList, XmlNode fbnodeP)
        {
            // Only direct E94 children are selected; deeper levels are reached through the
            // recursive call below.
            XmlNodeList Nodelist = fbnodeP.SelectNodes("E94");
            foreach (XmlNode node in Nodelist)
            {
                XmlElement E94Temp = (XmlElement)node;
                // Non-包 nodes produce no row and their children are not visited, so a 包 nested
                // under a non-包 node never appears.
                if (E94Temp.GetAttribute("类型") == "包")
                {
                    // Post-increment numbers rows depth-first, with a parent numbered before its
                    // children. For example, if a parent has two 包 children and the first has one
                    // 包 child of its own, the rows are numbered 1, 2 for that grandchild, then 3.
                    pdfGenerate.AddToCell2((SortNum++).ToString());
                    pdfGenerate.AddToCell2_Left(E94Temp.GetAttribute("专业内容"), 1, 1);
                    pdfGenerate.AddToCell2_Left(E94Temp.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(E94Temp.GetAttribute("造价")), 1, 1);
                    LoadZygczgbhz(pdfGenerate, globalCache, fbxmList, node);
                }
            }
        }
    }
}
