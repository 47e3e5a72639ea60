/*
 * Builds a PDF section with an 11-column fee table, one row per qualifying package. Packages are
 * XML nodes selected from p.doc_temp, and fee kinds are resolved through the first table of a
 * DataSet converted from another node of that document. Each fee element is matched to a DataSet
 * row by id and classified by that row's name text into one of six amount strings, which are
 * formatted through PDFGenerate.ConvertJE. The table is added to the section only after all rows,
 * and a new section page follows.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Xml;
using ElvaLio;
using System.Data;

using iTextSharp.text;

using iTextSharp.text.pdf;

namespace PdfReportVariants {
    class VariantReportBuilder {
        /// <summary>
        /// 创建费用明细表头
        /// </summary>
        /// <param name="o">PDF对象</param>
        /// <param name="p">全局变量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable BuildHeaderTable(PDFGenerate o, GlobalCache p)
		{
			o.SetFont(Resources.StringTable.Get(0x0), 9, 1);
			float[] a = new float[11] { 1, 4, 3, 2, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable table = o.CreatePDFTable(11, a);
			//表头
			o.AddToCell2(Resources.StringTable.Get(0x58A));
			o.AddToCell2(Resources.StringTable.Get(0x1CEE0));
			o.AddToCell2(Resources.StringTable.Get(0x1EDC));
			o.AddToCell2(Resources.StringTable.Get(0x1EEC));
			//标段（包）维度费用明细
			a = new float[6] { 2, 2, 2, 2, 2, 2 };
			PdfPTable table2 = o.CreatePDFTable(a);
			PdfPCell pdfPCell = o.CreateCell2(Resources.StringTable.Get(0x1CEEA), 1, 6);
			table2.AddCell(pdfPCell);
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CEF4)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CFC6)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF12)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF22)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF34)));
			table2.AddCell(o.CreateCell2(Resources.StringTable.Get(0x1CF46)));
			o.AddToCell2(table2, 1, 6);
			//表头
			o.AddToCell2(Resources.StringTable.Get(0x1F3E));
			return table;
		}
		/// <summary>
		/// 添加专家抽取费页
		/// </summary>
		/// <param name="o">PDF对象</param>
		/// <param name="p">全局变量</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteVariantSection(PDFGenerate o, GlobalCache p)//添加专家抽取费页
		{
            Section section = o.CreateSection(Resources.StringTable.Get(0x1FE4), 1, p.chap);
			o.SetFont(Resources.StringTable.Get(0x0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, Resources.StringTable.Get(0x1FE4)), section);
			o.SetFont(Resources.StringTable.Get(0x0), 9);
			o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x82)), section);
			//输出标书段（包）
			o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x4C2) + p.strDwgcBH), section);
			o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x88) + p.strDwgcMC), section);
            o.AddInSection(o.CreateParagraph(0, Resources.StringTable.Get(0x82)), section);
			PdfPTable table = BuildHeaderTable(o,p);
			o.SetFont(Resources.StringTable.Get(0x0), 9);
            // SelectSingleNode returns null when nothing matches, and reading OuterXml then throws
            // NullReferenceException.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(p.doc_temp.SelectSingleNode(Resources.StringTable.Get(0x1CBA)).OuterXml);
            // Counts printed rows only, so skipped packages leave no gaps.
            int num = 1;
            XmlNodeList xmlNodeList = p.doc_temp.SelectNodes(Resources.StringTable.Get(0x2424));
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlElement xml2 = (XmlElement)xmlNode;
                XmlNodeList xmlNodeList2 = xml2.SelectNodes(Resources.StringTable.Get(0x2078));
                // A package needs a type attribute equal to the table entry and at least one fee
                // child to get a row.
                if (xml2.GetAttribute(Resources.StringTable.Get(0xBE4)).Equals(Resources.StringTable.Get(0xDA)) && xmlNodeList2.Count > 0)
                {
                    // Each fee kind defaults to an empty string, so a package lacking that kind
                    // passes "" to ConvertJE.
                    string text = "";
                    string text2 = "";
                    string text3 = "";
                    string text4 = "";
                    string text5 = "";
                    string text6 = "";
                    foreach (XmlElement xmlElement in xmlNodeList2)
                    {
                        // The amount stays as raw attribute text here; formatting happens only
                        // when the cells are written.
                        string attribute = xmlElement.GetAttribute(Resources.StringTable.Get(0x138));
                        // Dataset.Tables[0] throws IndexOutOfRangeException if the conversion
                        // produced no tables.
                        DataRow[] dataRow = dataSet.Tables[0].Select(Resources.StringTable.Get(0xC52) + xmlElement.GetAttribute(Resources.StringTable.Get(0xC64)) + Resources.StringTable.Get(0xC72));
                        // A fee whose id matches no row is skipped instead of failing.
                        if (dataRow.Length != 0)
                        {
                            
                            string text7 = dataRow[0][Resources.StringTable.Get(0xEE)].ToString();
                            // The first matching branch wins, and a later fee of the same kind
                            // replaces an earlier one rather than adding to it.
                            if (text7.Contains(Resources.StringTable.Get(0x1F22)))
                            {
                                text = attribute;

                            }
                            else if (text7.Contains(Resources.StringTable.Get(0x1F2A)))
                            {
                                text2 = attribute;

                            }
                            else if (text7.Contains(Resources.StringTable.Get(0x1F30)))
                            {
                                text3 = attribute;

                            }
                            else if (text7.Contains(Resources.StringTable.Get(0x1CFD4)))
                            {
                                text4 = attribute;

                            }
                            else if (text7.Contains(Resources.StringTable.Get(0x1CFDE)))
                            {
                                text5 = attribute;

                            }
                            else if (text7.Contains(Resources.StringTable.Get(0xD48)) && !text7.Contains(Resources.StringTable.Get(0x1F22)))
                            {
                                text6 = attribute;

                            }
                        }
                    }
                    // Eleven cells in header order: number, two package attributes, a blank
                    // column, the six fee amounts, then one more package attribute.
                    o.AddToCell2((num++).ToString());
                    o.AddToCell2_Left(xml2.GetAttribute(Resources.StringTable.Get(0x1FD6)), 1, 1);
                    o.AddToCell2_Left(xml2.GetAttribute(Resources.StringTable.Get(0xEE)), 1, 1);
                    o.AddToCell2_Left("", 1, 1);

                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text2), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text3), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text4), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text5), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(text6), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xml2.GetAttribute(Resources.StringTable.Get(0xB40))), 1, 1);
                }
			}
            // The table is placed in the section only after every row has been added.
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }
	}
}
