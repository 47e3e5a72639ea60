/*
 * Renders a bill-of-quantities section into a PDF. WriteGclqd1 opens a section, writes a title and
 * the project name, and builds an 18-column table through CreateTable. It then walks the IT_BSCGC
 * nodes of globalCache.doc_temp and appends one summary row per qualifying node, followed by
 * detail rows for that node's material points. Detail rows come from matching each IT_CLDEATIL
 * child to IT_CLCXXX entries by their BSTMP attribute. Cells are appended through the PDFGenerate
 * instance without passing the table, so the order of calls alone decides each value's column, and
 * every row emits exactly 18 cells.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog2;

namespace Reports.Pdf
{
    /// <summary>
    /// Holds no state: both methods are static and work only through the generator and cache passed
    /// in.
    /// </summary>
    public class GclqdReportWriter
    {

        //创建表格
        private static PdfPTable CreateTable(PDFGenerate o, GlobalCache s)
        {
            // Builds the header in 10-point bold and returns the table that later cell calls fill.
            o.SetFont(GlobalCache.FONT, 10, Font.BOLD);
            // There are 18 relative widths, one per column, so this count must match the 18 passed
            // to CreatePDFTable. The index column is narrowest (1) and the item name widest (4).
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable cII = o.CreatePDFTable(18, widths);
            // The whole grouped header fits in one outer row because the grouped headings are
            // nested tables, so this single header row can repeat when the table breaks across
            // pages.
            cII.HeaderRows = 1;
            PdfPCell cell = o.AddToCell2("序号");
            o.AddToCell2("子目编码");
            o.AddToCell2("子目名称");
            //第四列
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable ctable1 = o.CreatePDFTable(widths);
            {
                ctable1 = o.CreatePDFTable(widths);
                // The top heading spans all three nested columns, with the three sub-headings
                // below it. The nested table then occupies one outer cell spanning three columns,
                // which become outer columns 4 to 6.
                ctable1.AddCell(o.CreateCell2("数量", 1, 3));
                ctable1.AddCell(o.CreateCell2("人工"));
                ctable1.AddCell(o.CreateCell2("材料"));
                ctable1.AddCell(o.CreateCell2("机械"));
                o.AddToCell2(ctable1, 1, 3);
            }
            //第七列
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            ctable1 = o.CreatePDFTable(widths);
            // The first row spans all six columns. In the second row, reading the last argument as
            // column span and the middle one as row span, 4 + 1 + 1 = 6 columns are filled. The
            // next row's four headings then fill only the space under the four-wide cell.
            ctable1.AddCell(o.CreateCell2("金额", 1, 6));
            ctable1.AddCell(o.CreateCell2("人工", 1, 4));
            ctable1.AddCell(o.CreateCell2("", 2, 1));
            ctable1.AddCell(o.CreateCell2("", 2, 1));
            ctable1.AddCell(o.CreateCell2("材料"));
            ctable1.AddCell(o.CreateCell2("机械"));
            ctable1.AddCell(o.CreateCell2("单价"));
            ctable1.AddCell(o.CreateCell2("合表"));
            // Placed across outer columns 7 to 12.
            o.AddToCell2(ctable1, 1, 6);

            // These six plain headings fill columns 13 to 18, since 3 + 3 + 6 + 6 = 18, which
            // keeps the header to exactly one outer row.
            o.AddToCell2("人工费");
            o.AddToCell2("人工费");
            o.AddToCell2("市场价");
            o.AddToCell2("信息价");
            o.AddToCell2("市场价");
            o.AddToCell2("信息价");
            return cII;
        }

        //工程量清单2020
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGclqd1(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            // The section number comes from globalCache.chap.
            Section chapter1 = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);

            //大标题
            pdfGenerate.SetFont(GlobalCache.FONT, 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), chapter1);

            //工程名
            pdfGenerate.SetFont(GlobalCache.FONT, 12, Font.BOLD);
            // SetFont comes before each creation call, so the bold label and the plain project
            // name each get their own setting.
            Phrase p = pdfGenerate.CreatePhrase("建设单位工程名称：");
            pdfGenerate.SetFont(GlobalCache.FONT, 12);
            Chunk cuDwgcMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, cuDwgcMC), chapter1);
            
            //表格
            PdfPTable cII = CreateTable(pdfGenerate, globalCache);
            // The header was built in bold 10, and every data cell added after this point uses
            // 9-point.
            pdfGenerate.SetFont(GlobalCache.FONT, 9);
            
            // One counter numbers summary and detail rows alike, so numbering runs on across
            // groups.
            int xh = 1;//序号
            //step 1  sj根节点
            XmlNodeList doc_temps = globalCache.doc_temp.SelectNodes("MOBILE_MES/IT_BSCGC");
            foreach (XmlNode doc_temp in doc_temps)
            {

                // Only nodes with JSGNF "0" and SJLX "04" produce a summary row. Any other node is
                // skipped together with all its detail rows.
                XmlElement sj = (XmlElement)doc_temp;
               
                //部位工程的类型
                if (sj.GetAttribute("JSGNF") == "0" && sj.GetAttribute("SJLX") == "04")
                {
                    //序号
                    pdfGenerate.AddToCell2((xh++).ToString());
                    //级数03显示编号
                    if (sj.GetAttribute("GCLJJ").StartsWith("03"))
                        pdfGenerate.AddToCell2(sj.GetAttribute("GJGCBM") + sj.GetAttribute("GCLJJ"));
                    else//其他级数
                        pdfGenerate.AddToCell2(sj.GetAttribute("GCLJJ"));
                    //子目名称
                    pdfGenerate.AddToCell2_Left(sj.GetAttribute("GJGCMC"), 1, 1);
                    // Columns 4 and 5 stay blank, the unit price fills column 6, and columns 7 to
                    // 9 stay blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //单价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("GCLDJ")));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //实际取费

                    decimal dcA = 0;
                    // dcA sums SJJE over material points whose ZMNTAG is "0". For example, values
                    // "12.345", "" and "7.1" give 19.445.
                    XmlNode cldSjsjA = sj.SelectSingleNode("IT_CLDEATIL");//材料点
                    if (cldSjsjA != null)
                    {
                        foreach (XmlElement ET_CLDEATILA in cldSjsjA.ChildNodes)
                        {
                            if (ET_CLDEATILA.GetAttribute("ZMNTAG") == "0")
                            {
                                // An empty SJJE counts as zero. A non-numeric value makes
                                // Convert.ToDecimal throw a FormatException, and it parses using
                                // the current culture.
                                dcA += Convert.ToDecimal(ET_CLDEATILA.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATILA.GetAttribute("SJJE"));
                            }
                        }
                    }
                    // Column 10 shows the rounded sum, so 19.445 becomes 19.45 under AwayFromZero.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dcA,2,MidpointRounding.AwayFromZero).ToString()));
                    //非实际取费
                    decimal shquanfei =  Convert.ToDecimal(sj.GetAttribute("QFQDJHJ") == "" ? "0" : sj.GetAttribute("QFQDJHJ"));
                    // Column 11 subtracts the unrounded dcA before rounding. With QFQDJHJ "100",
                    // 100 − 19.445 = 80.555, shown as 80.56.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shquanfei - dcA,2,MidpointRounding.AwayFromZero).ToString()));  
                    //合计
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("QFQDJHJ")));
                    //市场价税后合计
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("SCJ_SHHJ")));
                    //信息价税后合计
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("XXJ_SHHJ")));
                    //总价税前
                    decimal zongjiA = (Convert.ToDecimal((sj.GetAttribute("SCJ_SQHJ") == "" ? "0" : sj.GetAttribute("SCJ_SQHJ"))))
                        + Convert.ToDecimal((sj.GetAttribute("XXJ_SQHJ") == "" ? "0" : sj.GetAttribute("XXJ_SQHJ")));
                    // Column 15 is the pre-tax market plus information total. For example,
                    // "10.005" and "" give 10.01. Its two parts follow in columns 16 and 17.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zongjiA, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("SCJ_SQHJ")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("XXJ_SQHJ")));
                    // This HJ cell is the 18th and closes the summary row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sj.GetAttribute("HJ")));

                   //step 2  cldSjsj材料点
                    XmlNode cldSjsj = sj.SelectSingleNode("IT_CLDEATIL");
                    if (cldSjsj != null)
                    {
                        // The foreach casts every child to XmlElement, so any non-element child
                        // node would throw InvalidCastException.
                        foreach (XmlElement ET_CLDEATIL in cldSjsj.ChildNodes)
                        {
                            //setp 3 IT_CLCXXX材料点明细
                            XmlNode IT_CLCXXX = globalCache.ReadNode_Temp("IT_CLCXXX");
                            // For each material point, the IT_CLCXXX entries are fetched again and
                            // all of them are compared. A point matching several entries yields
                            // several rows, and one matching none yields no row.
                            foreach (XmlElement IT_CLED in IT_CLCXXX.ChildNodes)
                            {
                                if (ET_CLDEATIL.GetAttribute("BSTMP") == IT_CLED.GetAttribute("BSTMP"))
                                {
                                    // TYPE_GCL chooses the row layout. Any other type, or a J2
                                    // entry that has IT_GCMX children, emits no cells and leaves
                                    // xh unchanged.
                                    if (IT_CLED.GetAttribute("TYPE_GCL") == "J1")
                                    {
                                        // A J1 row has three label cells, then quantity, the
                                        // entry's HJ and the point's SJJE in columns 4 to 6, then
                                        // twelve blanks, for 18 cells in all.
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(IT_CLED.GetAttribute("PARENT_GCLJJ"));
                                        pdfGenerate.AddToCell2_Left(IT_CLED.GetAttribute("PARENTZMC"));
                                        //数量
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SL")));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(IT_CLED.GetAttribute("HJ")));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE")));
                                        //空
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else if (IT_CLED.GetAttribute("TYPE_GCL") == "J2" && IT_CLED.SelectNodes("IT_GCMX").Count == 0)
                                    { 
                                        // A J2 row leaves columns 4 to 6 blank, and the branch
                                        // below fills columns 7 to 12.
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(IT_CLED.GetAttribute("PARENT_GCLJJ"));
                                        pdfGenerate.AddToCell2_Left(IT_CLED.GetAttribute("PARENTZMC"));//子目名称
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");

                                        //判断材料点的类型 来显示 不同的值
                                        if (ET_CLDEATIL.GetAttribute("ZMNTAG") == "0")
                                        {
                                            // For ZMNTAG "0", columns 7 to 12 get quantity,
                                            // TYPE_GHQZ, a derived unit price, SJJE, a blank and
                                            // SJJE again.
                                            decimal decSL = Convert.ToDecimal(ET_CLDEATIL.GetAttribute("SL") == "" ? "0" : ET_CLDEATIL.GetAttribute("SL"));//定额含量
                                            decimal decHA = Convert.ToDecimal(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE"));//市场价含量
                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SL")));
                                            pdfGenerate.AddToCell2(IT_CLED.GetAttribute("TYPE_GHQZ"));
                                            // A zero quantity leaves the unit price blank, since
                                            // decimal division by zero throws
                                            // DivideByZeroException. Otherwise, for example, 100 /
                                            // 3 = 33.333… is shown as 33.33.
                                            if (decSL == 0)
                                            {
                                                pdfGenerate.AddToCell2_Right("");
                                            }
                                            else
                                            {
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((decHA / decSL), 2, MidpointRounding.AwayFromZero).ToString()));
                                            }
                                            // Here an empty SJJE is shown as "0", while the J1 and
                                            // J3 rows pass the raw attribute.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE")));//合价
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE")));
                                        }
                                        else
                                        {
                                            decimal decSL = Convert.ToDecimal(ET_CLDEATIL.GetAttribute("SL") == "" ? "0" : ET_CLDEATIL.GetAttribute("SL"));//定额含量
                                            decimal decHA = Convert.ToDecimal(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE"));//市场价含量
                                            // In this branch columns 7 to 10 stay blank and SJJE
                                            // fills columns 11 and 12. Both branches emit six
                                            // cells, so the row stays aligned.
                                            pdfGenerate.AddToCell2_Right("");
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right("");
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE")));
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE") == "" ? "0" : ET_CLDEATIL.GetAttribute("SJJE")));
                                        }
                                        //空白的内容
                                        pdfGenerate.AddToCell2("");
                                        // These six blanks fill columns 13 to 18, completing the
                                        // 18-cell J2 row.
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");

                                    }
                                    else if (IT_CLED.GetAttribute("TYPE_GCL") == "J3")
                                    {
                                        // A J3 row puts SJJE alone in column 13, with nine blanks
                                        // before it and five after.
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(IT_CLED.GetAttribute("PARENT_GCLJJ"));//级数
                                        pdfGenerate.AddToCell2_Left(IT_CLED.GetAttribute("PARENTZMC"));//子目名称
                                        //空
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ET_CLDEATIL.GetAttribute("SJJE")));
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        // This blank completes the J3 row. The table is attached
                                        // to the section only after every node has been processed,
                                        // and a new section page follows.
                                        pdfGenerate.AddToCell2("");
                                    }
                                }//判断BSTMP的值是否一样
                                
                            }
                        }
                    }
                }            
            }
            //写入
            pdfGenerate.AddInSection(cII, chapter1);
            //换行
            pdfGenerate.NewSectionPage(chapter1);
        }
        
    }
}
