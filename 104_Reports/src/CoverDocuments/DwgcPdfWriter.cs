/*
 * Renders the unit-project summary table of the bill of quantities into a PDF section, taking its
 * rows from the cached XML document. Both public writers follow one sequence: create a section
 * under the cached chapter, add a title and a project-name and bid-section line, build the
 * three-column header, add three cells per row through the PDFGenerate helper, then add the table
 * to the section and start a new page. WriteDWGC lists only top-level FILE entries. WriteDWGC_New
 * also lists first-level entries, and each is followed by the rows of the JoinFile subtree, which
 * AddFileEleToTable walks recursively.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;

namespace CoverDocuments
{
    /// <summary>
    /// 打印单位工程表和PDF模板不完全一致，
    /// 所以这里写了个专用的生成单位工程表的类。
    /// </summary>
    public class DwgcPdfWriter
    {
        /// <summary>
        /// Builds a three-column table for number, name and remark, with widths in the ratio 1:5:2
        /// so the name column gets most of the space. The header cells are added through
        /// pdfGenerate, not through the returned table, so this must run before any data rows are
        /// added.
        /// </summary>
        private static PdfPTable CreateHeader(PDFGenerate pdfGenerate)
        {
            float[] widths = { 1f, 5f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);//带补充栏
            // Marks the first row as the header, so iTextSharp repeats it at the top of every page
            // the table spans.
            table.HeaderRows = 1;

            pdfGenerate.SetFont("simsun.ttc", 10, Element.ALIGN_CENTER);//宋体
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        /// <summary>
        /// 生成分部分项工程量清单单位工程表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The section sits at level 1 under the chapter held in the cache, and the title, name
            // line and table are all attached to it.
            Section section = pdfGenerate.CreateSection("分部分项工程量清单单位工程表", 1, globalCache.chap);
            pdfGenerate.SetFont("simsun.ttc", 18, Font.BOLD);//宋体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单单位工程表"), section);

            pdfGenerate.SetFont("simsun.ttc", 9);//宋体
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            // The runs of spaces pad the line so the bid-section label stands well apart from the
            // project name.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "                                                    标段：" +
                globalCache.strDwgcBH + "                                                                ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeader(pdfGenerate);

            pdfGenerate.SetFont("simsun.ttc", 9);

            // The XPath keeps only FILE entries whose level is "0", so every row here is labelled
            // 合计 in its number cell.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("//DATA_RESULT/FILELIST/FILE[@level=\"0\"]");
            foreach (XmlNode node in nodeList)
            {
                XmlElement fileElement = (XmlElement)node;
                if (fileElement.GetAttribute("level") == "0")
                {
                    pdfGenerate.AddToCell2("合计");
                }
                else
                {
                    pdfGenerate.AddToCell2(fileElement.GetAttribute("XMBH"));
                }
                // Each row is exactly three cells, matching the three columns. A missing XMMC
                // attribute comes back from GetAttribute as an empty string, so the name cell is
                // blank.
                pdfGenerate.AddToCell2_Left(fileElement.GetAttribute("XMMC"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);
            }

            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 生成分部分项工程量清单单位工程表_New
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteDWGC_New(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分部分项工程量清单单位工程表", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋", 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单单位工程表"), section);

            pdfGenerate.SetFont("仿宋", 12, Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("宋体", 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "                                                    标段：" +
                globalCache.strDwgcBH + "                                                                ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeader(pdfGenerate);

            pdfGenerate.SetFont("simsun.ttc", 10);

            // Top-level and first-level entries come back in document order, so each first-level
            // row is followed directly by its expanded JoinFile rows.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("//DATA_RESULT/FILELIST/FILE[@level=\"0\" or @level=\"1\"]");
            foreach (XmlNode node in nodeList)
            {
                XmlElement fileElement = (XmlElement)node;
                if (fileElement.GetAttribute("level") == "1")
                {
                    pdfGenerate.AddToCell2(fileElement.GetAttribute("XMBH"));
                    pdfGenerate.AddToCell2_Left(fileElement.GetAttribute("XMMC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);


                    ArrayList arrMergeCell_Left = new ArrayList();
                    XmlNode nodeList_Join = globalCache.ReadNode_Temp("JoinFile");
                    // Every first-level row walks the same JoinFile node again, and this row's
                    // XMBH is used as the prefix for the rows it produces.
                    AddFileEleToTable(pdfGenerate, globalCache, arrMergeCell_Left, nodeList_Join, fileElement.GetAttribute("XMBH"));//递归生成项
                }
                else if (fileElement.GetAttribute("level") == "0" && fileElement.GetAttribute("XMMC") == "合计")
                {
                    pdfGenerate.AddToCell2(fileElement.GetAttribute("XMBH"));
                    pdfGenerate.AddToCell2_Left("合计（元）", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);
                    // The total is written twice: first as 合计（元） under its own number, then under
                    // the next number. For XMBH "5" the second row is numbered 6. A non-integer or
                    // empty XMBH makes Convert.ToInt32 throw, and the catch reuses the original
                    // value.
                    try
                    {
                        pdfGenerate.AddToCell2((Convert.ToInt32(fileElement.GetAttribute("XMBH")) + 1).ToString());
                    }
                    catch
                    {
                        pdfGenerate.AddToCell2(fileElement.GetAttribute("XMBH"));
                    }
                    pdfGenerate.AddToCell2_Left(fileElement.GetAttribute("XMMC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);

                }
                else
                {
                    // Any other top-level entry gets a single row with its values as they are.
                    pdfGenerate.AddToCell2(fileElement.GetAttribute("XMBH"));
                    pdfGenerate.AddToCell2_Left(fileElement.GetAttribute("XMMC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);
                }
            }

            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
     
        /// <summary>
        /// Walks the FILE children of nodeList_Join depth first, writing a row for each entry
        /// before descending into it.
        /// </summary>
        private static void AddFileEleToTable(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, ArrayList schTableCell, XmlNode nodeList_Join, string str_FirstFileEle)
        {
            //递归，生成项
            XmlNodeList fileNodeList = nodeList_Join.SelectNodes("FILE");
            foreach (XmlNode fileNode in fileNodeList)
            {
                XmlElement fileElement = (XmlElement)fileNode;
                // Only levels 0 to 4 produce a row. Entries at other levels are skipped, but their
                // children are still visited by the recursive call below.
                if ((fileElement.GetAttribute("level") == "0") || (fileElement.GetAttribute("level") == "1") || (fileElement.GetAttribute("level") == "2") || (fileElement.GetAttribute("level") == "3") || (fileElement.GetAttribute("level") == "4"))
                {
                    // 判断在层次路径上就输出
                    pdfGenerate.AddToCell2(str_FirstFileEle + "-" + fileElement.GetAttribute("XMBH"));
                    // The number cell joins the first-level number with the entry's own XMBH, and
                    // the prefix does not grow with depth. Under first-level "2", a child "3" and
                    // its grandchild "1" become 2-3 and 2-1.
                    pdfGenerate.AddToCell2_Left(fileElement.GetAttribute("XMMC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fileElement.GetAttribute("XMJE")), 1, 1);
                }

                // Recursion stops at FILE nodes that have no FILE children.
                AddFileEleToTable(pdfGenerate, globalCache, schTableCell, fileNode, str_FirstFileEle);
            }
        }
    }
}
