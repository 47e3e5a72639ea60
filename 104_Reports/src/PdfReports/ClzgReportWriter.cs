/*
 * Builds one report section around a twelve-column PDF table. CreateDeviceTable lays out the
 * heading row, and WriteClzg adds the section title and the unit name, then one row per XML
 * element selected from globalCache.doc_temp, then a totals row. The PDFGenerate cell calls take
 * no table argument, so the order of the calls fixes each cell's column. While the rows are
 * written, one attribute of each element is summed into a decimal that fills the totals row, and
 * the finished table is then placed in the section.
 */
using System;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

    namespace PdfReports
{
     public class ClzgReportWriter
         {
         /// <summary>
         /// Widths are relative and sum to 25, so the second column, which data rows fill with the
         /// name, gets 4 parts and the others 1 or 2. Three labels, four two-column nested tables
         /// and a closing label are added in that order to form the heading.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         static PdfPTable CreateDeviceTable(PDFGenerate o)
         {
             float[] withss_clzgbamx = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
             PdfPTable table_clzgbamx = o.CreatePDFTable(12, withss_clzgbamx);


             // The first row is flagged as a header, so iText repeats it at the top of every page
             // the table breaks onto.
             table_clzgbamx.HeaderRows = 1;

             o.AddToCell2(StringResources.StringTable.GetString(8));
             o.AddToCell2(StringResources.StringTable.GetString(136966));
             o.AddToCell2(StringResources.StringTable.GetString(1912));
        
             //———————————————————————————————自有固定资产———————————————————————————

             // 新增自有固定资产         
             float[] withs2 = new float[] { 2f, 2f };
             // In each nested table the title cell is passed 1 and 2 and is followed by two
             // sub-heading cells, giving a title over two sub-columns.
             PdfPTable table2 = o.CreatePDFTable(withs2);
             table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(74), 1, 2));
             table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(136992)));
             table2.AddCell(o.CreateCell2(StringResources.StringTable.GetString(137000)));
             o.AddToCell2(table2,1,2);

             float[] withs = new float[] { 2f,  2f };
             PdfPTable table = o.CreatePDFTable(withs);
             table.AddCell(o.CreateCell2(StringResources.StringTable.GetString(137008), 1, 2));
             // Sub-headings 5264 and 132332 are the same string entries that WriteClzg uses as
             // attribute names for the lease and book value cells.
             table.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5264)));
             table.AddCell(o.CreateCell2(StringResources.StringTable.GetString(132332)));
             o.AddToCell2(table,1,2);

             // 租赁自有固定资产        
             float[] withs4 = new float[] { 2f, 2f };
             PdfPTable table4 = o.CreatePDFTable(withs4);
             table4.AddCell(o.CreateCell2(StringResources.StringTable.GetString(137022), 1, 2));
             table4.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5264)));
             table4.AddCell(o.CreateCell2(StringResources.StringTable.GetString(132332)));
             o.AddToCell2(table4,1,2);

             // 外协协作资源
             float[] withs6 = new float[] {  2f,2f };
             PdfPTable table6 = o.CreatePDFTable(withs6);
             table6.AddCell(o.CreateCell2(StringResources.StringTable.GetString(137036), 1, 2));
             table6.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5264)));
             table6.AddCell(o.CreateCell2(StringResources.StringTable.GetString(132332)));
             o.AddToCell2(table6,1,2);

             // This closing label brings the heading to twelve columns: three labels, four nested
             // tables of two columns each, and this one.
             o.AddToCell2(StringResources.StringTable.GetString(1620));
             return table_clzgbamx;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNodeList nodes;

            // The section is created under globalCache.chap with the same title string that the
            // heading paragraph below uses.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(137052), 1, globalCache.chap);
            // The font is held as state inside PDFGenerate rather than passed, so the 18-point
            // setting must come before the title paragraph and the reset to 9 must follow it,
            // before any body text.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(137052)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);


            // The label phrase and the unit name chunk from globalCache.strDwgcMC are joined into
            // one line above the table.
            Phrase phrase_temp = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk_dwmc_temp = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_temp, chunk_dwmc_temp), section);

            // The heading row is built before any data cell is added, so the header stays first
            // and the data cells fall in step with its columns.
            PdfPTable table_data = CreateDeviceTable(pdfGenerate);

            string strPropertyPath = StringResources.StringTable.GetString(137086);
            // If the path matches nothing, the loop is skipped and the table holds only the header
            // and a totals row showing zero.
            nodes = globalCache.doc_temp.SelectNodes(strPropertyPath);
            // Serial numbers start at 1 and are counted apart from the loop index i.
            int iCount = 1;

            decimal dl__decRGJS = 0;

            for (int i = 0; i < nodes.Count; i++)
            {
                // The cast requires the path to select elements; a selected attribute or text node
                // would throw InvalidCastException.
                XmlElement el = (XmlElement)nodes[i];


                // An empty attribute falls back to a fixed string before conversion; a non-empty
                // value that is not a number throws FormatException and ends the page. The running
                // total is written into the book value column of the totals row.
                dl__decRGJS += Convert.ToDecimal((el.GetAttribute(StringResources.StringTable.GetString(132332)) == "") ? StringResources.StringTable.GetString(2130) : el.GetAttribute(StringResources.StringTable.GetString(132332)));
            
                // 序号
                pdfGenerate.AddToCell2((iCount++).ToString());

                // 名称
                pdfGenerate.AddToCell2_Left(el.GetAttribute(StringResources.StringTable.GetString(2370)) + el.GetAttribute(StringResources.StringTable.GetString(40)), 1, 1);
                // 规格型号
                pdfGenerate.AddToCell2(el.GetAttribute(StringResources.StringTable.GetString(52)));
            
                //数量
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(74))), 1, 1);

                //自有设备
                //新增
                pdfGenerate.AddToCell2_Right("", 1, 1);
                //租赁
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(5264))), 1, 1);
                //账面价值
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(132332))), 1, 1);


                //外协作业
                //配套材料
                //自有劳动力
                //租赁劳动力
                //备注
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // Columns 8 to 11 stay blank. With the blank at column 5 and the remark at column
                // 12, every row adds exactly twelve cells, matching the widths.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute(StringResources.StringTable.GetString(1620)), 1, 1);
            }

            //合计栏
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5256), 1, 3);

            //新增
            pdfGenerate.AddToCell2("");
            //租赁
            pdfGenerate.AddToCell2("");
            //账面价值
            pdfGenerate.AddToCell2("");
            //外协作业
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dl__decRGJS.ToString()), 1, 1);
            //配套材料
            pdfGenerate.AddToCell2("");
            //自有劳动力
            pdfGenerate.AddToCell2("");
            //租赁劳动力
            pdfGenerate.AddToCell2("");
            //备注
            pdfGenerate.AddToCell2("");
            // The label is passed 1 and 3 and covers the first three columns. Three blanks take
            // columns 4 to 6 and the sum takes column 7, so this fifth blank after the sum
            // completes column 12.
            pdfGenerate.AddToCell2("");

            // The table joins the section only after the totals row, so the section receives the
            // complete table in one call.
            pdfGenerate.AddInSection(table_data, section);

            pdfGenerate.NewSectionPage(section);
        }
    
    }
}
