/*
 * Renders the quoted bill-of-quantities section into a seven-column PDF table. xkktable adds the
 * header row. GetMXNodeFormBTNode then reads the price-list XML and appends a row for each detail
 * or summary element, descending into summary elements so their children are listed directly after
 * them. Every row contributes seven cells, one per column width. The section sits under
 * globalCache.chap, and a page break follows it.
 */
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml.XPath;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Pdf.Sections
{
    public class DrawingSectionWriterAlt
    {
        private static iTextSharp.text.pdf.PdfPTable xkktable(PDFGenerate pdfGenerate)
        {
            //设置字体样式
            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 9, Element.ALIGN_CENTER);

            // The second (name) column gets twice the relative width of the rest.
            float[] widths = { 2, 4, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);//一行生成7列
            // HeaderRows = 1 repeats the header row on each page the table breaks onto.
            table.HeaderRows = 1; //每页表头头部数量 用于打印表头复用

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("设计工程量");
            pdfGenerate.AddToCell2("投标工程量");
            pdfGenerate.AddToCell2("开标后变更工程量");
            pdfGenerate.AddToCell2("说明");
            return table;
        }

        /// <summary>
        /// Builds the heading and unit lines, fills the table from the price-list node, then adds
        /// the table and closes the section with a new page.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Level-1 section nested in globalCache.chap.
            Section FirstChapter = pdfGenerate.CreateSection("报价工程量清单", 1, globalCache.chap);//报价工程量清单
            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 18, Element.ALIGN_CENTER);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报价工程量清单"), FirstChapter);

            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 9);
            //投标单位的相关信息
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "投标单位："), FirstChapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位编号：" + globalCache.strDwgcBH), FirstChapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), FirstChapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "投标单位："), FirstChapter);

            #region
            PdfPTable cwk = xkktable(pdfGenerate);
            // Back to the plain 9 pt font for data rows after the centred header.
            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 9);

            //列表清单写入
            XmlNode aa = globalCache.doc_temp.SelectSingleNode("/投标文件/投标工作类清单投标文件/投标人报价清单/投标报价部分清单");
            // All rows are appended before the table goes into the section below.
            GetMXNodeFormBTNode(pdfGenerate, globalCache, aa);

            pdfGenerate.AddInSection(cwk, FirstChapter);

            #endregion
            pdfGenerate.NewSectionPage(FirstChapter);

        }
        /// <summary>
        /// 遍历清单节点写入表格行
        /// </summary>
        public static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode xmlNode)
        {
            //查找该该节点下的所有子节点
            foreach (XmlNode singleNode in xmlNode.ChildNodes)
            {
                // Elements whose names match neither case below are passed over without a row.
                XmlElement ele = (XmlElement)singleNode;//遍历每个子节点
                // Detail rows show right-aligned quantities via ConvertJE next to number, code,
                // unit and note.
                if (singleNode.LocalName == "明细项")
                {
                    //清单细化内容 可能是行项目
                    pdfGenerate.AddToCell2(ele.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("项目编码"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("计量单位"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("单价折扣设计清单工程量")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("投标单位提出工程量")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("技术标详细工程量与设计清单数量差")), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("说明"), 1, 1);

                }
                else if (singleNode.LocalName == "大项汇总清单")
                {
                    //清单大项 通常是一级标题
                    pdfGenerate.AddToCell2(ele.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("项目编码"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("总价")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);


                    // Descends into the summary element so its children are listed right after it,
                    // to any depth.
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, singleNode);//遍历子节点

                }

            }
        }

    }
}
