/*
 * Builds a PDF chapter that shows a fee summary table for the project held in the global cache.
 * WriteDWGC clears a set of static running totals and has SumFees walk the fee XML node
 * recursively, adding amounts into those totals. It then writes a three-column table of numbered
 * rows holding the rounded totals and appends it to the chapter. The totals are static fields
 * shared by WriteDWGC and every recursive SumFees call, so they must be reset before summing and
 * read only after SumFees returns.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Collections;
using Localization;

namespace PdfReports
{
    public partial class PdfReportWriter
    {
        /// <summary>
        /// Running totals filled by SumFees and read by WriteDWGC. Because they are static, they
        /// outlive a single report and must be zeroed before each run.
        /// </summary>
        private static decimal buildingFee = 0;
        private static decimal installationFee = 0;
        private static decimal structureInstallationFee = 0;
        private static decimal nonCompetitiveFee = 0;
        private static decimal environmentalFee = 0;
        private static decimal temporaryFacilityFee = 0;
        private static decimal smallMachineryFee = 0;
        private static decimal safetyFee = 0;
        /// <summary>
        /// Summed from items whose type attribute matches the same string used for the grand-total
        /// row label, separately from the other item categories.
        /// </summary>
        private static decimal grandTotal = 0;
        private static decimal subtotal = 0;



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFeeTable(PDFGenerate pdf)
        {
            // Relative widths 1:3:2 give a narrow number column, a wide label column and a middle
            // amount column.
            float[] widths=new float[] { 1f, 3f,2f};
            // The table is made with three columns, so cells added later fill rows three at a
            // time.
            PdfPTable table;table = pdf.CreatePDFTable(3, widths);

            // iTextSharp repeats the first row as a header when the table breaks across pages.
            table.HeaderRows = 1;
						pdf.SetFont(StringTable.sf2fZFPPWm(846), 9);
						// The header cells are written through pdf, not through the returned table
						// reference.
						pdf.AddToCell2(StringTable.sf2fZFPPWm(854));
						pdf.AddToCell2(StringTable.sf2fZFPPWm(12756));
						pdf.AddToCell2(StringTable.sf2fZFPPWm(2638));
						return table;
        }

  
        /// <summary>
        /// Reset the totals, sum them from the XML, write the rows in a fixed order, then add the
        /// table to the chapter and the chapter to the document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate,
                                     ElvaLio.GlobalCache globalCache)
        {
            // 创建一个章节    
            Chapter chapter = pdfGenerate.CreateChapter(StringTable.sf2fZFPPWm(12772));  //投标人资格条件、符合性审查资料
						pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 18, 1);
						pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.sf2fZFPPWm(12772)), chapter);

            pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9);

            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.sf2fZFPPWm(926));
            // The project name comes from the cache as a separate chunk appended to the label
            // phrase.
            Chunk projectNameChunk = pdfGenerate.CreateChunk(globalCache.strXMMC);

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, projectNameChunk), chapter);


            //基本信息对象
            PdfPTable table;

            // Creating the table here writes its header row before any data rows.
            table  = CreateFeeTable(pdfGenerate);

            


            //专业工种对象
            XmlNode feeNode = globalCache.ReadNode(StringTable.sf2fZFPPWm(12800));
            // Without this reset a second report in the same process would add its amounts onto
            // the previous report's totals.
            buildingFee = 0;
            installationFee = 0;
            structureInstallationFee = 0;
            nonCompetitiveFee = 0;
            environmentalFee = 0;
            temporaryFacilityFee = 0;
            smallMachineryFee = 0;
            safetyFee = 0;
            grandTotal = 0;
            subtotal = 0;
            ArrayList items = new ArrayList();


            // SumFees must finish before any row is written, since every amount below is read from
            // the totals it fills.
            SumFees(pdfGenerate, globalCache, items, feeNode);

            XmlElement feeElement = (XmlElement)feeNode;
            // rowIndex numbers the top-level rows, and the two group indexes number sub-rows
            // within the first and second groups.
            int rowIndex = 1;
            int firstGroupIndex = 1;
            int secondGroupIndex = 1;
            decimal totalFee = 0; //措施工程费

            #region 文件            
            // Writes "1" and moves rowIndex to 2, so the sub-rows below compute their prefix as
            // rowIndex - 1 = 1.
            pdfGenerate.AddToCell2(rowIndex++.ToString());

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12840), 1, 1);//安全文明施工费
            // Rounding is away from zero: 12.345 becomes 12.35, not 12.34 as the default banker's
            // rounding would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(safetyFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Builds a sub-row number from the parent row, a separator string and firstGroupIndex,
            // giving the parent number 1 with sub-numbers 1, 2, 3 and 4 on successive rows.
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + firstGroupIndex++);

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12858), 1, 1);//不可竞争性费
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nonCompetitiveFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + firstGroupIndex++);

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12874), 1, 1);//环境保护费
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(environmentalFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + firstGroupIndex++);


            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12890), 1, 1);//临时设施费
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temporaryFacilityFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + firstGroupIndex++);

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12906), 1, 1);//小型机械设备使用费
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(smallMachineryFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Writes "2" and moves rowIndex to 3 to start the second group.
            pdfGenerate.AddToCell2(rowIndex++.ToString());

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(11310), 1, 1);//合计             
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Prefix is now 2, and secondGroupIndex runs 1, 2, 3 across the three rows that
            // follow.
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + secondGroupIndex++);


            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12922), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(buildingFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + secondGroupIndex++);

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12938), 1, 1);//建筑安装工程
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(installationFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((rowIndex - 1) + StringTable.sf2fZFPPWm(1376) + secondGroupIndex++);

            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(12954), 1, 1);//构筑物安装工程
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(structureInstallationFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Writes "3", the last top-level number; rowIndex ends at 4 and is not used again.
            pdfGenerate.AddToCell2(rowIndex++.ToString());



            pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(3706), 1, 1);//总计 
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);




            // totalFee starts at 0, so it equals the sum of these three totals. For example, 10 +
            // 200 + 1000 gives 1210 before rounding.
            totalFee += safetyFee + subtotal + grandTotal;

						// The label cell passes 1, 2 where the other cells pass 1, 1.
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726), 1, 2);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalFee,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion

            // The table is added only after all cells are written.
            pdfGenerate.AddInChapter(table, chapter);

            #region 章节
            pdfGenerate.AddInChapter(chapter, true);
            #endregion
        }

        /// <summary>
        /// Walks the XML tree and adds amounts into the static totals. Every recursive call writes
        /// into the same fields, so results depend on the caller resetting them first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SumFees(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList items, XmlNode node)
        {

            // First recurses into child nodes matching this path, so nested groups are summed
            // before this node's own projects.
            foreach (XmlNode childNode in node.SelectNodes(StringTable.sf2fZFPPWm(12970)))
            {
                SumFees(pdf, cache, items, childNode);
            }



            foreach (XmlNode projectNode in node.SelectNodes(StringTable.sf2fZFPPWm(12982)))
            {
                //分部分项工程量清单计价表               
                foreach (XmlNode itemNode in projectNode.SelectNodes(StringTable.sf2fZFPPWm(12994)))
                {
                    var itemElement = (XmlElement)itemNode;
                    // The else-if chain with continue puts each item into at most one total,
                    // chosen by the first type value it matches; items matching none are skipped.
                    if (itemElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11346))
                    {
                        // GetAttribute returns an empty string when the attribute is absent, so a
                        // missing amount uses the fallback text. Convert.ToDecimal parses with the
                        // current culture and throws FormatException on non-numeric text.
                        buildingFee += Convert.ToDecimal(itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                        continue;
                    }
                    else if (itemElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11360))
                    {
                        installationFee += Convert.ToDecimal(itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                        continue;
                    }
                    else if (itemElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11374))
                    {
                        structureInstallationFee += Convert.ToDecimal(itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                        continue;
                    }
                    else if (itemElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(3706))
                    {
                        grandTotal += Convert.ToDecimal(itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                        continue;
                    }
                    else if (itemElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11310))
                    {
                        subtotal += Convert.ToDecimal(itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : itemElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                    }
                }

                // Runs once per project node and selects from node, not projectNode, recursing
                // into each match.
                foreach (XmlNode measureChildNode in node.SelectNodes(StringTable.sf2fZFPPWm(13018)))
                {
                    SumFees(pdf, cache, items, measureChildNode);
                }
                //措施项目清单计价表
                foreach (XmlNode measureNode in projectNode.SelectNodes(StringTable.sf2fZFPPWm(13018)))
                {
                    var measureElement = (XmlElement)measureNode;
                    // Only measure entries whose name attribute matches the label used for the
                    // safety row add into safetyFee.
                    if (measureElement.GetAttribute(StringTable.sf2fZFPPWm(1476)) == StringTable.sf2fZFPPWm(12840))
                    {
                        safetyFee += Convert.ToDecimal(measureElement.GetAttribute(StringTable.sf2fZFPPWm(11726)) == "" ? StringTable.sf2fZFPPWm(2786) : measureElement.GetAttribute(StringTable.sf2fZFPPWm(11726)));
                    }



                    // Inside the measure loop, this recursion runs again for every measure node of
                    // every project.
                    foreach (XmlNode feeChildNode in node.SelectNodes(StringTable.sf2fZFPPWm(10482)))
                    {
                        SumFees(pdf, cache, items, feeChildNode);
                    }
                    // Fee entries under a measure are classified by a different attribute, and
                    // their amount comes from a different attribute than the item amounts.
                    foreach (XmlNode feeNode in measureNode.SelectNodes(StringTable.sf2fZFPPWm(10482)))
                    {
                        var feeElement = (XmlElement)feeNode;
                        // As with items, the first matching category wins, and unmatched fee
                        // entries add nothing.
                        if (feeElement.GetAttribute(StringTable.sf2fZFPPWm(13040)) == StringTable.sf2fZFPPWm(13060))
                        {
                            nonCompetitiveFee += Convert.ToDecimal(feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)) == "" ? StringTable.sf2fZFPPWm(2786) : feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)));
                            continue;
                        }
                        else if (feeElement.GetAttribute(StringTable.sf2fZFPPWm(13040)) == StringTable.sf2fZFPPWm(13084))
                        {
                            environmentalFee += Convert.ToDecimal(feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)) == "" ? StringTable.sf2fZFPPWm(2786) : feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)));
                            continue;
                        }
                        else if (feeElement.GetAttribute(StringTable.sf2fZFPPWm(13040)) == StringTable.sf2fZFPPWm(13098))
                        {
                            temporaryFacilityFee += Convert.ToDecimal(feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)) == "" ? StringTable.sf2fZFPPWm(2786) : feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)));
                            continue;
                        }
                        else if (feeElement.GetAttribute(StringTable.sf2fZFPPWm(13040)) == StringTable.sf2fZFPPWm(13112))
                        {
                            smallMachineryFee += Convert.ToDecimal(feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)) == "" ? StringTable.sf2fZFPPWm(2786) : feeElement.GetAttribute(StringTable.sf2fZFPPWm(13072)));
                        }
                    }
                }

                // After its items and measures are summed, the project node itself is walked, so
                // matching descendants nested under it are also counted.
                SumFees(pdf, cache, items, projectNode);
            }


        }



    }
}
