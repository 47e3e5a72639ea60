/*
 * Builds a PDF chapter with a six-column table that has one row per top-level ExportTree of the
 * project list, then a totals row. For each tree, SearchFactorNodes gathers its ExportFactor nodes
 * at any depth. Each factor names a file that globalCache.InitXML loads, and that factor's amount
 * is its standard SAFEOPERATIONCOST rates plus ydtj minus jsk. The static fields ydtj and jsk
 * carry results out of the recursive ZbdjWheresXml and JSKWheresXml. WriteDxhz therefore resets
 * both before each factor and reads them only after both helpers have run.
 */
using System;
using Alvorio.ZTB.QingBiao;
using System.Collections;
using System.Xml;
using iTextSharp.text;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Covers
{
    public class CategorySummaryWriter
    {
        /// <summary>
        /// Set by ZbdjWheresXml and reset to 0 for each factor, so a factor file with no matching
        /// TERM adds nothing.
        /// </summary>
        private static decimal ydtj = 0;
        /// <summary>
        /// JSKWheresXml only adds to this, so it must be zeroed before each factor.
        /// </summary>
        private static decimal jsk = 0;
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache,string strFolderPath)
        {
            Chapter chapter12 = pdfGenerate.CreateChapter("电西安全生产费用计算汇总表");
            //创建表格
            pdfGenerate.SetFont(一级安全生产费用计算.sfmc, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1,"电西安全生产费用计算汇总表"), chapter12);
            pdfGenerate.SetFont(一级安全生产费用计算.sfmc, 9);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase("工程名称："), pdfGenerate.CreateChunk(globalCache.strXMMC)), chapter12);
            // 创建单元表格 
            var table = InitDxhzSJ(pdfGenerate);

            //初始化XML
            var projectNodes = globalCache.ReadNode("/ExportData/ExportProjectList");
            // These nodes are read before any factor file is loaded. The totals row reads its
            // attributes from these held references after the loop.
            XmlElement elementProject = projectNodes as XmlElement;
            var factorNodes = globalCache.ReadNode("/ExportData/FactorList");
            XmlElement elementFactor = factorNodes as XmlElement;

            decimal fHJ = 0;
            int iXH = 1;
            var unitTreeNodes = projectNodes.SelectNodes("ExportTree");
            foreach (XmlNode itemTree in unitTreeNodes)
            {
                ArrayList factorList = new ArrayList();
                SearchFactorNodes(factorList, itemTree);
                decimal fFY = 0;
                foreach (XmlNode itemExportFactor in factorList)
                {
                    decimal fFYTemp = 0;
                    ydtj = 0;
                    jsk = 0;
                    //初始化XML
                    XmlElement elementExportFactor = itemExportFactor as XmlElement;
                    // Loads the file named by strFileMark under strFolderPath before the
                    // ENGINEERING_EVALUATION queries that follow.
                    globalCache.InitXML(strFolderPath + "/" + elementExportFactor.GetAttribute("strFileMark"));
                    var listNodesterm = globalCache.ReadNodes("/ENGINEERING_EVALUATION/DIFFERENCE_HANDLE/SAFEOPERATIONCOST");
                    //计算金额
                    foreach (XmlElement itemTerm in listNodesterm)
                    {
                        // Only items whose ISSTANDARD reads true, in any letter case, are summed.
                        // A missing attribute gives an empty string and is skipped.
                        if (itemTerm.GetAttribute("ISSTANDARD").ToLower() == "true")
                        {
                            // An empty CONTRACT_TACIT_RATE counts as 0, while non-numeric text
                            // makes Convert.ToDecimal throw.
                            fFYTemp = fFYTemp + Convert.ToDecimal(itemTerm.GetAttribute("CONTRACT_TACIT_RATE") == "" ? "0" : itemTerm.GetAttribute("CONTRACT_TACIT_RATE"));
                        }
                    }

                    var nodesydbx = globalCache.ReadNode("/ENGINEERING_EVALUATION/DIFFERENCE_HANDLE[@TERMID='2']");
                    ZbdjWheresXml(nodesydbx);

                    var nodesjsk = globalCache.ReadNode("/ENGINEERING_EVALUATION/SAFE_TAX_EXCHANGE");
                    JSKWheresXml(nodesjsk);

                    // Example: standard rates 100 and 50, ydtj 20 and jsk 5 give 100 + 50 + 20 - 5
                    // = 165 for this factor.
                    fFYTemp = fFYTemp + ydtj - jsk;
                    fFY = fFY + fFYTemp;
                }

                XmlElement elementItem = itemTree as XmlElement;
                var nodeUnit = itemTree.SelectSingleNode("ExportUnitList/ExportUnit");
                XmlElement elementUnit = nodeUnit as XmlElement;

                pdfGenerate.AddToCell2((iXH++).ToString());
                pdfGenerate.AddToCell2_Left(elementItem.GetAttribute("SMTEXT"));
                // This column shows the tree's stored rate, while the next one shows the amount
                // computed from the factor files.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementItem.GetAttribute("CONTRACT_TACIT_RATE")));
                // Rounded to 2 places away from zero, so 12.345 shows as 12.35.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fFY,2,MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementUnit.GetAttribute("fFactor")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementUnit.GetAttribute("strMoney2")));

                // fHJ adds the unrounded fFY, so the total can differ from the sum of the shown
                // rows. Two rows of 1.005 each show 1.01, yet the total shows 2.01.
                fHJ = fHJ + fFY;
            }
            // Four cells follow, so the label takes the first two of the six columns.
            pdfGenerate.AddToCell2("合计：", 1, 2);
            // These total cells show stored project and FactorList attributes. Only the computed
            // column is a sum of the rows.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementProject.GetAttribute("CONTRACT_TACIT_RATE")));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fHJ, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementFactor.GetAttribute("fFactor")));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementFactor.GetAttribute("strMoney2")));

            //嵌入表格
            pdfGenerate.AddInSection(table, chapter12);
            //嵌入章节
            pdfGenerate.AddInChapter(chapter12, true);
        }

        /// <summary>
        /// 创建单元表格
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable InitDxhzSJ(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(一级安全生产费用计算.sfmc, 9);
            float[] WidthLevel1 = { 1f, 5f, 3f, 2f, 2f, 2f };
            var table = pdfGenerate.CreatePDFTable(6, WidthLevel1);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("安全文明施工费");
            WidthLevel1 = new float[] { 2f,2f,2f };
            // A three-column inner table: its first cell spans all three as the group title, with
            // three sub-headings below it.
            var table1 = pdfGenerate.CreatePDFTable(WidthLevel1);
            table1.AddCell(pdfGenerate.CreateCell2("安全文明施工税金及附加费配比",1,3));
            table1.AddCell(pdfGenerate.CreateCell2("扰民扣减"));
            table1.AddCell(pdfGenerate.CreateCell2("税金及附加费配比"));
            table1.AddCell(pdfGenerate.CreateCell2("计价(元)"));
            // The inner table fills the header's last three columns, so the header row is complete
            // before WriteDxhz adds any data cell.
            pdfGenerate.AddToCell2(table1,1,3);
            return table;
        }

        /// <summary>
        /// Walks depth first in document order, recursing into ExportTree children and collecting
        /// ExportFactor children. Other element names are ignored.
        /// </summary>
        private static void SearchFactorNodes(ArrayList arrFactorList,XmlNode ndtarget)
        {
            foreach (XmlNode itemNode in ndtarget.ChildNodes)
            {
                XmlElement eleNodeItem = itemNode as XmlElement;
                if (eleNodeItem.LocalName == "ExportTree")
                {
                    SearchFactorNodes(arrFactorList, itemNode);
                }
                else if (eleNodeItem.LocalName == "ExportFactor")
                {
                    arrFactorList.Add(itemNode);
                }
            }
        }

        /// <summary>
        /// Adds to jsk the TOTALPRICE of the first UNIT_VALUE under each UNIT_COMPONENT, recursing
        /// through UNIT_TREE levels. A component without a UNIT_VALUE adds nothing.
        /// </summary>
        private static void JSKWheresXml(XmlNode ndtarget)
        {
            foreach (XmlNode itemNode in ndtarget.ChildNodes)
            {
                if (itemNode.LocalName == "UNIT_TREE")
                {
                    JSKWheresXml(itemNode);
                }
                else if (itemNode.LocalName == "UNIT_COMPONENT")
                {
                    var nodeValue = itemNode.SelectSingleNode("UNIT_VALUE");
                    if (nodeValue != null)
                    {
                        XmlElement eleValue = nodeValue as XmlElement;
                        jsk = jsk + Convert.ToDecimal(eleValue.GetAttribute("TOTALPRICE") == "" ? "0" : eleValue.GetAttribute("TOTALPRICE"));
                    }
                }
            }
        }

        /// <summary>
        /// At each level, the first direct TERM whose SMTEXT matches sets ydtj and ends that level,
        /// and a TERM that does not match is searched recursively. A parent level keeps scanning
        /// after a child match, so a later matching sibling overwrites ydtj.
        /// </summary>
        private static void ZbdjWheresXml(XmlNode ndtarget)
        {
            foreach (XmlNode itemNode in ndtarget.SelectNodes("TERM"))
            {
                XmlElement itemTerm = itemNode as XmlElement;

                if (itemTerm.GetAttribute("SMTEXT").Contains("中标单价"))
                {
                    ydtj = Convert.ToDecimal(itemTerm.GetAttribute("CONTRACT_TACIT_RATE") == "" ? "0" : itemTerm.GetAttribute("CONTRACT_TACIT_RATE"));
                    break;
                }
                else if (itemTerm.GetAttribute("SMTEXT").Contains("非定额含税工程造价") && itemTerm.GetAttribute("SMTEXT").Contains("扰民扣减"))
                {
                    ydtj = Convert.ToDecimal(itemTerm.GetAttribute("CONTRACT_TACIT_RATE") == "" ? "0" : itemTerm.GetAttribute("CONTRACT_TACIT_RATE"));
                    break;
                }
                else
                {
                    ZbdjWheresXml(itemNode);
                }
            }
        } 

    }
}
