/*
 * Renders the bill-of-quantities section of a PDF report from the XML held in
 * globalCache.doc_temp. WriteGclqd1 opens a section with a title and a project-name line, then
 * builds the header table through Table1. It then walks every DWGC element whose Level is "1" and
 * hands each one to the recursive WriteGclqd. WriteGclqd descends through nested FBFXGC elements
 * and, for each leaf, writes one summary row, then detail rows found by matching its ZLCOST
 * children against the GCZCOST children by BSTR. All rows share the static serialNumber counter,
 * and data cells go through pdfGenerate calls that take no table argument.
 */
using System;
using System.Xml;

namespace Reports.Gclqd
{
    /// <summary>
    /// 工程预算书/工程量清单/单位工程/分部分项工程
    /// </summary>
    public class GclqdReportWriter
    {
        /// <summary>
        /// Row counter shared by every call of both writers. WriteGclqd1 resets it to 1 before each
        /// walk, so calling WriteGclqd on its own continues numbering from wherever the last run
        /// stopped. Being static, it is one value for the whole process.
        /// </summary>
        static int serialNumber = 1;

        /// <summary>
        /// Builds the 18-column table and fills a separate nested table with the header cells;
        /// globalCache is not read here. The returned table2 is the one WriteGclqd1 later adds to
        /// the section.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable Table1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Leaves the font at size 9 with the extra argument 1, which is why WriteGclqd1 sets
            // the font again after this call.
            pdfGenerate.SetFont(Alvorio.ZTB.EntityCore.PdfFont.STSONG, 9, 1);
            // Eighteen relative widths, one per column: 1, 2 and 4 for the first three and 2 for
            // each of the other 15. That totals 37 units, so the third column gets 4/37 of the
            // width.
            float[] widths = new float[] { 1, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table2 = pdfGenerate.CreatePDFTable(18, widths);
            // iTextSharp repeats the first row as a header at the top of each page the table
            // spans.
            table2.HeaderRows = 1;
            //第1行
            iTextSharp.text.pdf.PdfPTable table2Item1 = pdfGenerate.CreatePDFTable(widths);
            // The numeric arguments differ per cell, and the order of the AddCell calls decides
            // where each cell lands, so the three header rows are written as one flat sequence
            // whose order must not change.
            table2Item1.AddCell(pdfGenerate.CreateCell2("序号", 3, 1));//3
            table2Item1.AddCell(pdfGenerate.CreateCell2("项目编码", 3, 1));//3
            table2Item1.AddCell(pdfGenerate.CreateCell2("项目名称", 3, 1));//3
            table2Item1.AddCell(pdfGenerate.CreateCell2("计量单位", 1, 3));//3
            table2Item1.AddCell(pdfGenerate.CreateCell2("金额（元）", 1, 6));//6
            table2Item1.AddCell(pdfGenerate.CreateCell2("取费\n基础", 3, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("费率\n（%）", 3, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("基价", 3, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("其中", 3, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("主材费", 3, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("暂估价", 3, 1));
            //第2行
            table2Item1.AddCell(pdfGenerate.CreateCell2("工程量", 2, 1));//2
            table2Item1.AddCell(pdfGenerate.CreateCell2("综合单价", 2, 1));//2
            table2Item1.AddCell(pdfGenerate.CreateCell2("合价", 2, 1));//2
            table2Item1.AddCell(pdfGenerate.CreateCell2("人工费", 1, 4));//4
            table2Item1.AddCell(pdfGenerate.CreateCell2("材料费", 2, 1));//1
            table2Item1.AddCell(pdfGenerate.CreateCell2("合价", 2, 1));//1
            //第3行
            table2Item1.AddCell(pdfGenerate.CreateCell2("(元)"));
            table2Item1.AddCell(pdfGenerate.CreateCell2("(元)"));
            table2Item1.AddCell(pdfGenerate.CreateCell2("综合单价"));
            table2Item1.AddCell(pdfGenerate.CreateCell2("其中：\n暂估价(元)"));
            // Hands the finished header table to pdfGenerate together with 1 and 18, which matches
            // the 18 columns. table2 itself is not passed, so where the header ends up depends on
            // pdfGenerate's own state.
            pdfGenerate.AddToCell2(table2Item1, 1, 18);
            return table2;
        }
        
        /// <summary>
        /// Expects globalCache.doc_temp to hold the XML and globalCache.chap to be the chapter the
        /// new section belongs to.
        /// </summary>
        public static void WriteGclqd1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section1 = pdfGenerate.CreateSection("单 位 工 程 工 程 量 清 单", 1, globalCache.chap);
            pdfGenerate.SetFont(Alvorio.ZTB.EntityCore.PdfFont.STSONG, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单 位 工 程 工 程 量 清 单"), section1);
            pdfGenerate.SetFont(Alvorio.ZTB.EntityCore.PdfFont.STSONG, 9);            
           iTextSharp.text.Phrase phrase2 = pdfGenerate.CreatePhrase("工程名称：");
           // Name and number are joined with two spaces and followed by four more, so empty values
           // still produce the spaces.
           iTextSharp.text.Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  " + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase2, chunk2), section1);
            iTextSharp.text.pdf.PdfPTable table2 = Table1(pdfGenerate, globalCache);
            // Resets the font that Table1 left with its third argument 1, so data rows use the
            // call without it.
            pdfGenerate.SetFont(Alvorio.ZTB.EntityCore.PdfFont.STSONG, 9);
            // Numbering restarts at 1 for every run of this section.
            serialNumber = 1;
            // Looked up once and passed down every recursion level. Each leaf's ZLCOST entries are
            // matched against its children, so it must not be null when any leaf has ZLCOST
            // children.
            XmlNode nodeGCZCOST = globalCache.ReadNode_Temp("/JTXMCOST/GCZCOST");
            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("/JTXMCOST/JTXMBILL/DWGC"))
            {
                // Only top-level DWGC entries start a walk. WriteGclqd looks only at FBFXGC
                // children, never at nested DWGC.
                if (((XmlElement)node).GetAttribute("Level") == "1")
                {
                    //递归
                    WriteGclqd(pdfGenerate, globalCache, node, nodeGCZCOST);
                }
            }
            // Added only after the walk, so all rows are in place before the table enters the
            // section; the page break follows it.
            pdfGenerate.AddInSection(table2, section1);
            pdfGenerate.NewSectionPage(section1);
        }

        /// <summary>
        /// 递归
        /// </summary>
        /// <param name="nodeDWGC">单位工程</param>
        private static void WriteGclqd(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode nodeDWGC, XmlNode nodeGCZCOST)
        {
            // Depth-first walk in document order: an FBFXGC with FBFXGC children is recursed into,
            // and one without is printed. Serial numbers therefore follow the document order of
            // the leaves and their detail rows.
            foreach (XmlNode nodeFBFXGC in nodeDWGC.SelectNodes("FBFXGC"))
            {
                if (nodeFBFXGC.SelectNodes("FBFXGC").Count == 0)
                {
                    XmlElement elementFBFXGC = (XmlElement)nodeFBFXGC;
                    // Leaves whose FieldA84 is "合计" write nothing, neither their own row nor any
                    // detail rows.
                    if (elementFBFXGC.GetAttribute("FieldA84") != "合计")
                    {
                        // Sums of ZLCOST BZ values, split by the ZLCOST VarName in the loop below.
                        decimal zlCostRFZLando1 = 0, zlCostAllZL = 0;
                        string parentYXGS = "";
                        if (nodeFBFXGC.ParentNode != null)
                        {
                            XmlElement elementFBFXGC2 = (XmlElement)nodeFBFXGC.ParentNode;
                            // Codes starting with "B." get the parent's CXBH as a prefix. For
                            // example, parent "010101" and child "B.001" print as "010101B.001";
                            // other codes print alone.
                            if (elementFBFXGC.GetAttribute("CXBH").StartsWith("B."))
                            {
                                parentYXGS = elementFBFXGC2.GetAttribute("CXBH");
                            }
                        }

                        // Every ZLCOST child is compared with every GCZCOST child, so a BSTR that
                        // appears on two STD_DJRGHS entries under GCZCOST is summed twice. Each
                        // GCZCOST child is cast to XmlElement, so a non-element child such as a
                        // comment throws InvalidCastException.
                        foreach (XmlElement elementCostZL in nodeFBFXGC.SelectNodes("ZLCOST"))
                        {
                            foreach (XmlElement elementCost in nodeGCZCOST.ChildNodes)
                            {
                                if (elementCostZL.GetAttribute("BSTR") == elementCost.GetAttribute("BSTR") && elementCost.GetAttribute("VarName") == "STD_DJRGHS")
                                {
                                    if (elementCostZL.GetAttribute("VarName") == "STD_RFZL")
                                    {
                                        // An empty BZ counts as 0, while other non-numeric text
                                        // makes Convert.ToDecimal throw FormatException under the
                                        // current culture. For example, BZ "12.5" on STD_RFZL and
                                        // "3" on another VarName give 12.5 and 3.
                                        zlCostRFZLando1 += Convert.ToDecimal(elementCostZL.GetAttribute("BZ") == "" ? "0" : elementCostZL.GetAttribute("BZ"));
                                    }
                                    else
                                    {
                                        zlCostAllZL += Convert.ToDecimal(elementCostZL.GetAttribute("BZ") == "" ? "0" : elementCostZL.GetAttribute("BZ"));
                                    }
                                }
                            }
                        }
                        // Each amount attribute is read the same way: empty means 0, and anything
                        // else must parse as a decimal.
                        decimal zlCost_All = Convert.ToDecimal (elementFBFXGC.GetAttribute("FieldA121") == ""?"0": elementFBFXGC.GetAttribute("FieldA121"));
                        decimal zlCost_yd = Convert.ToDecimal (elementFBFXGC.GetAttribute("FieldA122") == ""?"0":elementFBFXGC.GetAttribute("FieldA122"));
                        decimal zlCost_jxf = Convert.ToDecimal (elementFBFXGC.GetAttribute("FieldA97") == ""?"0":elementFBFXGC.GetAttribute("FieldA97"));
                        decimal zlCost_hj = Convert.ToDecimal (elementFBFXGC.GetAttribute("FieldA85")== ""?"0":elementFBFXGC.GetAttribute("FieldA85"));

                        // The leaf's own row has exactly 18 cells in column order, matching the 18
                        // widths in Table1. Adding or dropping one shifts every later cell into
                        // the wrong column.
                        pdfGenerate.AddToCell2((serialNumber++).ToString());
                        pdfGenerate.AddToCell2(parentYXGS + elementFBFXGC.GetAttribute("CXBH"));

                        pdfGenerate.AddToCell2_Left(elementFBFXGC.GetAttribute("JMC"),1,1);
                        pdfGenerate.AddToCell2_Right("",1,1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("UNIT")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        // Rounded to 2 places with halves away from zero, so 3.125 becomes 3.13.
                        // FieldA97 is added into the next two cells too; for example, zlCostAllZL
                        // 3 plus FieldA97 1.005 gives 4.005, printed as 4.01.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zlCostRFZLando1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zlCostAllZL + zlCost_jxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zlCost_All + zlCost_jxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        
                        //工程量 综合单价 合价

                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("GCL")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("FieldA138")), 1, 1);
                        // FieldA85 plus FieldA122; for example, 100.004 + 0.001 = 100.005, printed
                        // as 100.01.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zlCost_hj + zlCost_yd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        //人工费 材料费 机械费
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("FieldA87")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("FieldA86")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementFBFXGC.GetAttribute("FieldA88")), 1, 1);

                        //加工机具
                        
                        foreach (XmlElement elementCostJGJJ in nodeFBFXGC.SelectNodes("ZLCOST"))
                        {
                            foreach (XmlElement elementCost in nodeGCZCOST.ChildNodes)
                            {
                                // For each ZLCOST child in order, every GCZCOST child with the
                                // same BSTR is checked, and the GCZCOST VarName picks at most one
                                // of three row kinds. The "1" kind also needs a BZ other than "0",
                                // and an empty BZ still passes. A "1" entry with BZ "0" writes
                                // nothing, because the later branches need other VarNames.
                                if (elementCostJGJJ.GetAttribute("BSTR") == elementCost.GetAttribute("BSTR") && elementCost.GetAttribute("VarName") == "1" && elementCostJGJJ.GetAttribute("BZ") != "0")
                                {
                                    // 18 cells: 3 identifying cells, 3 values, then 12 empty.
                                    pdfGenerate.AddToCell2((serialNumber++).ToString());
                                    pdfGenerate.AddToCell2(elementCost.GetAttribute("repNo"));
                            
                                    pdfGenerate.AddToCell2_Left(elementCost.GetAttribute("JMC"),1,1);

                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("unit")), 1, 1);
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCost.GetAttribute("unit")), 1, 1);
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);

                                }
                                else if (elementCostJGJJ.GetAttribute("BSTR") == elementCost.GetAttribute("BSTR") && elementCost.GetAttribute("VarName") == "STD_DJRGHS")  //人工费
                                {
                                    // STD_DJRGHS kind: 3 identifying cells, 3 empty, 6 value cells
                                    // whose content depends on the ZLCOST VarName, then 6 empty,
                                    // again 18 in all.
                                    pdfGenerate.AddToCell2((serialNumber++).ToString());
                                    pdfGenerate.AddToCell2(elementCost.GetAttribute("repNo"));
                                    pdfGenerate.AddToCell2_Left(elementCost.GetAttribute("JMC"),1,1);

                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");

                                    // For STD_RFZL, the unitTot1 text goes in without ConvertJE,
                                    // unlike its neighbours, and BZ appears in two cells with an
                                    // empty one between them.
                                    if (elementCostJGJJ.GetAttribute("VarName") == "STD_RFZL")
                                    {
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("unit")), 1, 1);
                                        pdfGenerate.AddToCell2(elementCost.GetAttribute("unitTot1"));
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCost.GetAttribute("unit")), 1, 1);
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);
                                    }
                                    else
                                    {
                                        // Other VarNames leave the first four value cells empty
                                        // and repeat BZ in the last two, keeping the count at six.
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);
                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);
                                    }
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);

                                }
                                else if (elementCostJGJJ.GetAttribute("BSTR") == elementCost.GetAttribute("BSTR") && elementCost.GetAttribute("VarName") == "STD_JXFEE")  //机械费
                                {
                                    // STD_JXFEE kind: 3 identifying cells, 3 empty, six empty
                                    // value cells, BZ in the seventh, then five empty: 18 cells.
                                    pdfGenerate.AddToCell2((serialNumber++).ToString());
                                    pdfGenerate.AddToCell2(elementCost.GetAttribute("repNo"));
                                    pdfGenerate.AddToCell2_Left(elementCost.GetAttribute("JMC"),1,1);

                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");

                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementCostJGJJ.GetAttribute("BZ")), 1, 1);

                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Recurses with the same GCZCOST node. Depth grows with FBFXGC nesting, and
                    // this code sets no limit on it.
                    WriteGclqd(pdfGenerate, globalCache, nodeFBFXGC, nodeGCZCOST);
                }
            }
        }
    }
}
