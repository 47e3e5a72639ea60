/*
 * Builds a summary chapter in the PDF: a titled chapter, a line pairing a fixed label with
 * globalCache.strXMMC, and an eight-column table with one row per project node, one row per child
 * of each project, and a closing totals row. WriteDxhz drives the work and calls CreateTable for
 * the header cells first. Later cell calls go through pdfGenerate without naming the table, so the
 * order of calls sets the order of cells. Amounts are summed from XML nodes looked up through
 * globalCache, rounded to two places and passed through PDFGenerate.ConvertJE. SetFont returns
 * nothing, so each font setting applies to the calls that follow it.
 */
using ResourceStrings;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf
{
    public class SummaryChapterWriter
    {
        /// <summary>
        /// 创建表格。
        /// </summary>
        /// <returns>表格。</returns>
        #region Method
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(
            StringTable.WeKvfEoA11(1694), 9f);
            // Relative widths sum to 16 across the 8 columns, so the first column gets 1/16 of the
            // table width, the second 3/16, and each of the other six 2/16.
            float[] widths = new float[]{1 ,3,2,2,2,2,2,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
           
            // Five header calls pass 2, 1, one passes 1, 4, and four more pass nothing extra;
            // WriteDxhz writes eight cells per data row to match this layout.
            pdfGenerate.AddToCell2(
            StringTable.WeKvfEoA11(1746), 2, 1);
            pdfGenerate.AddToCell2(
            StringTable.WeKvfEoA11(71836), 2, 1);
            pdfGenerate.AddToCell2(
            StringTable.WeKvfEoA11(71984), 2, 1);
            pdfGenerate.AddToCell2(
            StringTable.WeKvfEoA11(147806), 1, 4);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1864), 2, 1);


            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(73872));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(147822));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(74484));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(5568));
            // The table is returned so WriteDxhz can add it to the chapter once every row is
            // written.
            return table;
        }
        #endregion

        /// <param name="pdfGenerate">类对象。</param>
        /// <param name="globalCache">公用参数。</param>
        #region Interface
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate /*插入PDF文件的类*/,GlobalCache globalCache/*一些公用数据类*/)
        {
            // The chapter title and the 18-point bold paragraph written into it use the same
            // resource string.
            Chapter chapter = pdfGenerate.CreateChapter(StringTable.
             WeKvfEoA11(107842));
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.WeKvfEoA11(107842)), chapter);
            // The font is set back to 9 points before the phrase and the table so the title size
            // does not carry over.
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.WeKvfEoA11(3788));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable pdfPTable = CreateTable(pdfGenerate);
            // Each node returned here becomes one project row; j numbers the projects from 1 and
            // totalMoney sums their amounts.
            XmlNodeList projectNodes = globalCache.ReadNodes(StringTable.WeKvfEoA11(147846));
            int j=1;
            decimal totalMoney=0;
            foreach (XmlNode projectNode in projectNodes)
            {
                XmlElement projectElement = (XmlElement)projectNode;
                decimal xmMoney = 0;
                // This first pass over the children only computes xmMoney, because the project row
                // that shows this sum has to be written before the child rows.
                foreach (XmlNode childNode in projectNode.ChildNodes)
                {
                    XmlElement itemElement = (XmlElement)childNode;
                    // The lookup path is built from a prefix, the child's attribute and a suffix;
                    // a child whose path finds no node adds nothing to the sum.
                    XmlNode repairTypeNode1 = globalCache.ReadNode(StringTable.WeKvfEoA11(147932) + itemElement.GetAttribute(StringTable.WeKvfEoA11(92732)) + StringTable.WeKvfEoA11(71804));
                    
                    if (repairTypeNode1 != null)
                    {
                        XmlNodeList nodes = repairTypeNode1.SelectNodes(StringTable.WeKvfEoA11(146650));
                        foreach (XmlNode node in nodes)
                        {
                            XmlElement ele = (XmlElement)node;
                            // Only elements whose attribute matches one of three resource values
                            // are counted.
                            if (ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(79902) || ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(79962)
                                || ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(108852))
                            {
                                // A blank amount is replaced by a fixed resource string before
                                // conversion; a non-empty value that is not a number makes
                                // Convert.ToDecimal throw FormatException, which ends the whole
                                // method.
                                xmMoney += Convert.ToDecimal(ele.GetAttribute(StringTable.WeKvfEoA11(5132)) == "" ? StringTable.WeKvfEoA11(1930) : ele.GetAttribute(StringTable.WeKvfEoA11(5132)));
                            }
                        }
                    }
                }
                // totalMoney adds the unrounded sum and is rounded only when shown, so the totals
                // row can differ from the shown rows: two projects of 0.005 each show 0.01 and
                // 0.01, while the total of 0.010 shows 0.01.
                totalMoney += xmMoney;
                pdfGenerate.AddToCell2(j.ToString());
                pdfGenerate.AddToCell2_Left(projectElement.GetAttribute(StringTable.WeKvfEoA11(78762)),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(projectElement.GetAttribute(StringTable.WeKvfEoA11(92878))),1,1);
                // MidpointRounding.AwayFromZero turns 12.345 into 12.35, where the default
                // banker's rounding would give 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xmMoney,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(projectElement.GetAttribute(StringTable.WeKvfEoA11(92968))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(projectElement.GetAttribute(StringTable.WeKvfEoA11(93142))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(projectElement.GetAttribute(StringTable.WeKvfEoA11(93154))), 1, 1);
                pdfGenerate.AddToCell2_Left(projectElement.GetAttribute(StringTable.WeKvfEoA11(1864)), 1, 1);

                

                // n restarts at 1 for each project and is post-incremented, so for j = 2 the third
                // child is labelled 2, the separator string, then 3.
                int n = 1;
                foreach (XmlNode childNode in projectNode.ChildNodes)
                {
                    XmlElement itemElement = (XmlElement)childNode;

                    pdfGenerate.AddToCell2((j + StringTable.WeKvfEoA11(2086) + n++).ToString());
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringTable.WeKvfEoA11(78668)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.WeKvfEoA11(92748))),1,1);
                    // This repeats the first pass's lookup; the node found here supplies the three
                    // strings below and also itemMoney.
                    XmlNode repairTypeNode1 = globalCache.ReadNode(StringTable.WeKvfEoA11(147932) + itemElement.GetAttribute(StringTable.WeKvfEoA11(92732)) + StringTable.WeKvfEoA11(71804));
                    string jzjgjp = "";
                    string jzjg = "";
                    string jzje = "";
                    // The three strings stay empty and itemMoney stays 0 when no node is found or
                    // no element matches.
                    decimal itemMoney = 0;
                    if (repairTypeNode1 != null)
                    {
                        // Each element's type attribute decides which of the three strings gets
                        // its value; if several elements share a type, the last one in document
                        // order wins.
                        XmlNodeList nodes = repairTypeNode1.SelectNodes(StringTable.WeKvfEoA11(146558));
                        foreach (XmlNode node in nodes)
                        {
                            XmlElement ele = (XmlElement)node;
                            if (ele.GetAttribute(StringTable.WeKvfEoA11(75094)) == StringTable.WeKvfEoA11(75486))
                            {
                                jzjg = ele.GetAttribute(StringTable.WeKvfEoA11(5132));
                            }
                            else if (ele.GetAttribute(StringTable.WeKvfEoA11(75094)) == StringTable.WeKvfEoA11(128412))
                            {
                                jzje = ele.GetAttribute(StringTable.WeKvfEoA11(5132));
                            }
                            else if (ele.GetAttribute(StringTable.WeKvfEoA11(75094)) == StringTable.WeKvfEoA11(128654))
                            {
                                jzjgjp = ele.GetAttribute(StringTable.WeKvfEoA11(5132));
                            }
                        }

                        // itemMoney applies the first pass's filter to this child alone, so before
                        // rounding the child amounts of a project add up to the xmMoney shown on
                        // its row.
                        XmlNodeList nodes1 = repairTypeNode1.SelectNodes(StringTable.WeKvfEoA11(146650));

                        foreach (XmlNode node in nodes1)
                        {
                            XmlElement ele = (XmlElement)node;
                            if (ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(79902) || ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(79962)
                                || ele.GetAttribute(StringTable.WeKvfEoA11(2926)) == StringTable.WeKvfEoA11(108852))
                            {
                            
                                itemMoney += Convert.ToDecimal(ele.GetAttribute(StringTable.WeKvfEoA11(5132)) == "" ? StringTable.WeKvfEoA11(1930) : ele.GetAttribute(StringTable.WeKvfEoA11(5132)));
                            }
                        }
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemMoney,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jzjgjp), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jzjg), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jzje), 1, 1);
                    // An empty cell fills the eighth column of a child row.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                
                
                // j advances only once per project, so child labels keep their parent's number.
                j++;
            }


           // Both nodes are cast and read without a null check, so the totals row expects them to
           // exist in globalCache's data.
           XmlNode xml2 =  globalCache.ReadNode(StringTable.WeKvfEoA11(110170));
           XmlElement furtherReconDetail = (XmlElement)xml2;
           XmlNode xml3 = globalCache.ReadNode(StringTable.WeKvfEoA11(148034));
           XmlElement basicPriceCheckResult = (XmlElement)xml3;

           // The totals row is one label cell given 1, 2, followed by five values and an empty
           // cell; the second value is the rounded grand total, and the others come from the two
           // nodes read above.
           pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1896),1,2);
           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(furtherReconDetail.GetAttribute(StringTable.WeKvfEoA11(9036))), 1, 1);
           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(basicPriceCheckResult.GetAttribute(StringTable.WeKvfEoA11(92968))), 1, 1);
           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(basicPriceCheckResult.GetAttribute(StringTable.WeKvfEoA11(93142))), 1, 1);
           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(basicPriceCheckResult.GetAttribute(StringTable.WeKvfEoA11(93154))), 1, 1);
           pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table is added only after all rows are written, and the chapter itself is then
            // added with true.
            pdfGenerate.AddInSection(pdfPTable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
        #endregion
    }
}
