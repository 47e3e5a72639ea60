/*
 * Builds one PDF section with a six-column pricing table whose rows come from a tree of elements
 * in globalCache.doc_temp. WriteDWGCJS picks the section key and title from the calculation-mode
 * argument and writes a project-name line. It then creates the table through CreatePricingTable
 * and hands the root element to WriteItems. WriteItems walks the tree depth first and writes each
 * item's row before visiting its children, so nested items follow their parent. Cells go through
 * pdfGenerate, so the table must be created before WriteItems runs and added to the section only
 * afterwards.
 */
using System.Text;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports
{
    /// <summary>
    ///投标报价书-单位工程建设项目工程量清单计价表
    /// </summary>
    public class DrawingSectionWriter
    {
        /// <summary>
        /// 创建单位工程建设项目工程量清单计价表及表头
        /// </summary>
        /// <param name="pdfGenerate">生成器</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreatePricingTable(PDFGenerate pdfGenerate) {
            // The six columns have weights 2:3:3:2:2:2. The array length must match the 6 passed
            // to CreatePDFTable and the six cells that each item row fills.
            float[] widths = new float[6];
            widths[0] = 2;
            widths[1] = 3;
            widths[2] = 3;
            widths[3] = 2;
            widths[4] = 2;
            widths[5] = 2;
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // The first row, made of the six header cells below, repeats at the top of every page
            // the table spans.
            table.HeaderRows = 1;
            // Here the font is set after the table is created, but it still comes before the
            // header cells, which take the current font.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(133856));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(141038));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(148448));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(148464));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1620));
            return table;
        }

        /// <summary>
        /// 建设项目报价书-单位工程建设项目工程量清单计价表
        /// </summary>
        /// <param name="pdfGenerate">生成器</param>
        /// <param name="globalCache">全局缓存</param>
        /// <param name="Jsfs">计算方式:综合单价模式 总价模式</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGCJS(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs, string filemc)
        {
            // Assigned in both branches below before any content is added to it.
            Section sectionDWGCJS = null;
            //工程量清单计价表
            if (Jsfs == StringResources.StringTable.GetString(2130))
            {
                sectionDWGCJS = pdfGenerate.CreateSection(StringResources.StringTable.GetString(148480), 1, globalCache.chap);
                pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
                // The title places filemc between two fixed string-table texts, so an empty filemc
                // leaves just those two texts joined.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(148870) + filemc + StringResources.StringTable.GetString(148902)), sectionDWGCJS);
            }
            else
            {
                sectionDWGCJS = pdfGenerate.CreateSection(StringResources.StringTable.GetString(148566), 1, globalCache.chap);
                pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(148922) + filemc + StringResources.StringTable.GetString(148954)), sectionDWGCJS);
            }

            // Returns to the 9-point body font after the bold title, and the project line and the
            // table use it.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            //项目名称
            Phrase Phrase_XMMC = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            // Joins the project name and the unit name with a fixed separator from the string
            // table.
            Chunk chunk_XMMC = pdfGenerate.CreateChunk(globalCache.strXMMC + StringResources.StringTable.GetString(148652) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase_XMMC, chunk_XMMC), sectionDWGCJS);

            PdfPTable myTable_DWGCJS = CreatePricingTable(pdfGenerate);
            //投标人报价数据
            XmlNode allTmpNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(148974));
            // This shared element supplies the rates for the fixed item types in WriteItems. It
            // must exist if any such item appears, because bdTmp is read in that case.
            XmlNode bdTmpNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(149000));
            XmlElement bdTmp = (XmlElement)bdTmpNode;

            //开始生成清单计价表
            WriteItems(pdfGenerate, globalCache, allTmpNode, bdTmp);
            // Added after WriteItems returns, so every row at every level is in the table when it
            // joins the section. A new page then closes the section.
            pdfGenerate.AddInSection(myTable_DWGCJS, sectionDWGCJS);
            pdfGenerate.NewSectionPage(sectionDWGCJS);
        }

        /// <summary>
        /// Writes one row for each item selected under parentNode and then recurses into that item
        /// with the same selection, which gives a pre-order walk. The recursion depth equals the
        /// nesting depth of the data. A branch stops when an item has no matching children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode, XmlElement bdTmp) {
            foreach (XmlNode itemNode in parentNode.SelectNodes(StringResources.StringTable.GetString(142254))) {
                XmlElement item = (XmlElement)itemNode;
                // The item's type decides the row layout and where the rate comes from.
                // GetAttribute returns an empty string when the attribute is absent, and that
                // value is compared like any other.
                string itemType=  item.GetAttribute(StringResources.StringTable.GetString(149026));
                // 第一级
                if (itemType== StringResources.StringTable.GetString(5228)) {
                    // Rows of this type show a fixed label, written with the arguments 1, 2, in
                    // place of a code and a number. The label and the four cells after it must
                    // together fill the six columns.
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(141550), 1, 2);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(149038)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item.GetAttribute(StringResources.StringTable.GetString(140738))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(140750))));
                    pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(135448)));
                }
                else if (itemType!= StringResources.StringTable.GetString(5170) && itemType!= StringResources.StringTable.GetString(5194))
                {
                    pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(137284)));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(149054)));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(149038)));
                    // Ten type values take the rate from the shared element, each from its own
                    // attribute. Any other type shows the item's own rate. These comparisons read
                    // the same attribute that itemType already holds.
                    if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(146250))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149066))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(4922))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149084))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(5064))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(141854))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148786))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149098))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148800))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149116))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148814))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149134))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148828))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149152))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148842))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149170))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(2074))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149188))));
                    else if (item.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(6004))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149200))));
                    else
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item.GetAttribute(StringResources.StringTable.GetString(140738))));
                    // The amount and the remark complete the six cells of the row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(140750))));
                    pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(135448)));
                }
                // Runs for every item, the two skipped types included, so descendants are written
                // right after their parent's row.
                WriteItems(pdfGenerate, globalCache, itemNode, bdTmp);
            }
        }
    }
}
