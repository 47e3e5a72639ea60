/*
 * Builds the PDF section that lists measure items for the current unit project, from the XML
 * document in globalCache.doc_temp. Both public methods open a section in globalCache.chap and
 * write a title and a scope paragraph. They then take the headed table from CreateTable and append
 * cells through pdfGenerate, four cell calls per row to match the table's four relative widths.
 * WriteCsxm1 walks a nested summary tree, while WriteCsxm1_2 groups a flat item list under two
 * fixed category headings.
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
    public class CsxmDetailWriter
    {	
		#region -----子程序：生成CreateTable-----

		/// <summary>
		/// Relative widths 1:3:2:2 give the content column three eighths of the width. The
		/// unit-name and project-name cells come before the four headings, and HeaderRows = 2 makes
		/// iTextSharp repeat the first two rows on every page the table spans.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			
			pdfGenerate.SetFont("宋体", 9, 1);
			float[] relativeWidths = { 1f, 3f, 2f, 2f };
			PdfPTable tableItem = pdfGenerate.CreatePDFTable(4, relativeWidths);
			tableItem.HeaderRows = 2;
			string strProjectName = "工程名称：" + globalCache.strXMMC;
			string strProjectDesigner = "编制单位：" + globalCache.strDwgcMC;
			pdfGenerate.AddToCell2_NoBoard_Left(strProjectDesigner, 1, 2);
			pdfGenerate.AddToCell2_NoBoard_Left(strProjectName, 1, 2);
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

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单"), chapter);	//应用章节

            pdfGenerate.SetFont("宋体", 9);

            //编制范围
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "编制范围包括单位（子单位）工程编制的预算造价。"), chapter);	//应用章节

            PdfPTable tableItem = CreateTable(pdfGenerate, globalCache);

            // Resets to the two-argument 9-point font, because CreateTable left the three-argument
            // setting used for its headings.
            pdfGenerate.SetFont("宋体", 9);
            //检查数据节点
            XmlNode node = globalCache.doc_temp.SelectSingleNode("TaskContent/Dwgc/SingleProjectBudgetSummary");
            // If the summary node is missing, the table still goes into the section with only its
            // header rows.
            if (node != null)
            {
                // Each child is cast to XmlElement, so a comment or other non-element child throws
                // InvalidCastException.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childNode;
                    // An ItemInfo child becomes a group row with its xh and MC but blank unit and
                    // amount cells, followed by one full row per grandchild; any other child
                    // becomes a single full row.
                    if (childNode.LocalName == "ItemInfo")
                    {
							pdfGenerate.AddToCell2(childElement.GetAttribute("xh"));
							pdfGenerate.AddToCell2_Left(childElement.GetAttribute("MC"), 1, 1);
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Right(@"", 1, 1);
                        foreach (XmlNode grandChildNode in childNode.ChildNodes)
                        {
                            XmlElement grandChildElement = (XmlElement)grandChildNode;
							pdfGenerate.AddToCell2(grandChildElement.GetAttribute("xh"));
							pdfGenerate.AddToCell2_Left(grandChildElement.GetAttribute("MC"), 1, 1);
							pdfGenerate.AddToCell2(grandChildElement.GetAttribute("Unit"));
							// The raw Amounts string goes to ConvertJE unparsed, so an empty
							// attribute reaches it as an empty string.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(grandChildElement.GetAttribute("Amounts")), 1, 1);
                        }
                    }
                    else
                    {
						pdfGenerate.AddToCell2(childElement.GetAttribute("xh"));
						pdfGenerate.AddToCell2_Left(childElement.GetAttribute("MC"), 1, 1);
						pdfGenerate.AddToCell2(childElement.GetAttribute("Unit"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("Amounts")), 1, 1);
                    }

                }
            }




			pdfGenerate.AddInSection(tableItem, chapter);	//应用章节
            pdfGenerate.NewSectionPage(chapter);
        }

        /// <summary>
        /// Makes two passes over the same TableElementItem list: first the items whose SortItem is
        /// 建筑工程, then those whose SortItem is 安装工程, each under its own heading row. Within a group,
        /// rows keep document order, and items with any other SortItem are not written.
        /// </summary>
        public static void WriteCsxm1_2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
			
            Section chapter = pdfGenerate.CreateSection("措施项目清单", 1, globalCache.chap);	//应用章节

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单"), chapter);	//应用章节

            pdfGenerate.SetFont("宋体", 9);

            //编制范围
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "编制范围包括单位（子单位）工程编制的预算造价。"), chapter);	//应用章节

            PdfPTable tableItem = CreateTable(pdfGenerate, globalCache);

            pdfGenerate.SetFont("宋体", 9);
            //检查数据节点
            XmlNodeList CreateNodes = globalCache.doc_temp.SelectNodes("TaskContent/Dwgc/ProjectComposition/ProjectTable/TableElementItem");

            decimal dec = 0;

            //建筑工程
            pdfGenerate.AddToCell2("1");
			pdfGenerate.AddToCell2_Left("建筑工程", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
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
                        // An empty Amounts becomes "0" before conversion, so "" yields 0. A
                        // non-empty value that is not a decimal in the current culture makes
                        // Convert.ToDecimal throw, and the table never reaches the section.
                        dec = Convert.ToDecimal(element.GetAttribute("Amounts") == ""
                            ? "0"
                            : element.GetAttribute("Amounts"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Amounts")), 1, 1);
                        break;
                    default:
                        break;
                }

            }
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
