/*
 * Builds a PDF chapter with a six-column table that has one row per top-level ExportTree and a
 * closing totals row. Each tree's amount adds up the amounts of its ExportFactor nodes, found at
 * any depth. A factor's amount comes from the file globalCache loads for it: the standard
 * SAFEOPERATIONCOST rates plus ydtj minus jsk. The static fields ydtj and jsk return results from
 * the recursive helpers and are reset per factor. ZbdjWheresXml picks ydtj by an exact VALUETYPE
 * match on TERM elements.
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
    public class TotalSummaryWriter
    {
        /// <summary>
        /// WriteDxhz resets ydtj and jsk to 0 before each factor. ZbdjWheresXml assigns ydtj, and
        /// JSKWheresXml only adds to jsk.
        /// </summary>
        private static decimal ydtj = 0;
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
            // Captured before any factor file is loaded. The totals row reads from these
            // references after the loop.
            XmlElement elementProject = projectNodes as XmlElement;
            var factorNodes = globalCache.ReadNode("/ExportData/FactorList");
            XmlElement elementFactor = factorNodes as XmlElement;

            decimal fHJ = 0;
            int iXH = 1;
            // Only direct ExportTree children get a row, and nested trees count toward their
            // parent.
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
                    // The factor's file is named by strFileMark under strFolderPath.
                    globalCache.InitXML(strFolderPath + "/" + elementExportFactor.GetAttribute("strFileMark"));
                    var listNodesterm = globalCache.ReadNodes("/ENGINEERING_EVALUATION/DIFFERENCE_HANDLE/SAFEOPERATIONCOST");
                    //计算金额
                    foreach (XmlElement itemTerm in listNodesterm)
                    {
                        // Case-insensitive check: a missing ISSTANDARD gives an empty string and
                        // is skipped.
                        if (itemTerm.GetAttribute("ISSTANDARD").ToLower() == "true")
                        {
                            // An empty rate counts as 0, while non-numeric text makes
                            // Convert.ToDecimal throw.
                            fFYTemp = fFYTemp + Convert.ToDecimal(itemTerm.GetAttribute("CONTRACT_TACIT_RATE") == "" ? "0" : itemTerm.GetAttribute("CONTRACT_TACIT_RATE"));
                        }
                    }

                    var nodesydbx = globalCache.ReadNode("/ENGINEERING_EVALUATION/DIFFERENCE_HANDLE[@TERMID='2']");
                    ZbdjWheresXml(nodesydbx);

                    var nodesjsk = globalCache.ReadNode("/ENGINEERING_EVALUATION/SAFE_TAX_EXCHANGE");
                    JSKWheresXml(nodesjsk);

                    // Example: rates 80 and 40, ydtj 10 and jsk 30 give 80 + 40 + 10 - 30 = 100.
                    fFYTemp = fFYTemp + ydtj - jsk;
                    fFY = fFY + fFYTemp;
                }

                XmlElement elementItem = itemTree as XmlElement;
                // Only the first ExportUnit supplies the factor and money columns.
                var nodeUnit = itemTree.SelectSingleNode("ExportUnitList/ExportUnit");
                XmlElement elementUnit = nodeUnit as XmlElement;

                pdfGenerate.AddToCell2((iXH++).ToString());
                pdfGenerate.AddToCell2_Left(elementItem.GetAttribute("SMTEXT"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementItem.GetAttribute("CONTRACT_TACIT_RATE")));
                // Rounds to 2 places away from zero, so -2.345 shows as -2.35.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fFY,2,MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementUnit.GetAttribute("fFactor")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementUnit.GetAttribute("strMoney2")));

                // The unrounded fFY is summed, so the total may not equal the sum of the displayed
                // rows.
                fHJ = fHJ + fFY;
            }
            // The label covers the first two columns, ahead of the four value cells.
            pdfGenerate.AddToCell2("合计：", 1, 2);
            // These cells show stored attributes, not sums of the rows, except the computed amount
            // column.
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
            // The header row repeats on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("安全文明施工费");
            WidthLevel1 = new float[] { 2f,2f,2f };
            var table1 = pdfGenerate.CreatePDFTable(WidthLevel1);
            table1.AddCell(pdfGenerate.CreateCell2("安全文明施工税金及附加费配比",1,3));
            table1.AddCell(pdfGenerate.CreateCell2("扰民扣减"));
            table1.AddCell(pdfGenerate.CreateCell2("税金及附加费配比"));
            table1.AddCell(pdfGenerate.CreateCell2("计价(元)"));
            // The nested table fills the last three header columns before any data cell is added.
            pdfGenerate.AddToCell2(table1,1,3);
            return table;
        }

        /// <summary>
        /// Depth-first, document-order collection of ExportFactor children, recursing into
        /// ExportTree children.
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
        /// Sums TOTALPRICE from the first UNIT_VALUE of each UNIT_COMPONENT through any depth of
        /// UNIT_TREE, adding to jsk without resetting it.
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
        /// Each level stops at its first direct TERM that matches, after recursing into any earlier
        /// TERM that did not. A later match at an outer level overwrites ydtj.
        /// </summary>
        private static void ZbdjWheresXml(XmlNode ndtarget)
        {
            foreach (XmlNode itemNode in ndtarget.SelectNodes("TERM"))
            {
                XmlElement itemTerm = itemNode as XmlElement;

                // Exact, case-sensitive comparison, so a TERM without VALUETYPE gives an empty
                // string and is searched recursively.
                if (itemTerm.GetAttribute("VALUETYPE") == "自主报价")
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
