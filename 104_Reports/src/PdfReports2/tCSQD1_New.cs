/*
 * Builds one PDF report section: a titled heading followed by a single 12-column table filled from
 * an XML subtree taken from the global cache. WriteReportSection drives the work.
 * CollectDetailNodes first flattens the subtree into a list of detail nodes. Then, for each node,
 * WriteReportSection writes a block of label cells, a header row from AddDetailHeaderRow, one row
 * per child record and a closing total row. All cells go through the shared PDFGenerate object in
 * the order they should appear, and the finished table is attached to the section only after the
 * last cell.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime;

using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

using System.Data.SQLite;


using DotZLib;
using System.Runtime.CompilerServices;
using System.Management;

namespace PdfReports2
{
    public class tCSQD1_New
    {
        /// <summary>
        /// Writes the twelve column captions of a detail block at 9pt, one cell each, so the
        /// caption row fills exactly the twelve columns of the table created in WriteReportSection.
        /// The font is set here because the label cells written just before it may have been
        /// rendered differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddDetailHeaderRow(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9f);
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(3604));
            o.AddToCell2(StringResources.StringTable.GetString(3616));
            o.AddToCell2(StringResources.StringTable.GetString(3628));
            o.AddToCell2(StringResources.StringTable.GetString(750));
            o.AddToCell2(StringResources.StringTable.GetString(3636));
            o.AddToCell2(StringResources.StringTable.GetString(3646));
            o.AddToCell2(StringResources.StringTable.GetString(3656));
            o.AddToCell2(StringResources.StringTable.GetString(3666));
            o.AddToCell2(StringResources.StringTable.GetString(3676));
            o.AddToCell2(StringResources.StringTable.GetString(3684));
            o.AddToCell2(StringResources.StringTable.GetString(3694));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void WriteReportSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The same table string is used both as the section title and as the heading paragraph
            // text.
            Section csxmJSBSection = pdfGenerate.CreateSection(StringResources.StringTable.GetString(3702), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(3702)), csxmJSBSection);

            // The font is dropped back to 9pt after the 18pt heading so the table cells are not
            // rendered at heading size.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // Twelve relative widths go with the column count of 12 passed below. The first
            // column, which holds the row number, is half the width of most others, and the third,
            // which holds the name text, is the widest.
            float[] widths = new float[] { 1f, 2f, 3f, 2f, 2f, 2f, 2f,2f, 2f, 2f, 2f ,2f};
            PdfPTable biaoge = pdfGenerate.CreatePDFTable(12, widths);

            // CollectDetailNodes calls SelectNodes on this node, so a missing node here ends in an
            // exception rather than an empty section.
            XmlNode node = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3728));
            System.Collections.ArrayList arrayList = new ArrayList();
            CollectDetailNodes(arrayList, node);
            int i = 1;
            XmlNode lastNode = null;
            foreach (XmlNode zjmxNode in arrayList)
            {
                XmlNode gzlNode = null;
                // The parent or grandparent group node is found here for each detail node and kept
                // in lastNode. In the shown code that value never reaches the table.
                if (zjmxNode.ParentNode != null && zjmxNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                {
                    if (zjmxNode.ParentNode.ParentNode != null  && zjmxNode.ParentNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                    {
                        gzlNode = zjmxNode.ParentNode.ParentNode;
                    }
                    else
                    {
                        gzlNode = zjmxNode.ParentNode;
                    }
                }
                else
                {
                    gzlNode = null;
                }
                if (lastNode != gzlNode)
                {
                    lastNode = gzlNode;
                }
                XmlElement e = (XmlElement)zjmxNode;
                // An empty attribute is replaced by a fixed table string before conversion. A
                // non-empty value that does not parse as a number under the current culture makes
                // Convert throw, which aborts the whole section.
                double tempMaterialCost = Convert.ToDouble(e.GetAttribute(StringResources.StringTable.GetString(3800)) == "" ? StringResources.StringTable.GetString(242) : e.GetAttribute(StringResources.StringTable.GetString(3800)));
                double tempAllCost = Convert.ToDouble(e.GetAttribute(StringResources.StringTable.GetString(3812)) == "" ? StringResources.StringTable.GetString(242) : e.GetAttribute(StringResources.StringTable.GetString(3812)));
                // The six label cells come in pairs with spans of 8 and 4, and each pair adds up
                // to the 12 table columns. This gives three label lines before the column
                // captions.
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(108)+ globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128) , 1, 8);
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(3832) + e.GetAttribute(StringResources.StringTable.GetString(3846)), 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(3858) + e.GetAttribute(StringResources.StringTable.GetString(3872)), 1, 8);
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(3890) + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(3812))), 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(3904)+ e.GetAttribute(StringResources.StringTable.GetString(2620)), 1, 8);
                // The material cost is rounded to two places with midpoint values moving away from
                // zero, so 12.345 becomes 12.35 before ConvertJE formats it.
                pdfGenerate.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(3918)+ Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(tempMaterialCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 4);
                AddDetailHeaderRow(pdfGenerate);
                // Row numbering restarts at 1 for every detail block, and the seven ratio
                // accumulators are reset to zero with it.
                int j = 1;
                decimal zczjje1XS2, sbazjje5XS7, yssbzjje6XS8, yssczje5XS6, shzyje4XS5, clzyje3XS4, cljr2XS3;
                zczjje1XS2 = sbazjje5XS7 = yssbzjje6XS8 = yssczje5XS6 = shzyje4XS5 = clzyje3XS4 = cljr2XS3 = 0;
                // Each child record becomes one table row: four text cells followed by eight
                // right-aligned numeric cells, which matches the 12 columns.
                foreach (XmlNode zjmxDetailNode in zjmxNode.SelectNodes(StringResources.StringTable.GetString(3932)))
                {

                    XmlElement eZjmxDetail = (XmlElement)zjmxDetailNode;

                    pdfGenerate.AddToCell2(j++.ToString());
                    pdfGenerate.AddToCell2(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3972)));
                    pdfGenerate.AddToCell2_Left(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(2620)), 1, 1);
                    pdfGenerate.AddToCell2(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3846)));

                    // Every amount on the row is read the same way: an empty attribute gets the
                    // default string, then the value is converted to decimal so the ratios below
                    // avoid binary floating-point error.
                    decimal hjZcZj1 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3812)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3812)));
                    decimal hjZcZj2 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3984)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3984)));
                    decimal clzy3 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4006)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4006)));
                    decimal rgf4 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4034)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4034)));
                    decimal jxsbfy5 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4060)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4060)));
                    decimal glf6 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4088)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4088)));
                    decimal qt7 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4112)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(4112)));
                    decimal xj8 = Convert.ToDecimal(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3800)) == "" ? StringResources.StringTable.GetString(242) : eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3800)));

                    // All seven figures are divided by the attribute 3812 amount of the same row.
                    // For example, with 200 as that amount and 50 as the attribute 3984 amount,
                    // the second numeric cell shows 0.25. A zero divisor would make decimal
                    // division throw, so every ratio is set to 0 in that case instead.
                    if (hjZcZj1 != 0)
                    {
                        zczjje1XS2 = hjZcZj2 / hjZcZj1;
                        sbazjje5XS7 = clzy3 / hjZcZj1;
                        yssbzjje6XS8 = rgf4 / hjZcZj1;
                        yssczje5XS6 = jxsbfy5 / hjZcZj1;
                        shzyje4XS5 = glf6 / hjZcZj1;
                        clzyje3XS4 = qt7 / hjZcZj1;
                        cljr2XS3 = xj8 / hjZcZj1;
                    }
                    else
                    {
                        zczjje1XS2 = 0;
                        sbazjje5XS7 = 0;
                        yssbzjje6XS8 = 0;
                        yssczje5XS6 = 0;
                        shzyje4XS5 = 0;
                        clzyje3XS4 = 0;
                        cljr2XS3 = 0;
                    }
                    
                    // The first numeric cell shows the raw divisor amount as it appears in the
                    // XML, not a ratio.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eZjmxDetail.GetAttribute(StringResources.StringTable.GetString(3812))), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zczjje1XS2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sbazjje5XS7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yssbzjje6XS8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yssczje5XS6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(shzyje4XS5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(clzyje3XS4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The last ratio uses the same attribute 3800 amount that the closing row
                    // below prints unscaled for the whole block.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(cljr2XS3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                // The closing row is one caption cell spanning 11 columns plus one right-aligned
                // amount cell, which again totals 12.
                pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 11);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(3800))), 1, 1);
                
            }
            // The table is placed into the section only after every block has been written. Any
            // block added after this call would not appear in the section.
            pdfGenerate.AddInSection(biaoge, csxmJSBSection);
            
            pdfGenerate.NewSectionPage(csxmJSBSection);
        }


        /// <summary>
        /// Walks the tree depth first. Matching group children are visited recursively before the
        /// node's own detail children are added, so nested details come out ahead of the details
        /// that sit directly under their parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectDetailNodes(System.Collections.ArrayList arrayList, XmlNode yngcdyNode)
        {
            // Recursion continues through each level of group nodes with this name. It stops when
            // a node has no such children, so its depth follows the depth of the XML.
            foreach (XmlNode yngcdyNode2 in yngcdyNode.SelectNodes(StringResources.StringTable.GetString(3772)))
            {
                CollectDetailNodes(arrayList, yngcdyNode2);
            }
            foreach (XmlNode zjmxNode in yngcdyNode.SelectNodes(StringResources.StringTable.GetString(4132)))
            {
                arrayList.Add(zjmxNode);
            }
        }
    }
}
