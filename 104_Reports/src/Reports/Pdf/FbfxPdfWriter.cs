#if !NETFRAMEWORK
#nullable disable
#endif
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;

namespace Reports.Pdf
{
    public class FbfxPdfWriter
    {
        /// <summary>
        /// 创建"分部分项工程量清单与计价表"的"项目编码,项目名称,计量单位,工程量"表格
        /// </summary>
        /// <param name="o">PDFGenerate对象</param>
        /// <returns>"分部分项工程量清单与计价表"表格</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable ShowTableFBFX(PDFGenerate o)
        {
            //"分部分项工程量清单与计价表"表格
            o.SetFont("宋体", 9, 1);
            float[] aWidths = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable t = o.CreatePDFTable(6, aWidths);
            t.HeaderRows = 1;

            aWidths = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable resTable = o.CreatePDFTable(aWidths);

            resTable.AddCell(o.CreateCell2("序号"));
            resTable.AddCell(o.CreateCell2("项目编码"));
            resTable.AddCell(o.CreateCell2("项目名称"));
            resTable.AddCell(o.CreateCell2("计量单位"));
            resTable.AddCell(o.CreateCell2("工程量"));
            resTable.AddCell(o.CreateCell2("单价/元"));

            o.AddToCell2(resTable, 1, 6);
            return t;
        }
        /// <summary>
        /// 写 "分部分项工程量清单与计价表" 章节
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">数据缓存</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //"分部分项工程量清单与计价表"章节
            Section node = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
            //生成章节标题
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), node);
            //插入 单位工程 信息
            pdfGenerate.SetFont("宋体", 9);
            Phrase cPh = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk cCk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                      " + globalCache.strDwgcBH + "                    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(cPh, cCk), node);

            //插入"分部分项工程量清单与计价表"表格头
            PdfPTable fbfx = ShowTableFBFX(pdfGenerate);
            //生成"分部分项工程量清单与计价表"显示数据

            pdfGenerate.SetFont("宋体", 9);
            XmlNode node1 = globalCache.doc_temp.SelectSingleNode("/Report/SectionItem");
            ArrayList datas = new ArrayList();
            XmlNode checkNode = node1;

            System.Xml.XmlElement oNodeEle = (System.Xml.XmlElement)checkNode;

            foreach (XmlNode oNode in node1.SelectNodes("treeitemmodel"))
            {
                System.Xml.XmlElement oItemEle = (System.Xml.XmlElement)oNode;
                pdfGenerate.AddToCell2(oItemEle.GetAttribute("序号"));
                pdfGenerate.AddToCell2(oItemEle.GetAttribute("项目编码"), 1, 5);

                WriteChildItems(pdfGenerate, globalCache, datas, oNode);
            }
            //把内容写到"分部分项工程量清单与计价表"章节
            pdfGenerate.AddInSection(fbfx, node);
            //新章节独占一页
            pdfGenerate.NewSectionPage(node);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteChildItems(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList datas, System.Xml.XmlNode parentNode)
        {
            foreach (XmlNode oChildNode in parentNode.SelectNodes("treeitemmodel"))
            {
                System.Xml.XmlElement oChildItemEle = (System.Xml.XmlElement)oChildNode;

                pdfGenerate.AddToCell2(oChildItemEle.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(oChildItemEle.GetAttribute("项目编码"), 1, 1);

                pdfGenerate.AddToCell2(oChildItemEle.GetAttribute("项目名称"));
                pdfGenerate.AddToCell2_Right(oChildItemEle.GetAttribute("计量单位"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(oChildItemEle.GetAttribute("工程量")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(oChildItemEle.GetAttribute("单价/元")), 1, 1);

                WriteChildItems(pdfGenerate, globalCache, datas, oChildNode);
            }
        }
    }
}
