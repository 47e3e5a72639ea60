/*
 * Builds a section listing materials and equipment at provisional prices: a heading, a
 * project-name line and a seven-column table. WriteClzg builds the header and resets the static
 * row counter. It then passes the 分部分项 node to WriteRows, which walks nested 清单专业 nodes
 * depth-first and adds one row for each 清单 whose type is "0". Cells are added through pdfGenerate
 * rather than to the PdfPTable object, so the header has to be written before the rows. The table
 * is placed into the section only after WriteRows returns.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Runtime.CompilerServices;


namespace GALVEVAN.TB
{
    public class tCLZG_buban
    {
        /// <summary>
        /// Row number shared by every recursive WriteRows call, so numbering continues across
        /// nested categories; because it is static, WriteClzg resets it before each table.
        /// </summary>
        static int xrow = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable WriteTablePerHead(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f, 1);
            float[] widths = {1f, 6f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable pdfptable = pdfGenerate.CreatePDFTable(7, widths);
            // With HeaderRows = 1, the seven headings below repeat at the top of every page the
            // table spans.
            pdfptable.HeaderRows = 1;
            // Exactly seven cells fill the header row; adding or dropping one would shift every
            // data row by one column.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2118));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2126));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2134));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(4806));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(4814));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(92));
            return pdfptable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("材料设备暂估价表", 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料设备暂估价表"), section);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f, 1);
            Phrase para = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f);
            Chunk rich_inform = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para, rich_inform), section);
            PdfPTable table = tCLZG_buban.WriteTablePerHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f);
            xrow = 1;
            ArrayList xch = new ArrayList();
            // This node must exist, since WriteRows calls SelectNodes on it without a null check.
            XmlNode singleNode = globalCache.doc_temp.SelectSingleNode("/工程计价/分部分项");
            tCLZG_buban.WriteRows(pdfGenerate, globalCache, xch, singleNode);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            foreach (object obj in parentNode.SelectNodes("清单专业"))
            {
                XmlNode xmlNode = (XmlNode)obj;
                IEnumerator enumerator2 = xmlNode.SelectNodes("清单").GetEnumerator();
                {
                    while (enumerator2.MoveNext())
                    {
                        XmlElement xmlElement = (XmlElement)enumerator2.Current;
                        // Only 清单 elements whose type is exactly "0" become rows; a missing
                        // attribute reads as "" and is skipped.
                        if (xmlElement.GetAttribute("type").Equals("0"))
                        {
                            pdfGenerate.AddToCell2(xrow++.ToString());
                            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("编码"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("计量单位"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("暂估单价")), 1, 1);
                            // An empty quantity or price is replaced by "0" before conversion, so
                            // a missing attribute gives a zero amount.
                            decimal num  = PDFCommon.ToDecimal(xmlElement.GetAttribute("工程量")==""? "0" : xmlElement.GetAttribute("工程量"), 0M);
                            decimal d = PDFCommon.ToDecimal(xmlElement.GetAttribute("暂估单价") == "" ? "0" : xmlElement.GetAttribute("暂估单价"), 0M);
                            // Amount is quantity times unit price, rounded to two places with
                            // halves away from zero: 3 × 0.335 = 1.005 gives 1.01, where banker's
                            // rounding would give 1.00.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num * d ,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Left("", 1, 1);
                        }
                    }
                }
                // This category's own 清单 rows come first, then the recursion into its nested 清单专业,
                // so a parent's items precede its children's.
                tCLZG_buban.WriteRows(pdfGenerate, globalCache, list, xmlNode);
            }
        }
    }
}
