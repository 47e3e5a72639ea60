/*
 * Renders a seven-column PDF table of provisional material and equipment prices into a new section
 * under `globalCache.chap`, using two separate writers. `ClzgSection30Writer` loads a root node
 * through `ReadNode_Temp`. It walks that node's tree recursively, keeps only items whose two
 * attributes match string-table values, and numbers them with a shared static counter.
 * `ClzgSection2020Writer` instead reads a flat list of prepared cell elements from `doc_temp` and
 * copies their attributes, including the serial number. Both follow the same order: create the
 * section, add the title and project-name line, build the header table, add the rows, place the
 * table in the section, then start a new section page.
 */
using System.Collections;
using System.Text;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

using Alvorio.ZTB.Core;
using StringResources;

namespace Reports.Pdf
{
    /// <summary>
    /// Builds the table by walking a project tree, so rows reflect the nesting of the XML rather
    /// than a prepared list.
    /// </summary>
    public class ClzgSection30Writer
    {
        //表格行序号
        private static int rowIndex = 1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable GetHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //表头单元格字体 字体类型，大小，粗体、斜体  
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, Font.BOLD);

            // Widths are relative and sum to 17: the name column gets 6/17 (about 35%), each
            // amount and remark column 2/17 (about 12%), and the index column 1/17 (about 6%).
            float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f ,2f,2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;   //为了使表格自动换到下一页时，表头仍然显示 
            // Header cells go in column order; seven cells fill exactly the one row that
            // `HeaderRows` marks as the header.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额（元）");


