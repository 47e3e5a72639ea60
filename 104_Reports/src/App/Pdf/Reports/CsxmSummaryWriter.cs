/*
 * Writes the summary form of the measure-item section: a title, a line naming the unit from
 * globalCache.strDwgcMC, and a four-column table filled from the TableElementItem nodes of
 * globalCache.doc_temp. Rows are grouped the same way as in CsxmDetailWriter.WriteCsxm1_2. The
 * differences are that the unit name is printed above the table rather than inside it, no project
 * name or scope paragraph appears, and only the heading row repeats on each page.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using ElvaLio;
using Alvorio.ZTB.Core;

namespace App.Pdf.Reports
{
    public class CsxmSummaryWriter
    {
        #region -----子程序：生成CreateTable-----

        /// <summary>
        /// Same 1:3:2:2 layout as the detail table; with only the four heading cells, HeaderRows =
        /// 1 repeats just that row on each page.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("宋体", 9, 1);
            float[] relativeWidths = { 1f, 3f, 2f, 2f };
            PdfPTable tableItem = pdfGenerate.CreatePDFTable(4, relativeWidths);
            tableItem.HeaderRows = 1;
            pdfGenerate.AddToCell2("xh");
            pdfGenerate.AddToCell2("内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("金额（元）");

            return tableItem;
        }
        #endregion

        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            
			Section chapter = pdfGenerate.CreateSection("措施项目清单", 1, globalCache.chap);	//应用章节

            pdfGenerate.SetFont("宋体", 18,1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单"), chapter);	//应用章节


            pdfGenerate.SetFont("宋体", 9);

            //编制单位
            Phrase p1 = pdfGenerate.CreatePhrase("编制单位：");
            Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c2), chapter);	//应用章节

            PdfPTable tableItem = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            //检查数据节点
            XmlNodeList CreateNodes = globalCache.doc_temp.SelectNodes("TaskContent/Dwgc/ProjectComposition/ProjectTable/TableElementItem");

            decimal dec = 0;

            //建筑工程
            pdfGenerate.AddToCell2("1");
			pdfGenerate.AddToCell2_Left("建筑工程", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // This pass keeps only 建筑工程 items; the pass below rescans the whole list for 安装工程, so
            // an item with any other SortItem appears in neither group.
            for (int i = 0; i < CreateNodes.Count; i++)
            {
                XmlNode node = CreateNodes[i];
                XmlElement element = (XmlElement)node;
                switch (element.GetAttribute("SortItem"))
                {
                    case "建筑工程":
						pdfGenerate.AddToCell2(element.GetAttribute("xh"));
						pdfGenerate.AddToCell2_Left(element.GetAttribute("MC"), 1, 1);
						pdfGenerate.AddToCell2(element.GetAttribute("Unit"));
                        // An empty Amounts is read as "0"; text that is not a decimal in the
                        // current culture throws, and the table is never added.
                        dec = Convert.ToDecimal(element.GetAttribute("Amounts") == ""
                            ? "0"
                            : element.GetAttribute("Amounts"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Amounts")), 1, 1);
                        break;
                    default:
                        break;
                }

            }
            //安装工程
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left("安装工程", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            for (int i = 0; i < CreateNodes.Count; i++)
            {
                XmlNode node = CreateNodes[i];
                XmlElement element = (XmlElement)node;
                switch (element.GetAttribute("SortItem"))
                {
                    case "安装工程":
						pdfGenerate.AddToCell2(element.GetAttribute("xh"));
						pdfGenerate.AddToCell2_Left(element.GetAttribute("MC"), 1, 1);
						pdfGenerate.AddToCell2(element.GetAttribute("Unit"));
                        dec = Convert.ToDecimal(element.GetAttribute("Amounts") == ""
                            ? "0"
                            : element.GetAttribute("Amounts"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Amounts")), 1, 1);
                        break;
                    default:
                        break;
                }



            }
			pdfGenerate.AddInSection(tableItem, chapter);	//应用章节
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
