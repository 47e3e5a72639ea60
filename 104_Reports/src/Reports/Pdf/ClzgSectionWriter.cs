/*
 * Adds a detailed quantity-list section to the current chapter: a large title, a line naming the
 * section and its number, then a seven-column table. The table rows come from
 * globalCache.doc_temp, found by a recursive walk that starts at /TABLE/ROW. Each row's first cell
 * is a running number kept in the static num field, which WriteClzg resets to 1 before the walk.
 * Cells are passed to pdfGenerate, not to the returned table object, so header and data cells are
 * all added between creating the table and adding it to the section.
 */
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    public class ClzgSectionWriter
    {
        /// <summary>
        /// Shared by every call, so numbering continues through daMC's recursion and is restarted
        /// only by WriteClzg.
        /// </summary>
        private static int num = 1;

        private static PdfPTable CreateTableHead(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);//设置字体

            // Relative widths give the name column six times the serial-number column and three
            // times each of the other five columns.
            float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableT = pdfGenerate.CreatePDFTable(7, widths);//创建表格
            // HeaderRows = 1 marks the first row as a header that iText repeats when the table
            // breaks across pages.
            tableT.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项  目  名  称");
            pdfGenerate.AddToCell2("数  量");
            pdfGenerate.AddToCell2("计算单位");
            pdfGenerate.AddToCell2("综  合  单  价(元)");
            pdfGenerate.AddToCell2("金       额(元)");
            pdfGenerate.AddToCell2("备 注");

            return tableT;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)      //工程量清单
        {
            //init
            Section chapZJ = pdfGenerate.CreateSection("详细工程量清单                                    ", 1, globalCache.chap);

            //标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);//设置字体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "详细工程量清单                                    "), chapZJ);
            pdfGenerate.SetFont("宋体", 9);//设置字体

            //所属标段
            Phrase mySectionTitle = pdfGenerate.CreatePhrase("所属标段:");
            Chunk myChunkBT = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " (标段编号:" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(mySectionTitle, myChunkBT), chapZJ);

            PdfPTable table = CreateTableHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9);//设置字体
            num = 1;

            System.Xml.XmlNode zjNode = globalCache.doc_temp.SelectSingleNode("/TABLE/ROW");
            ArrayList aZC = new ArrayList(); //所有章次的数组

            XmlElement zjEle = (XmlElement)zjNode;
            //循环节点

            daMC(pdfGenerate, globalCache, aZC, zjNode);

            pdfGenerate.AddInSection(table, chapZJ);
            pdfGenerate.NewSectionPage(chapZJ);
        }

        private static void daMC(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList avc, XmlNode xmlNode)
        {
            // Each ROW child either holds field elements, which are printed, or is searched again
            // one level deeper. A ROW that has fields is not descended into further.
            foreach (XmlNode SectionNode in xmlNode.SelectNodes("ROW"))
            {
                //循环打印工程量清单子表数据
                if (SectionNode.SelectNodes("field").Count > 0)
                {
                    foreach (XmlNode DataNode in SectionNode.SelectNodes("field"))
                    {
                        //打印数据
                        XmlElement xeleBgsj = (XmlElement)DataNode;

                        // Only the field whose fieldname is the item name emits a row. Its other
                        // six cell values are read as attributes of that same element, and the two
                        // amounts go through ConvertJE. Each match adds exactly seven cells, equal
                        // to the column count, so rows stay aligned.
                        if (xeleBgsj.GetAttribute("fieldname") == "项目名称")
                        {

                            // num++ writes the current number and then advances it, so the first
                            // row shows 1 and the second shows 2.
                            pdfGenerate.AddToCell2((num++).ToString());
                            pdfGenerate.AddToCell2_Left(xeleBgsj.GetAttribute("fieldvalue"), 1, 1);
                            pdfGenerate.AddToCell2(xeleBgsj.GetAttribute("数  量"));
                            pdfGenerate.AddToCell2_Right(xeleBgsj.GetAttribute("计算单位"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeleBgsj.GetAttribute("综  合  单  价(元)")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeleBgsj.GetAttribute("金       额(元)")), 1, 1);
                            pdfGenerate.AddToCell2_Left(xeleBgsj.GetAttribute("备 注"), 1, 1);

                        }

                    }
                }
                else
                {                   //再次判断

                    daMC(pdfGenerate, globalCache, avc, SectionNode);
                }
            }
        }
    }

}
