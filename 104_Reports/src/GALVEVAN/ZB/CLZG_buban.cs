/*
 * Builds the material provisional unit price section of the PDF: a titled section, a line naming
 * the unit project, then a seven-column table whose rows come from a recursive walk of the
 * QDXM_XMList tree in globalCache.doc_temp. WriteClzg sets the order: table6 runs before
 * WriteCailiao so the rows follow the header, and the table is added to the section only once
 * every row is written. The static sGlxh counter is shared by both methods, and WriteClzg resets
 * it to 1 so numbering restarts on each call.
 */
using System;
using System.Xml;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
namespace GALVEVAN.ZB
{
    //第三节 招标报价清单-材料暂估单价
    public class CLZG_buban
    {




        /// <summary>
        /// Running row number for the material rows; being static, it keeps its value between calls
        /// until WriteClzg resets it.
        /// </summary>
        static Int32 sGlxh = 1;//关联序号
        /// <summary>
        /// Creates the seven-column table and writes its header cells, so each row written
        /// afterwards must supply seven cells in this column order. HeaderRows = 1 makes iTextSharp
        /// repeat the first row when the table breaks across pages.
        /// </summary>
        static PdfPTable table6(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            // 设置表格列宽
            float[] widths22 = new float[]
                 {1,6,2,2,2,2,2};
            // 创建表格
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths22);

            // 设置表格属性
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("含量");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("暂估价（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Section chap = pdfGenerate.CreateSection("材料暂估单价明细表", 1, globalCache.chap);
                        pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料暂估单价明细表"), chap);

            pdfGenerate.SetFont("宋体", 12, 1);

            Phrase phrase;
            Chunk chunk;

        
                phrase = pdfGenerate.CreatePhrase("单位工程：");
                pdfGenerate.SetFont("宋体", 12);
                chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chap);


            PdfPTable tableJe = table6(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 10);
            sGlxh = 1;//关联序号

            ArrayList n1 = new ArrayList();
            // The walk starts from the single Bb/QDXM_XMList node, and WriteCailiao reads that
            // node's QDXM_XMList children.
            XmlNode node_cl = globalCache.doc_temp.SelectSingleNode("Bb/QDXM_XMList");
            WriteCailiao(pdfGenerate, globalCache, n1, node_cl);

            pdfGenerate.AddInSection(tableJe, chap);
            pdfGenerate.NewSectionPage(chap);
        }


        /// <summary>
        /// Writes one row for each QDXM_XMSubList whose JEType is "0", then recurses into the same
        /// QDXM_XMList child, so a list's own items come before those of its nested lists, depth
        /// first. The recursion stops where a node has no QDXM_XMList children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteCailiao(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList GuanLian, XmlNode node_cl)
        {
            foreach (XmlNode node_guanlian in node_cl.SelectNodes("QDXM_XMList"))
            {
                foreach (XmlNode node_xm in node_guanlian.SelectNodes("QDXM_XMSubList"))
                {
                    XmlElement element1 = (XmlElement)node_xm;

                    if (element1.GetAttribute("JEType") == "0")
                    {

                        pdfGenerate.AddToCell2((sGlxh++).ToString());
                        pdfGenerate.AddToCell2_Left(element1.GetAttribute("Mc"), 1, 1);
                        pdfGenerate.AddToCell2(element1.GetAttribute("Dw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("R_Hour")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("NoatLoss_Cost")), 1, 1);
                        // Empty attributes become "0" before conversion. The sixth cell is their
                        // product rounded to two places with midpoints away from zero, so 2 ×
                        // 1.0025 = 2.005 shows as 2.01.
                        decimal content = PDFCommon.ToDecimal(element1.GetAttribute("R_Hour") == "" ? "0" : element1.GetAttribute("R_Hour"), decimal.Zero);
                        decimal quantity = PDFCommon.ToDecimal(element1.GetAttribute("NoatLoss_Cost") == "" ? "0" : element1.GetAttribute("NoatLoss_Cost"), decimal.Zero);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(content * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                }
                // 递归
                WriteCailiao(pdfGenerate, globalCache, GuanLian, node_guanlian);
            }
        }
    }
}
