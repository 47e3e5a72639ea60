/*
 * Writes an extract of a bill-of-quantities chapter into a PDF through a shared PDFGenerate
 * object, using iTextSharp tables. WriteCsQd1 opens a numbered section and writes the title and
 * the project name. It gets the empty header table from MergeTable_1, then adds rows from two
 * cached XML node collections, and finally places the table in the section and closes it. Cells
 * are appended one call at a time without naming a table, so the order of calls alone decides the
 * column, and each branch below emits eleven cells per row to match the header. Text styling
 * depends on the font last passed to SetFont.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;

namespace PdfReports3
{
    /// <summary>
    /// 清单摘录写入PDF
    /// </summary>
    public class ReportWriter
    {
		#region 方法

        /// <summary>
        /// 清单表头：11列，综合单价拆分为5个子列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable MergeTable_1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            // Header text uses size 10 with style flag 1, the same flag used for the titles in
            // WriteCsQd1; the body rows must reset the font afterwards.
            pdfGenerate.SetFont("texts/simsun.ttc,0", 10, 1);
            // Eleven relative widths, one per column; the name column gets 4 and every other
            // column gets 2, so it is twice as wide as each of the rest.
            float[] widths = new float[] { 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable tableContent = pdfGenerate.CreatePDFTable(11, widths);
			// In iTextSharp the first row is repeated at the top of each page the table spills
			// onto, so the header reappears on every page of a long list.
			tableContent.HeaderRows = 1;

            // The first four header cells fill columns 1 to 4: code, name, feature description and
            // quantity unit.
            PdfPCell cell_1 = pdfGenerate.AddToCell2("子目/子项编号");
            pdfGenerate.AddToCell2("子目/分项工程名称");
            pdfGenerate.AddToCell2("子目/子项特征描述");
            pdfGenerate.AddToCell2("子目/分项工程数量单位");

            // Fifth column: the unit-price heading, which the body fills with DJ.
            pdfGenerate.AddToCell2("清 单 项 目 综 合 单 价（元）");

            widths = new float[] { 2, 2, 2, 2, 2 };
            PdfPTable tableContent_1 = pdfGenerate.CreatePDFTable(widths);
            // The inner table has five columns; its title spans all five in one row, and the five
            // cost-component names form the second row.
            tableContent_1.AddCell(pdfGenerate.CreateCell2("清 单 项 目 综 合 单 价（元）", 1, 5));
            tableContent_1.AddCell(pdfGenerate.CreateCell2("人工费"));
            tableContent_1.AddCell(pdfGenerate.CreateCell2("材料费"));
            tableContent_1.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            tableContent_1.AddCell(pdfGenerate.CreateCell2("管理费与利润"));
            tableContent_1.AddCell(pdfGenerate.CreateCell2("企业管理费与利润"));
            // The inner table is placed as one cell with the same 1, 5 arguments used for its
            // title, so it sits over the five cost-component columns 6 to 10.
            pdfGenerate.AddToCell2(tableContent_1, 1, 5);


            // Eleventh column: the subtotal, which gives 4 + 1 + 5 + 1 = 11 to match the widths.
            pdfGenerate.AddToCell2("综合合价：小计（元）");

            return tableContent;
        }





        /// <summary>
        /// 为pdfGenerate添加清单(分类分部工程项目)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsQd1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            //正身   
            #region 第九章 清单（清单/分类分部工程项目）摘录   清单
            Section sectionGC = pdfGenerate.CreateSection("清单（清单/分类分部工程项目）摘录", 1, globalCache.chap);

            // The title is size 16 with style flag 1; the label below is size 12 with the same
            // flag.
            pdfGenerate.SetFont("texts/simsun.ttc,0", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单（清单/分类分部工程项目）摘录"), sectionGC);//标题

            pdfGenerate.SetFont("texts/simsun.ttc,0", 12, 1);

            Phrase p = pdfGenerate.CreatePhrase("工程名称: ");
            // The font is switched before the chunk is created, so "工程名称: " keeps the style-1 font
            // and the project name is drawn in the plain one.
            pdfGenerate.SetFont("texts/simsun.ttc,0", 12);
            Chunk cText = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, cText), sectionGC);

            // The table is built here, but it is added to the section only after all rows are
            // appended below.
            PdfPTable tableCS = MergeTable_1(pdfGenerate, globalCache);  // 页眉

            // Body rows use the plain size-10 font, overriding the styled font that MergeTable_1
            // left in place.
            pdfGenerate.SetFont("texts/simsun.ttc,0", 10);

            // First collection of list items. Each child is either an o20QD_TYPE_DIR group holding
            // items or a single item. The direct casts to XmlElement below expect only element
            // children, and a text or comment node there would throw.
            XmlNode nodeColection = globalCache.ReadNode_Temp("yjz3Col");
            foreach (XmlNode xnJGZEntityTypeFather in nodeColection.ChildNodes)                
            {
                XmlElement xeJGZEntityTypeFather = (XmlElement)xnJGZEntityTypeFather;

                // A group row shows only its MC name in column 2, followed by nine empty cells.
                // Its own children then follow as item rows; deeper descendants are not read.
                if (xnJGZEntityTypeFather.LocalName == "o20QD_TYPE_DIR")
                {
                    //为处理 父目包含子项

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xeJGZEntityTypeFather.GetAttribute("MC"));

                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");

                    foreach (XmlNode xnJGZEntityTypeChild in xnJGZEntityTypeFather.ChildNodes)
                    {
                       
                        XmlElement xeJGZEntityTypeChild = (XmlElement)xnJGZEntityTypeChild;

                        pdfGenerate.AddToCell2(xeJGZEntityTypeChild.GetAttribute("BH")); //第1列
                        pdfGenerate.AddToCell2_Left(xeJGZEntityTypeChild.GetAttribute("MC"));//第2列

                        // Items in this collection have no unit or quantity of their own, so every
                        // row shows the unit "个" and quantity 1.
                        pdfGenerate.AddToCell2("个"); //数量单位：PDF表格需要无多余字段，project只有1个工程单位 
                        pdfGenerate.AddToCell2_Right("1"); //数量
                        // DJ fills both the unit price and the subtotal, which is consistent with
                        // a quantity of 1. The five cost-component cells stay blank.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJGZEntityTypeChild.GetAttribute("DJ"))); //综合单价


                        pdfGenerate.AddToCell2_Right("");//"工程项目综合单价人工费"
                        pdfGenerate.AddToCell2_Right("");//材料费
                        pdfGenerate.AddToCell2_Right("");//施工机具使用费
                        pdfGenerate.AddToCell2_Right("");//管理费和利润
                        pdfGenerate.AddToCell2_Right("");//企业管理费和利润
                        
                        // With quantity fixed at 1, the subtotal equals DJ, for example DJ "1500"
                        // appears in both columns 5 and 11.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJGZEntityTypeChild.GetAttribute("DJ")));//小计 金额从上级直接取算好的

                    }
                }
                else
                {


                    // A single item outside any group gets the same eleven cells as a grouped
                    // item.
                    pdfGenerate.AddToCell2(xeJGZEntityTypeFather.GetAttribute("BH")); //第1列
                    pdfGenerate.AddToCell2_Left(xeJGZEntityTypeFather.GetAttribute("MC"));//第2列

                    pdfGenerate.AddToCell2("个"); //数量单位：PDF表格需要无多余字段，project只有1个工程单位 
                    pdfGenerate.AddToCell2_Right("1"); //数量
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJGZEntityTypeFather.GetAttribute("DJ"))); //综合单价


                    pdfGenerate.AddToCell2_Right("");//"工程项目综合单价人工费"
                    pdfGenerate.AddToCell2_Right("");//材料费
                    pdfGenerate.AddToCell2_Right("");//施工机具使用费
                    pdfGenerate.AddToCell2_Right("");//管理费和利润
                    pdfGenerate.AddToCell2_Right("");//企业管理费和利润

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJGZEntityTypeFather.GetAttribute("DJ")));//小计 金额从上级直接取算好的
                }



            }



            // Second collection: unlike the first, its rows carry a real unit (DW), a quantity
            // (SL), and each cost component from its own attribute.
            XmlNode node = globalCache.ReadNode_Temp("yjzCol");
            Decimal HJ1, HJ2, HJ3;
            HJ1 = 0; HJ2 = 0; HJ3 = 0;

            foreach (XmlNode xn in node.ChildNodes)
            {
                XmlElement xe = (XmlElement)xn;
                // An o20KJ_TYPE_DIR group gives a name-only row. Each child becomes a full row,
                // and that child's direct o20KJ elements follow as detail rows, three levels in
                // all.
                if (xn.LocalName == "o20KJ_TYPE_DIR")
                {
                    //为处理 父目包含子项
                    
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("MC"));

                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");

                    foreach (XmlNode xnChild in xn.ChildNodes)
                    {
                        XmlElement xeChild = (XmlElement)xnChild;

                        #region 某子节点
                        pdfGenerate.AddToCell2(xeChild.GetAttribute("BH")); //第1列
                        pdfGenerate.AddToCell2_Left(xeChild.GetAttribute("MC"));//第2列
                        pdfGenerate.AddToCell2(xeChild.GetAttribute("DW"));//第3列
                        // An empty SL is replaced by "0" before Convert.ToDecimal, which parses
                        // with the current culture; any other non-numeric text throws a
                        // FormatException.
                        HJ3 = Convert.ToDecimal(xeChild.GetAttribute("SL") == "" ? "0" : xeChild.GetAttribute("SL"));
                        // The quantity is rounded to 3 decimals, with halves going away from zero,
                        // before formatting: "2.3455" becomes 2.346 and "-0.0005" becomes -0.001.
                        // Money attributes are passed to ConvertJE as raw strings, unrounded here.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ3, 3, MidpointRounding.AwayFromZero).ToString()));//第4列
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("DJ"))); //综合单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("RGF"))); //人工费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("CLF"))); //材料费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("SGCJ"))); //施工机具使用费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("GLF"))); //管理费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("QYGLF"))); //企业管理费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeChild.GetAttribute("FBFXHJ")));//分部分项合计

                        // SelectNodes("o20KJ") matches only direct child elements with that exact
                        // name, so other children are skipped.
                        foreach (XmlNode xnChildLeaf in xnChild.SelectNodes("o20KJ"))
                        {
                            XmlElement xeLeaf = (XmlElement)xnChildLeaf;

                            // A detail row leaves the code column empty to set it apart from its
                            // parent item; the other ten cells mirror the item row.
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xeLeaf.GetAttribute("MC"));//第2列
                            pdfGenerate.AddToCell2(xeLeaf.GetAttribute("DW"));//第3列

                            HJ1 = Convert.ToDecimal(xeLeaf.GetAttribute("SL") == "" ? "0" : xeLeaf.GetAttribute("SL"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ1, 3, MidpointRounding.AwayFromZero).ToString()));//第4列
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("DJ"))); //综合单价
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("RGF"))); //人工费
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("CLF"))); //材料费
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("SGCJ"))); //施工机具使用费
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("GLF"))); //管理费
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("QYGLF"))); //企业管理费
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("FBFXHJ")));//分部分项合计
                        }
                        #endregion
                    }
                }
                else
                {

                    // An item outside any group still emits a full row and then its own o20KJ
                    // detail rows, just like a grouped child.
                    pdfGenerate.AddToCell2(xe.GetAttribute("BH")); //第1列
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("MC"));//第2列
                    pdfGenerate.AddToCell2(xe.GetAttribute("DW"));//第3列
                    HJ3 = Convert.ToDecimal(xe.GetAttribute("SL") == "" ? "0" : xe.GetAttribute("SL"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ3, 3, MidpointRounding.AwayFromZero).ToString()));//第4列
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("DJ"))); //综合单价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("RGF"))); //人工费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("CLF"))); //材料费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("SGCJ"))); //施工机具使用费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("GLF"))); //管理费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("QYGLF"))); //企业管理费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("FBFXHJ")));//分部分项合计

                    foreach (XmlNode xnLeaf in xn.SelectNodes("o20KJ"))
                    {
                        XmlElement xeLeaf = (XmlElement)xnLeaf;

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(xeLeaf.GetAttribute("MC"));//第2列
                        pdfGenerate.AddToCell2(xeLeaf.GetAttribute("DW"));//第3列
                        // The quantity is parsed and rounded the same way as for the parent item.
                        HJ1 = Convert.ToDecimal(xeLeaf.GetAttribute("SL") == "" ? "0" : xeLeaf.GetAttribute("SL"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ1, 3, MidpointRounding.AwayFromZero).ToString()));//第4列
                        HJ2 = Convert.ToDecimal(xeLeaf.GetAttribute("DJ") == "" ? "0" : xeLeaf.GetAttribute("DJ"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("DJ"))); //综合单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("RGF"))); //人工费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("CLF"))); //材料费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("SGCJ"))); //施工机具使用费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("GLF"))); //管理费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("QYGLF"))); //企业管理费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeLeaf.GetAttribute("FBFXHJ")));//分部分项合计
                    }
                }



            }





            // The table is placed in the section only now, after every row is in it.
            pdfGenerate.AddInSection(tableCS, sectionGC);

            // This closes the section so that the next writer starts from the page-start mode
            // again, which is what the existing comment describes.
            pdfGenerate.NewSectionPage(sectionGC);//把这个区域收尾 完成上一个区段生成，又回到了每个页面开始的模式





            #endregion
            //正身结束
        }	
	
		#endregion
    }
}