            pdfGenerate.AddToCell2("暂估材料金额（元）");
            pdfGenerate.AddToCell2("专业工程暂估价金额（元）");
            pdfGenerate.AddToCell2("计日工（元）");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //创建新节
            Section sectionNew = pdfGenerate.CreateSection("材料（工程设备）暂估价及调整表", 1, globalCache.chap);//创建新节2-1-1
            // The title uses an 18-point bold font; the font is reset to 9 points before the
            // project-name line.
            pdfGenerate.SetFont(BaseFont.SYMBOL, 18, Font.BOLD);  //字体类型，大小，粗体、斜体  
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "材料（工程设备）暂估价及调整表"), sectionNew);

            //单位工程名
            //段落设置
            pdfGenerate.SetFont(BaseFont.SYMBOL, 9);  //字体类型 大小    
            Phrase p5 = pdfGenerate.CreatePhrase("    工程名称：");
            Chunk c5 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p5, c5), sectionNew);
            //表体
            PdfPTable table = GetHeaderTable(pdfGenerate, globalCache);

            //设置清单内容常规字体
            pdfGenerate.SetFont(BaseFont.SYMBOL, 9);

            //项目结构树
            rowIndex = 1;
            // The tree root comes from the temp document via a string-table key; `rowIndex` must
            // already be 1 here because `WriteRows` starts numbering from it.
            XmlNode rootNode = globalCache.ReadNode_Temp(StringTable.GetString(157588));
            ArrayList rows = new ArrayList();
            XmlElement rootElement = (XmlElement)rootNode;
            // Rows are written only when this root attribute matches; otherwise the table still
            // gets added below, holding just its header row.
            if (rootElement.GetAttribute(StringTable.GetString(12156)) == StringTable.GetString(696))
            {
                WriteRows(pdfGenerate, globalCache, rows, rootNode);
            }

            // The table is placed in the section only after all rows are in, so every cell written
            // by `WriteRows` lands in it.
            pdfGenerate.AddInSection(table, sectionNew);
            //新的一页
            pdfGenerate.NewSectionPage(sectionNew);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, ArrayList rows, XmlNode parentNode)
        {
            //递归处理下级节点
            foreach (XmlNode childNode in parentNode.SelectNodes(StringTable.GetString(14360)))
            {
                // Depth-first: all descendants' rows are emitted before this node's own items, so
                // a parent's items get numbers after those of its children.
                WriteRows(pdfGenerate, globalCache, rows, childNode);
            }

            //填入符合条件的明细行
            foreach (XmlNode itemNode in parentNode.SelectNodes(StringTable.GetString(6714)))
            {
                XmlElement item = (XmlElement)itemNode;
                // An item needs both attribute tests to pass; skipped items take no serial number.
                if (item.GetAttribute(StringTable.GetString(157624)) == StringTable.GetString(15466)
                    && item.GetAttribute(StringTable.GetString(157636)) == StringTable.GetString(4826))
                {
                    // Post-increment prints the current value, so the first row shows 1 and the
                    // counter moves to 2.
                    pdfGenerate.AddToCell2((rowIndex++).ToString());
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(StringTable.GetString(194)), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute(StringTable.GetString(900)));
                    string amountText = item.GetAttribute(StringTable.GetString(908));
                    // An empty amount is replaced by a string-table value before `double.Parse`;
                    // non-empty text that does not parse as a number throws and stops the write.
                    double amount = double.Parse(amountText == "" ? StringTable.GetString(242) : amountText);
                    // The three amount columns each pass the raw attribute through `ConvertJE` and
                    // are right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.GetString(908))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.GetString(1088))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringTable.GetString(6542))), 1, 1);
                    // An empty remark cell completes the row at seven cells, keeping the next
                    // item's cells aligned with the columns.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
        }
    }


    /// <summary>
    /// Builds the same table from rows that are already prepared in `doc_temp`, so no tree walk or
    /// counter is needed.
    /// </summary>
    public class ClzgSection2020Writer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable GetHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //表头单元格字体 字体类型，大小，粗体、斜体  
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, Font.BOLD);

            float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // One header row repeats on each page the table spans; the seven header cells below
            // fill it.
            table.HeaderRows = 1;   //为了使表格自动换到下一页时，表头仍然显示 
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额（元）");


            pdfGenerate.AddToCell2("暂估材料金额（元）");
            pdfGenerate.AddToCell2("专业工程暂估价金额（元）");
            pdfGenerate.AddToCell2("计日工（元）");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //创建新节
            Section sectionNew = pdfGenerate.CreateSection("材料（工程设备）暂估价及调整表", 1, globalCache.chap);//创建新节2-1-1
            // The title uses 18-point bold; the font drops to 9 points for the project-name line
            // that follows.
            pdfGenerate.SetFont(BaseFont.SYMBOL, 18, Font.BOLD);  //字体类型，大小，粗体、斜体  
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "材料（工程设备）暂估价及调整表"), sectionNew);

            //单位工程名
            //段落设置
            pdfGenerate.SetFont(BaseFont.SYMBOL, 9);  //字体类型 大小    
            Phrase p5 = pdfGenerate.CreatePhrase("    工程名称：");
            Chunk c5 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p5, c5), sectionNew);
            //表体
            PdfPTable table = GetHeaderTable(pdfGenerate, globalCache);

            //设置清单内容常规字体
            pdfGenerate.SetFont(BaseFont.SYMBOL, 9);


            //项目结构树
            XmlNodeList temp004PNodeElements = globalCache.doc_temp.SelectNodes("//暂定价及调整表/清单类型［造价指数］-单位工程/"
                + "暂估价材料及工程设备汇总表/单元格");

            //遍历各个环节
            foreach (XmlNode tempdoc in temp004PNodeElements)
            {
                //获取环节xml信息
                XmlElement tempdoc1 = (XmlElement)tempdoc;

                // The serial number is the stored `xh` attribute, so order and numbering come
                // entirely from the document.
                pdfGenerate.AddToCell2(tempdoc1.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(tempdoc1.GetAttribute("xmmc"), 1, 1);
                // `total` is written as stored, while the next three amounts go through
                // `ConvertJE` and are right-aligned.
                pdfGenerate.AddToCell2(tempdoc1.GetAttribute("total"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempdoc1.GetAttribute("total_zgcl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempdoc1.GetAttribute("total_zgzyzgj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempdoc1.GetAttribute("total_jyg")), 1, 1);
                // `memo` fills the seventh column, completing the row.
                pdfGenerate.AddToCell2_Left(tempdoc1.GetAttribute("memo"), 1, 1);



            }

            // Added after the loop so the table already holds every row when placed in the
            // section.
            pdfGenerate.AddInSection(table, sectionNew);
            //新的一页
            pdfGenerate.NewSectionPage(sectionNew);

        }
    }
}
