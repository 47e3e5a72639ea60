/*
 * Builds one PDF report section, 停车收费项目综合单价清单, from the BDXX element of an XML document held in
 * GlobalCache. WriteReportSection creates the section and writes its title and tender-number line.
 * It then calls CreateTable for the twelve-column header and writes twelve cells per row from
 * BDXX. All cells go through the shared pdfGenerate instance, so the calls must keep their order:
 * header first, then rows, then adding the table to the section.
 */
using System.Runtime.CompilerServices;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Xml;
using System.Xml.XPath;

using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

using PdfWriterDialog;

namespace TB
{
    public class tCSQD_New_12
    {
        // 创建明细表
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The font is set before any header cell is made; WriteReportSection sets it again,
            // without the third argument, once this method returns and before data rows are
            // written.
            pdfGenerate.SetFont("黑体", 9f, 1);
            // There are twelve relative widths, one per column, so the second and third columns,
            // at 4, are each twice as wide as the others, at 2.
            float[] widths_CF = { 1f, 4f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable_GWD = pdfGenerate.CreatePDFTable(12, widths_CF);
            // With one header row, iTextSharp repeats the first row at the top of each page when
            // the table breaks across pages.
            pdfPTable_GWD.HeaderRows = 1;
            // The cell calls take no table argument, so pdfGenerate decides where each cell lands.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部分项工程名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("经营管理费");
            pdfGenerate.AddToCell2("期望利润率");
            // Reassigning the variable gives the nested table its own four-entry array; the
            // twelve-column table keeps the array it was created with.
            widths_CF = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(widths_CF);
            // The bidder caption comes first in the nested table and is given 1 and 4, the same
            // pair later passed with the whole nested table.
            pdfPTable.AddCell(pdfGenerate.CreateCell2("投标单位", 1, 4));
            pdfPTable.AddCell(pdfGenerate.CreateCell2("报价（元）"));
            pdfPTable.AddCell(pdfGenerate.CreateCell2("建筑面积（㎡）"));
            pdfPTable.AddCell(pdfGenerate.CreateCell2("标准车位（个）"));
            pdfPTable.AddCell(pdfGenerate.CreateCell2("每㎡报价（元）"));
            // Seven single header cells come before this one and one comes after it, which leaves
            // four of the twelve widths for this nested table.
            pdfGenerate.AddToCell2(pdfPTable, 1, 4);
            pdfGenerate.AddToCell2("停车收费装置");
            // The returned table is the twelve-column one; the nested table exists only as a cell
            // inside its header.
            return pdfPTable_GWD;
        }

        // 生成停车收费项目综合单价清单章节
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // globalCache.chap supplies the chapter the section belongs to.
            Section section = pdfGenerate.CreateSection("停车收费项目综合单价清单", 1, globalCache.chap);

            pdfGenerate.SetFont("黑体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "停车收费项目综合单价清单"), section);

            pdfGenerate.SetFont("黑体", 9f);
            Phrase chunk_title = pdfGenerate.CreatePhrase("招标编号：");
            // The text joins strDwgcMC and strDwgcBH around fixed punctuation; for example, names
            // A and B give "A；(包号)：B。".
            Chunk chunk_content = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "；(包号)：" + globalCache.strDwgcBH + "。");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(chunk_title, chunk_content), section);



            // The returned table already holds its header row, so every cell written after this
            // becomes a data row below it.
            PdfPTable pdfPTable = CreateTable(pdfGenerate, globalCache);

            // 写入分部小计数据
            pdfGenerate.SetFont("黑体", 9f);
            // doc_temp must contain a BDXX element, because a null result here would fail at the
            // foreach below.
            XmlNode BDXX = globalCache.doc_temp.SelectSingleNode(@"//BDXX");



            foreach (XmlNode current2 in BDXX.ChildNodes)
            {
                // Each direct child of BDXX is cast to XmlElement, so every child must be an
                // element node and not text or a comment.
                XmlElement xmlElement2 = (XmlElement)current2;

                // An FBZJ child gets no row of its own; only its child elements and their GCLQD
                // descendants produce rows.
                if (current2.LocalName == "FBZJ")
                {
                    foreach (XmlNode current3 in current2.ChildNodes)
                    {
                        XmlElement xmlElement3 = (XmlElement)current3;

                        // Every row writes exactly twelve cells to fill the twelve columns: four
                        // text cells, then seven amounts formatted by ConvertJE, then JS_GWD.
                        pdfGenerate.AddToCell2(xmlElement3.GetAttribute("MC"));
                        pdfGenerate.AddToCell2(xmlElement3.GetAttribute("XM_MC"));
                        pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("XMTZ"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement3.GetAttribute("JLDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("GCL")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_JYGLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_QWLRL")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_TJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_BW")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JS_JJ")), 1, 1);
                        // JS_GWD is written as stored, without ConvertJE, unlike the seven amounts
                        // before it.
                        pdfGenerate.AddToCell2_Right(xmlElement3.GetAttribute("JS_GWD"), 1, 1);
                   

                        // 遍历内部<GCLQD>数据元素
                        foreach (XmlNode current4 in current3.SelectNodes(".//GCLQD"))
                        {
                            // .//GCLQD matches GCLQD elements at any depth under the parent, so
                            // nested ones are listed one after another at the same level.
                            XmlElement xmlElement4 = (XmlElement)current4;

                            // The first cell joins the parent's MC and the item's MC with a
                            // hyphen; for example, parent 3 and item 2 give 3-2, and a missing
                            // attribute contributes an empty string.
                            pdfGenerate.AddToCell2(xmlElement3.GetAttribute("MC") + "-" + xmlElement4.GetAttribute("MC"));
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute("XM_MC"));
                            pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("XMTZ"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute("JLDW"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("GCL")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_JYGLF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_QWLRL")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_ZJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_TJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_BW")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_JJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(xmlElement4.GetAttribute("JS_GWD"), 1, 1);
                            
                        }
                    }
                }
                else
                {




                    // Any other child of BDXX is written as a row itself, with the same twelve
                    // cells as an FBZJ child.
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("MC"));
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("XM_MC"));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("XMTZ"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("JLDW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("GCL")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_JYGLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_QWLRL")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_ZJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_TJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_BW")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JS_JJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute("JS_GWD"), 1, 1);
                    
                    // 遍历内部<GCLQD>数据元素
                    foreach (XmlNode current4 in current2.SelectNodes(".//GCLQD"))
                    {
                        XmlElement xmlElement4 = (XmlElement)current4;

                        // The labels here use xmlElement2, the direct child of BDXX, as the prefix
                        // instead of an FBZJ child.
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("MC") + "-" + xmlElement4.GetAttribute("MC"));
                        pdfGenerate.AddToCell2(xmlElement4.GetAttribute("XM_MC"));
                        pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("XMTZ"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement4.GetAttribute("JLDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("GCL")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_JYGLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_QWLRL")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_TJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_BW")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JS_JJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(xmlElement4.GetAttribute("JS_GWD"), 1, 1);
                    }
                }

            }
            // 结束分部小计部分

            pdfGenerate.AddInSection(pdfPTable, section);
            // The table is added to the section before the new page is requested, so the whole
            // table belongs to this section.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
