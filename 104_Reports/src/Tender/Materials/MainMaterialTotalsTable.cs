/*
 * Adds a PDF section with the same title, project line and eight-column layout as the other
 * main-material tables. It lists only ResourceItem entries with Kind exactly 2 and MainMaterial
 * exactly "true", and fills in their quantity, unit price and amount. Rows are numbered in
 * document order over matching items only, and the section ends with a new page once the table is
 * added.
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
    class MainMaterialTotalsTable
    {
        /// <summary>
        /// 生成表格的抬头
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] ws = new float[] {1f, 3f, 3f, 3f, 2f, 2f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, ws);
            // Repeats the column-title row at the top of every page the table breaks onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");
            return table;
        }

        /// <summary>
        /// 主要材料价格表，装置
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
            XmlNodeList nodezycls = globalCache.ReadNodes(@"UnitWorks/Resource/ResourceItem");
            int num = 1;
            for (int i = 0; i < nodezycls.Count; i++)
            {
                XmlNode nodezycl = nodezycls[i];
                XmlElement elezycl = (XmlElement)nodezycl;
                //主材抬头生成的地方
                if ((elezycl.GetAttribute("Kind") == "2") && (elezycl.GetAttribute("MainMaterial") == "true"))
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2(elezycl.GetAttribute("ResourceCode"));
                    pdfGenerate.AddToCell2_Left(elezycl.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2(elezycl.GetAttribute("Specification"), 0, "", 1, 1);
                    pdfGenerate.AddToCell2(elezycl.GetAttribute("Unit"));
                    decimal gljsl = Convert.ToDecimal(elezycl.GetAttribute("Quantity") == "" ? "0" : elezycl.GetAttribute("Quantity"));
                    // Quantity, Price and Total are shown as stored, each formatted through
                    // ConvertJE. The amount is not recomputed from quantity times price.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Quantity")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Price")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elezycl.GetAttribute("Total")), 1, 1);
                }
            }
            // The table is added only after the loop, so all rows are in place before the section
            // takes it.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
