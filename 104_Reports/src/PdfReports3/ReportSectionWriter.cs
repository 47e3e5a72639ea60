/*
 * Writes one report section that lists bill items as a twelve-column PDF table, using iTextSharp
 * through the PDFGenerate helper. WriteGclQd1 adds the section title and the project-name line,
 * then gets the header table from CreateHeaderTable. Next it walks the XML rows read from the
 * GlobalCache and writes twelve cells for each item row, plus twelve for each qualifying Details
 * child. Row cells are passed through pdfGenerate calls rather than added to the returned table
 * directly, and each row emits twelve cells to match the twelve header columns.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    /// <summary>
    /// Holds only static methods and keeps no instance state.
    /// </summary>
    public class ReportSectionWriter
    {
        /// <summary>
        /// Builds the header row from six single headers, a nested five-column block and 備注 at the
        /// end. Six plus five plus one gives the twelve columns created below. The header cells go
        /// through pdfGenerate.AddToCell2 rather than table.AddCell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable  CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
   
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 10, 1);
            // These are relative widths that sum to 27. The 项目编码 column gets 4/27 of the table
            // width, 项目名称 gets 3/27, and each 2f column gets 2/27.
            float[] widths = new float[] { 2f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spills onto. The whole header, nested block included, therefore sits in that
            // one row.
            table.HeaderRows = 1;

            PdfPCell cell;
            cell = pdfGenerate.AddToCell2("层次");
            cell = pdfGenerate.AddToCell2("项目编码");
            cell = pdfGenerate.AddToCell2("项目名称");
            cell = pdfGenerate.AddToCell2("工作组");
            cell = pdfGenerate.AddToCell2("预算组价");
            cell = pdfGenerate.AddToCell2("工程量计算式");
            // The nested table has five equal columns, matching the five columns left after the
            // six single headers and 備注.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable newTable = pdfGenerate.CreatePDFTable(widths);
            // The 主要工程量 caption is created with arguments 1, 5 and is followed by exactly five
            // labels, one for each nested column.
            newTable.AddCell(pdfGenerate.CreateCell2("主要工程量", 1, 5));
            newTable.AddCell(pdfGenerate.CreateCell2("综合单价"));
            newTable.AddCell(pdfGenerate.CreateCell2("利润"));
            newTable.AddCell(pdfGenerate.CreateCell2("税金"));
            newTable.AddCell(pdfGenerate.CreateCell2("其他措施费/规费"));
            newTable.AddCell(pdfGenerate.CreateCell2("其他措施费/规费"));
            // The nested table is added as a single element with the same 1, 5 arguments, standing
            // in for the five remaining header columns.
            pdfGenerate.AddToCell2((IElement)newTable, 1, 5);
            cell = pdfGenerate.AddToCell2("备注");
            return table;
        }
        /// <summary>
        /// Writes the whole section in order: title, project name, header table, then body rows. It
        /// needs globalCache to supply chap, strDwgcMC and the row XML.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void WriteGclQd1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section sectionpage1 = pdfGenerate.CreateSection("分部分项工程量清单", 1, globalCache.chap);
            // The title paragraph is created after a 16-point SetFont, and the project line after
            // 12-point ones.
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(220), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单"), sectionpage1);
            //写入工程名称
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(220), 12, 1);
            // The label and the project name from strDwgcMC are set in different fonts and joined
            // into one phrase, so both appear on one line.
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(2252), 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionpage1);
            //创建表头
            PdfPTable newTable = ReportSectionWriter.CreateHeaderTable(pdfGenerate, globalCache);
            //写入正式内容

            PdfWriterDialog.GlobalCache globalCache1 = globalCache;

            // The body font is set once, before the loop, so every data cell below is written
            // after this call.
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 10);
            PdfWriterDialog.GlobalCache staObj = globalCache1;
            // In XPath, != on a missing attribute compares an empty node-set and is false. Rows
            // with no 扩展1 attribute are therefore excluded, as well as rows carrying the three
            // named values.
            XmlNode node_single = staObj.ReadNode_Temp("//row[@扩展1!='FromMainPack' and @扩展1!='FromFeiByPack' and @扩展1!='FromZCPack']");
            // These are declared outside the loop. jgxs keeps the 预算组价 of the last item row
            // written, and each Details sub-row under that row multiplies by it.
            decimal jgxs = 0, zcfyl = 0, lr = 0, sj = 0;
            foreach (XmlNode childnode in node_single.ChildNodes)
            {
                // The cast requires every child to be an element; a text or comment child would
                // throw InvalidCastException.
                XmlElement childele = (XmlElement)childnode;
                // An ECDataGridDetails wrapper contributes each of its children as an item row,
                // while any other child is itself an item row. Both branches write the same twelve
                // cells.
                if (childnode.LocalName == "ECDataGridDetails")
                {
                    foreach (XmlNode detailnode in childnode.ChildNodes)
                    {
                        XmlElement detailele = (XmlElement)detailnode;

                        pdfGenerate.AddToCell2(detailele.GetAttribute("层次"));
                        pdfGenerate.AddToCell2(detailele.GetAttribute("项目编码"));
                        pdfGenerate.AddToCell2_Left(detailele.GetAttribute("名称"), 1, 1);
                        pdfGenerate.AddToCell2(detailele.GetAttribute("工作组"));
                        // An empty 预算组价 becomes 0, but other non-numeric text makes
                        // Convert.ToDecimal throw FormatException under the current culture.
                        // Rounding is away from zero, so 1.2345 shows as 1.235.
                        jgxs = Convert.ToDecimal((detailele.GetAttribute("预算组价".ToString()) == "") ? "0" : detailele.GetAttribute("预算组价".ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jgxs, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("工程量计算式".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("综合单价".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("利润".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("税金".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("其他措施费/规费".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("其他措施费/规费".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailele.GetAttribute("备注")), 1, 1);

                        // Only Details of type 人工费, 材料费 or 机械费 get a sub-row; other types are
                        // skipped. Each sub-row also writes twelve cells, starting with an empty
                        // 层次 cell.
                        foreach (XmlNode renGclQDnode in detailnode.SelectNodes("Details[@类型='人工费' or @类型='材料费' or @类型='机械费']"))
                        {
                            XmlElement renGclQDele = (XmlElement)renGclQDnode;

                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(renGclQDele.GetAttribute("名称"));
                            pdfGenerate.AddToCell2_Left(renGclQDele.GetAttribute("名称"), 1, 1);
                            pdfGenerate.AddToCell2(renGclQDele.GetAttribute("工作组"));
                            zcfyl = Convert.ToDecimal((renGclQDele.GetAttribute("预算组价".ToString()) == "") ? "0" : renGclQDele.GetAttribute("预算组价".ToString()));
                            // sj scales the detail's own 预算组价 by the parent row's jgxs. With 4 and
                            // 2.5, sj is 10.
                            sj = zcfyl * jgxs;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            // An empty 含量 becomes 0, which makes the last cell of this sub-row 0.
                            lr = Convert.ToDecimal((renGclQDele.GetAttribute("含量".ToString()) == "") ? "0" : renGclQDele.GetAttribute("含量".ToString()));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("含量".ToString())), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("综合单价")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("利润")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("税金")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("其他措施费/规费")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("其他措施费/规费")), 1, 1);
                            // The last column holds 含量 times sj, rounded to two places away from
                            // zero. For example, 含量 0.1235 with sj 10 gives 1.235, which shows as
                            // 1.24.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lr * sj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(childele.GetAttribute("层次"));
                    pdfGenerate.AddToCell2(childele.GetAttribute("项目编码"));
                    pdfGenerate.AddToCell2_Left(childele.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2(childele.GetAttribute("工作组"));
                    // The jgxs set here feeds the Details loop below, exactly as in the wrapped
                    // branch.
                    jgxs = Convert.ToDecimal((childele.GetAttribute("预算组价".ToString()) == "") ? "0" : childele.GetAttribute("预算组价".ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jgxs, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("工程量计算式".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("综合单价".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("利润".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("税金".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("其他措施费/规费".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("其他措施费/规费".ToString())), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("备注")), 1, 1);

             

                    // Uses the same type filter and the same twelve-cell sub-row layout as the
                    // wrapped branch.
                    foreach (XmlNode renGclQDnode in childnode.SelectNodes("Details[@类型='人工费' or @类型='材料费' or @类型='机械费']"))
                    {
                        XmlElement renGclQDele = (XmlElement)renGclQDnode;

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(renGclQDele.GetAttribute("名称"));
                        pdfGenerate.AddToCell2_Left(renGclQDele.GetAttribute("名称"), 1, 1);
                        pdfGenerate.AddToCell2(renGclQDele.GetAttribute("工作组"));
                        zcfyl = Convert.ToDecimal((renGclQDele.GetAttribute("预算组价".ToString()) == "") ? "0" : renGclQDele.GetAttribute("预算组价".ToString()));
                        sj = zcfyl * jgxs;
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        lr = Convert.ToDecimal((renGclQDele.GetAttribute("含量".ToString()) == "") ? "0" : renGclQDele.GetAttribute("含量".ToString()));

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("含量".ToString())), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("综合单价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("利润")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("税金")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("其他措施费/规费")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(renGclQDele.GetAttribute("其他措施费/规费")), 1, 1);
                        // Gives the same 含量 times sj result as the wrapped branch, rounded to two
                        // places.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lr * sj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }


            }
            // The table is added to the section only after every row has been written through
            // pdfGenerate.
            pdfGenerate.AddInSection(newTable, sectionpage1);
            // Runs last, once the title, the project line and the table are all in the section.
            pdfGenerate.NewSectionPage(sectionpage1);

        }
    }
}
