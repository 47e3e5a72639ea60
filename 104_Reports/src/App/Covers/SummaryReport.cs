/*
 * Builds one PDF chapter containing a six-column summary table, with one row per worksheet found
 * under the projects structure node and a final totals row. WriteDwhz draws the header through
 * CreateDDWMXTitle and collects the worksheet nodes recursively. For each worksheet it loads that
 * worksheet's own file through globalCache.InitXML and runs four private readers over sections of
 * it. The readers return nothing: they write into the four static decimal fields, which WriteDwhz
 * zeroes before each worksheet and reads afterwards to fill that row. Each reader therefore has to
 * run after the reset and before its field is printed.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Covers
{
    public class SummaryReport
    {
        /// <summary>
        /// Scratch totals shared between WriteDwhz and the readers. totalJX is accumulated with +=,
        /// while the other three keep the value of the last matching node, so all four are zeroed
        /// per worksheet.
        /// </summary>
        private static decimal totalJE = 0;
        private static decimal totalRG = 0;
        private static decimal totalCL = 0;
        private static decimal totalJX = 0;

        /// <summary>
        /// Returns a six-column table with widths 1, 5, 3, 2, 2, 2 whose first row is the header.
        /// HeaderRows = 1 makes iTextSharp repeat that row on every page the table spans. The row
        /// holds three plain cells followed by one nested three-column table carrying a sub-heading
        /// and three cost labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDDWMXTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.COURIER_OBLIQUE, 9);
            float[] psWidths;
            PdfPTable pdfPTable;
            psWidths = new float[] { 1f, 5f, 3f, 2f, 2f, 2f};
            pdfPTable = pdfGenerate.CreatePDFTable(6, psWidths);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("投标总价（人民币万元）");
            
            psWidths = new float[] { 2f, 2f, 2f};
            PdfPTable pdfPTable1;
            pdfPTable1 = pdfGenerate.CreatePDFTable(psWidths);
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("分项工程费用/安全文明施工费/规费", 1, 3));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("人工费"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("材料费"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("机械费"));
            pdfGenerate.AddToCell2(pdfPTable1, 1, 3);

            return pdfPTable;
        }

        /// <summary>
        /// Worksheets are numbered from 1 in document order. Each data row holds the number,
        /// sgdwmc, sbj and then three computed values. For example, dj = 100, totalJE = 20 and
        /// totalJX = 5 print 115 in the fourth cell, followed by totalRG and totalCL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            Chapter chapter;

            chapter = pdfGenerate.CreateChapter("腻子粉单位工程投标报价汇总表");
            pdfGenerate.SetFont(BaseFont.COURIER_OBLIQUE, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "腻子粉单位工程投标报价汇总表"), chapter);

            pdfGenerate.SetFont(BaseFont.COURIER_OBLIQUE, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            PdfPTable pdfPTable = CreateDDWMXTitle(pdfGenerate);

            // Filled depth-first by GetAllSingleProjectNode, so nested workbook groups are
            // flattened into one list of worksheet nodes.
            ArrayList alSingleProjects = new ArrayList();
            XmlNode xmlDDWProjectsJsonNodel = globalCache.ReadNode(DDWDefine.strDDWProjectsStruct);
            XmlElement xmlDDWProjectsJSONElement = (XmlElement)xmlDDWProjectsJsonNodel;
            // Read before the loop starts calling InitXML, and used only for the last two cells of
            // the totals row.
            XmlNode dwhzbNode = globalCache.ReadNode("/projects/gcdwhzb");
            XmlElement dwhzbElement = (XmlElement)dwhzbNode;

            GetAllSingleProjectNode(alSingleProjects, xmlDDWProjectsJsonNodel);

            decimal dResultByUnit = 0;
			
			int iOrder = 1;

            foreach (XmlNode itemSingleProject in alSingleProjects)
            {
                XmlElement elementSingleProject = (XmlElement)itemSingleProject;

                pdfGenerate.AddToCell2((iOrder++).ToString());
                pdfGenerate.AddToCell2_Left(elementSingleProject.GetAttribute("sgdwmc"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementSingleProject.GetAttribute("sbj")), 1, 1);

                #region calculate RG CL JX
                //计算单体RG CL JX
                globalCache.InitXML(strFolderPath + "//gcdwhzb//" + elementSingleProject.GetAttribute("guid"));
                // Zeroed here because the readers below either add to these fields or leave them
                // untouched when no node matches. Without the reset, a worksheet could show the
                // previous worksheet's figures.
                totalJE = 0;
                totalRG = 0;
                totalCL = 0;
                totalJX = 0;
                // Sum of sbj over every fbfx node whose is_zzb equals "true" in any letter case. A
                // blank sbj counts as 0, a non-numeric one makes Convert.ToDecimal throw, and
                // parsing follows the current culture.
                decimal dj = 0;
                //遍历所有分部分项，统计人工费
                XmlNodeList xmlnlFbfx = globalCache.ReadNodes("/projects/fbfx");
                foreach (XmlElement itemFBFX in xmlnlFbfx)
                {
                    if (itemFBFX.GetAttribute("is_zzb").ToLower() == "true")
                    {
                        dj += Convert.ToDecimal((itemFBFX.GetAttribute("sbj") == "") ? "0" : itemFBFX.GetAttribute("sbj"));
                    }
                }
                //计算措施项目RG CL JJ
                XmlNode xmlHResult = globalCache.ReadNode("/projects/clfhj");
                // The clfhj section sets totalJE.
                CalculateSJHJResult(xmlHResult);
                //计算安全文明措施项目RG CL JJ
                XmlNode xmlAQWM = globalCache.ReadNode("/projects/aqwmclhj");
                // The aqwmclhj section adds the je of each cell's tree child into totalJX.
                CalculateCLFHJResult(xmlAQWM);
                // Rounded away from zero to two places, so 115.005 prints as 115.01 rather than
                // the banker's-rounding result 115.00.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj + totalJE - totalJX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                //计算规费RG CL JX
                XmlNode xmlRGF = globalCache.ReadNode("/projects/gfhj");
                // The gfhj section sets totalRG.
                DDWDwhzStructSingleReader(xmlRGF);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalRG, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                //计算税金
                XmlNode xmlSJ = globalCache.ReadNode("/projects/sjhj");
                // The sjhj section sets totalCL.
                CalculateGFHJResult(xmlSJ);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalCL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion

                // The unrounded value is accumulated, so the grand total is rounded only once, in
                // the totals row.
                dResultByUnit += (dj + totalJE - totalJX);
            }
            
            // Totals row: a blank leading cell, the overall sbj of the structure node, the rounded
            // sum of the fourth-column values, then qtxmhj and glfhj from the gcdwhzb node.
            pdfGenerate.AddToCell2("", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDDWProjectsJSONElement.GetAttribute("sbj")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dResultByUnit, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwhzbElement.GetAttribute("qtxmhj")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwhzbElement.GetAttribute("glfhj")), 1, 1);

            pdfGenerate.AddInChapter(pdfPTable, chapter);

            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// Descends into workbook children and collects worksheet children. Any other element name
        /// is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetAllSingleProjectNode(ArrayList arrAllProjects, XmlNode xmlNode)
        {
            foreach (XmlNode item in xmlNode.ChildNodes)
            {
                // Every child is cast to XmlElement, so a non-element child such as a comment or
                // text node throws InvalidCastException.
                XmlElement itemElement = (XmlElement)item;

                if (itemElement.LocalName == "workbook")
                    GetAllSingleProjectNode(arrAllProjects, item);
                else if (itemElement.LocalName == "worksheet")
                    arrAllProjects.Add(item);
            }
        }

        /// <summary>
        /// Walks viewsize children recursively and adds each cell's tree je into totalJX. A cell
        /// without a tree child adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CalculateCLFHJResult(XmlNode xmlNode)
        {
            foreach (XmlNode item in xmlNode.ChildNodes)
            {
                if (item.LocalName == "viewsize")
                {
                    CalculateCLFHJResult(item);
                }
                else if (item.LocalName == "cell")
                {
                    XmlNode tree = item.SelectSingleNode("tree");
                    if (tree != null)
                    {
                        XmlElement element = (XmlElement)tree;
                        totalJX += Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
                    }
                }
            }
        }

        /// <summary>
        /// At each level, the first item whose sgdwmc contains "税金", or contains both "安全生产费" and
        /// "人工费", sets totalJE and ends that level's loop. Otherwise the search descends into that
        /// item's own item children. A break in a nested call ends only the nested loop, so the
        /// parent keeps scanning its siblings, and a later match overwrites totalJE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CalculateSJHJResult(XmlNode xmlNode)
        {
            foreach (XmlNode item in xmlNode.SelectNodes("item"))
            {
                XmlElement element = (XmlElement)item;
                if (element.GetAttribute("sgdwmc").Contains("税金"))
                {
                    totalJE = Convert.ToDecimal((element.GetAttribute("sbj") == "") ? "0" : element.GetAttribute("sbj"));
                    break;
                }
                else if (element.GetAttribute("sgdwmc").Contains("安全生产费")
                    && element.GetAttribute("sgdwmc").Contains("人工费")
                    )
                {
                    totalJE = Convert.ToDecimal((element.GetAttribute("sbj") == "") ? "0" : element.GetAttribute("sbj"));
                    break;
                }
                CalculateSJHJResult(item);
            }
        }

        /// <summary>
        /// Same search pattern as CalculateSJHJResult, but an item matches only when extcol20
        /// equals "取费表达式" exactly, and the match sets totalCL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CalculateGFHJResult(XmlNode xmlNode)
        {
            foreach (XmlNode item in xmlNode.SelectNodes("item"))
            {
                XmlElement xmlElement = (XmlElement)item;
                if (xmlElement.GetAttribute("extcol20") == "取费表达式")
                {
                    totalCL = Convert.ToDecimal((xmlElement.GetAttribute("sbj") == "") ? "0" : xmlElement.GetAttribute("sbj"));
                    break;
                }
                CalculateGFHJResult(item);
            }
        }
        
        /// <summary>
        /// Only direct children are checked at each level. A viewsize or cell named "子分部分项" sets
        /// totalRG and stops this level. A non-matching viewsize is searched recursively, and other
        /// cells are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DDWDwhzStructSingleReader(XmlNode xmlNodeSingle)
        {
            foreach (XmlNode item in xmlNodeSingle.ChildNodes)
            {
                XmlElement element = (XmlElement)item;
                if (element.LocalName == "viewsize")
                {
                    if (element.GetAttribute("name") == "子分部分项")
                    {
                        totalRG = Convert.ToDecimal((element.GetAttribute("sbj") == "") ? "0" : element.GetAttribute("sbj"));
                        break;
                    }
                    DDWDwhzStructSingleReader(item);
                }
                else if (element.LocalName == "cell")
                {
                    if (element.GetAttribute("name") == "子分部分项")
                    {
                        totalRG = Convert.ToDecimal((element.GetAttribute("sbj") == "") ? "0" : element.GetAttribute("sbj"));
                        break;
                    }
                }
            }
        }
    }
}
