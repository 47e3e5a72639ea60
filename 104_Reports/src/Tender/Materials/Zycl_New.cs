/*
 * Adds a main-material price section built from a different source than the ResourceItem tables:
 * its rows come from Dwgcxx/Rcjhz/RcjhzMx in globalCache.doc_temp. An entry is listed when Rcjlb
 * is exactly "2" and Zyclbz is exactly "true". Its code, name, specification, unit, quantity, unit
 * price and amount fill the eight columns, numbered from 1 over matching entries only.
 */
using System;

using System.Xml;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
namespace Tender.Materials
{
    class Zycl_New
    {
        /// <summary>
        /// 生成表格的抬头
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] ws = new float[] { 1f, 3f, 3f, 3f, 2f, 2f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, ws);
            // Keeps the title row at the top of each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            return table;
        }

        /// <summary>
        /// 主要材料价格表，通用主材
        /// </summary>
        public static void WriteZycl_New(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要材料价格表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料价格表"), section);
            pdfGenerate.SetFont("宋体", 9);
            //添加工程名称           
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = TableHeader(pdfGenerate);
             // Queries doc_temp directly with SelectNodes rather than ReadNodes, so this table
             // depends on that document being loaded in globalCache. An empty result yields a
             // table with only its header.
             XmlNodeList nodezycls = globalCache.doc_temp.SelectNodes(@"Dwgcxx/Rcjhz/RcjhzMx");
             int num = 1;
             for (int i = 0; i < nodezycls.Count; i++)
             {
                 XmlNode nodezycl = nodezycls[i];
                 XmlElement elezycl = (XmlElement)nodezycl;
                 //主材抬头生成的地方
                 if ((elezycl.GetAttribute("Rcjlb") == "2") && (elezycl.GetAttribute("Zyclbz") == "true"))
                 {
                     pdfGenerate.AddToCell2((num++).ToString());
                     pdfGenerate.AddToCell2(elezycl.GetAttribute("RcjBm"));
                     pdfGenerate.AddToCell2_Left(elezycl.GetAttribute("Mc"), 1, 1);
                     pdfGenerate.AddToCell2(elezycl.GetAttribute("Ggxh"), 0, "", 1, 1);
                     pdfGenerate.AddToCell2(elezycl.GetAttribute("Dw"));
                     decimal deczycssl = Convert.ToDecimal(elezycl.GetAttribute("Sl") == "" ? "0" : elezycl.GetAttribute("Sl"));
                     // Sl, Dj and Hj are printed as stored after ConvertJE formatting. Hj is not
                     // recomputed from Sl times Dj.
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Sl")), 1, 1);
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Dj")), 1, 1);
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Hj")), 1, 1);
                 }
             }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
