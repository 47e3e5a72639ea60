/*
 * Builds one PDF section with a four-column table of numbered items and amounts, followed by a
 * total row. WriteItemSection creates the section and header row, then adds a title row for each
 * "主材及服务费" node. It walks that node's "施工费模板" items depth-first through Search and compareElement,
 * which write the rows. Row numbering lives in the static counters i and j, which every call
 * shares and which are reset for each unit. The isYLXDE flag selects the "金额2" attribute instead
 * of "金额", for the rows and for the total alike.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace PdfReports2
{
    /// <summary>
    /// 辅助类
    /// 主材表及服务费
    /// </summary>
    public class ItemSectionWriter2
    {
        /// <summary>
        /// Next top-level row number; j is the next sub-number under the most recent 大项.
        /// </summary>
        static int i;
        static int j;

        static ItemSectionWriter2()
        {
            i = 1;
            j = 1;
        }

        /// <summary>
        /// The header cells go through pdf.AddToCell2 after CreatePDFTable, so they land in the
        /// table just created. HeaderRows = 1 makes the header repeat on each page.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 9f, 1);
            float[] fArray1 = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(4, fArray1);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("特征");
            pdf.AddToCell2("金额(元)");
            return table;
        }

        /// <summary>
        /// Same layout as CreateTable; only the amount heading differs, with no currency unit.
        /// </summary>
        private static PdfPTable ylxmtable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 9f, 1);
            float[] fArray1 = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(4, fArray1);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("特征");
            pdf.AddToCell2("金额");
            return table;
        }
        /// <summary>
        /// 辅助类
        /// 主材表及服务费
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteItemSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, bool isYLXDE)
        {
            Section section = pdfGenerate.CreateSection("主材表及服务费", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主材表及服务费"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pdfTable = null;
            if(isYLXDE)
            {
                pdfTable = ylxmtable(pdfGenerate);
            }
            else
            {
                pdfTable = CreateTable(pdfGenerate);
            }
            
               
            decimal jszj = 0;
            XmlNodeList plist = globalCache.doc_temp.SelectNodes("//主材及服务费//过活轨//工作排期");
              // Each matching node is treated as a unit that gets its own title row and item rows.
              plist = globalCache.doc_temp.SelectNodes("//主材及服务费");
            for (int n = 0; n < plist.Count; n++)
            {

                XmlNode dyNode = plist[n];
                XmlElement dyElement = (XmlElement)dyNode;
                //每个单体写个标题
                pdfGenerate.SetFont("宋体", 9f, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(dyElement.GetAttribute("名称"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.SetFont("宋体", 9f);

                
                    // Restarting at 1 makes each unit's numbering begin again at "1".
                    i = 1;
                    j = 1;
                


                // Picks the 项 children of templates whose 隶属单体 equals this unit's guid, which is
                // spliced straight into the XPath text.
                foreach (XmlElement xmlElement in globalCache.doc_temp.SelectNodes("//施工费模板[@隶属单体='" + dyElement.GetAttribute("guid") + "']/项"))
                {
                    Search(pdfGenerate, xmlElement, isYLXDE);

                    // Only top-level 小项 items add to the total; nested items written by Search are
                    // not summed. An empty amount counts as 0.
                    if (xmlElement.GetAttribute("类型") == "小项")
                    {
                        if (isYLXDE)
                        {
                            jszj += PdfWriterDialog.GlobalCache.ToDecimal(xmlElement.GetAttribute("金额2") == "" ? "0" : xmlElement.GetAttribute("金额2"));
                        }
                        else
                        {
                            jszj += PdfWriterDialog.GlobalCache.ToDecimal(xmlElement.GetAttribute("金额") == "" ? "0" : xmlElement.GetAttribute("金额"));
                        }
                    }

                }

            }
            //合计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计：");
            pdfGenerate.AddToCell2("");
            // The total is rounded half away from zero to two places, so 12.345 becomes 12.35
            // before ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jszj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);





            // The table is placed in the section only after all rows, including the total, have
            // been added.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        private static void Search(PDFGenerate pdfGen, XmlElement element, bool isYLXDE)
        {

            compareElement(element, pdfGen, isYLXDE);
            // Depth-first recursion writes a parent's row before its "子项模板/施工费类" descendants, in
            // document order.
            foreach (XmlElement subElement in element.SelectNodes("子项模板/施工费类"))
            {
               Search(pdfGen, subElement,isYLXDE);

            }
        }

        /// <summary>
        /// Writes one four-cell row for 大项 or 小项 elements and nothing for other types. The sequence
        /// 大项, 小项, 小项, 大项 is numbered 1, 1.1, 1.2, 2; a 小项 that comes before any 大项 in a unit gets
        /// "0.1".
        /// </summary>
        private static void compareElement(XmlElement ele, PDFGenerate pdfGen, bool isYLXDE)
        {
            string[] type = { "大项", "小项" };
            if (Array.IndexOf(type, ele.GetAttribute("类型")) >= 0)
            {
                pdfGen.SetFont("宋体", 9F);
                if (ele.GetAttribute("类型") == "大项")
                {
                    pdfGen.AddToCell2(Convert.ToString(i++));
                    j = 1;
                }
                else
                {
                    pdfGen.AddToCell2(Convert.ToString(i - 1) + "." + j++);
                }
                pdfGen.AddToCell2_Left(ele.GetAttribute("名称"), 1, 1);
                pdfGen.AddToCell2("");
                if (isYLXDE)
                {
                    // The raw attribute is passed through unrounded, unlike the total.
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("金额2")), 1, 1);
                }
                else
                {
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("金额")), 1, 1);
                }


                return;
            }
        }



    }
}
