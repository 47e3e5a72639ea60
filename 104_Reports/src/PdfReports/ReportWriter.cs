/*
 * Builds the PDF chapter for sub-item works: a titled section with project info, followed by one
 * 11-column table whose two-level header and body rows come from an XML report node. Cells are
 * written through the shared PDFGenerate object, which holds the font and table state, so the
 * order of calls matters. The header table is created first, FillProj appends rows to it, and only
 * then is the table placed into the section. Chapter nodes recurse, so nested chapters and their
 * items appear in document order.
 */
using System.Collections;
using DbOperate;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.Helpers;
using System.Xml;
using Alvorio.PingBiao.QingBiao.Helpers.DataHandler;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports
{
    public partial class ReportWriter
    {
        /// <summary>
        /// The header row has 11 columns: five plain cells, then a nested 6-column table spanning
        /// the last six columns, whose top cell "综合单价/元" spans all six cost labels below it.
        /// HeaderRows = 1 makes iTextSharp repeat this row on every page the table runs onto. The
        /// font set here stays active for the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeadPDFTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(TableManager.cstHeiti, 9f, 1);

            // There are 11 relative widths, one per column, matching the column count passed to
            // CreatePDFTable.
            float[] widths = new float[] { 1.0f, 3.0f, 4.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            iTextSharp.text.pdf.PdfPTable head1 = pdfGenerate.CreatePDFTable(11, widths);
            head1.HeaderRows = 1;
            pdfGenerate.AddToCell2("编码列");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("特征描述");
            pdfGenerate.AddToCell2("工程量");

            widths = new float[] { 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            iTextSharp.text.pdf.PdfPTable head2 = pdfGenerate.CreatePDFTable(widths);
            head2.AddCell(pdfGenerate.CreateCell2("综合单价/元", 1, 6));
            head2.AddCell(pdfGenerate.CreateCell2("人工费"));
            head2.AddCell(pdfGenerate.CreateCell2("材料及工程设备费"));
            head2.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            head2.AddCell(pdfGenerate.CreateCell2("企业管理费和利润"));
            head2.AddCell(pdfGenerate.CreateCell2("其他费"));
            head2.AddCell(pdfGenerate.CreateCell2("小计"));
            // The nested table spans 1 row and 6 columns, so its 6 columns plus the 5 cells above
            // fill the 11-column row exactly.
            pdfGenerate.AddToCell2(head2, 1, 6);

            return head1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGclQd1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection("分部分项工程", 1, globalCache.chap);
            pdfGenerate.SetFont(TableManager.cstHeiti, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程"), chap);
            pdfGenerate.SetFont(TableManager.cstHeiti, 9f);
            Drawings.DrawingHelpers.SetDwdxInfo(globalCache.strDwgcMC, globalCache.strDXGCMC, pdfGenerate, chap);
            iTextSharp.text.pdf.PdfPTable head1 = CreateHeadPDFTable(pdfGenerate, globalCache);
            // Sets the 9pt font again without the style value 1 that CreateHeadPDFTable left
            // active, so body rows differ from the header.
            pdfGenerate.SetFont(TableManager.cstHeiti, 9f);

            XmlNode nodeProjs = globalCache.ReadNode_Temp(@"报表设置/大小写转换/分部分项工程量清单/单位工程");
            ArrayList arrAreas = new ArrayList();
            // FillProj appends rows through pdfGenerate while head1 is still outside the section;
            // it is added to chap only afterwards.
            FillProj(pdfGenerate, globalCache, arrAreas, nodeProjs);

            pdfGenerate.AddInSection(head1, chap);
            pdfGenerate.NewSectionPage(chap);//无论该章有没有数据，都强制换页
        }

        /// <summary>
        /// Only "章节" and "工程项目" children produce rows, and any other child node is skipped. A null
        /// nodeProjs throws NullReferenceException at ChildNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void FillProj(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList arrAreas, XmlNode nodeProjs)
        {
            foreach (XmlNode node in nodeProjs.ChildNodes)
            {
                if (node.LocalName == "章节")
                {
                    XmlElement elem = (XmlElement)node;
                    pdfGenerate.AddToCell2(elem.GetAttribute("序号"));
                    pdfGenerate.AddToCell2("");
                    // The chapter name spans 2 columns, covering 项目名称 and 特征描述. With 1 + 1 + 2 + 7
                    // blank cells, the row fills all 11 columns.
                    pdfGenerate.AddToCell2_Left(elem.GetAttribute("名称"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Recursing after the chapter's own row places its items and sub-chapters
                    // directly beneath it.
                    FillProj(pdfGenerate, globalCache, arrAreas, node);
                }
                else if (node.LocalName == "工程项目")
                {
                    XmlElement elem = (XmlElement)node;
                    pdfGenerate.AddToCell2(elem.GetAttribute("序号"));//序号
                    pdfGenerate.AddToCell2(elem.GetAttribute("编码"));//编码
                    pdfGenerate.AddToCell2_Left(elem.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(elem.GetAttribute("特征描述"), 1, 1);
                    pdfGenerate.AddToCell2(elem.GetAttribute("工程量"));
                    // The six cost attributes pass through ConvertJE and are right-aligned. Their
                    // order must match the six labels in the nested header.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("人工费")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("材料及设备费")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("施工机具使用费")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("管理费和利润")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("其他费")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("小计")), 1, 1);
                }
            }
        }
    }
}
