/*
 * Writes the bid price summary sheet as a new section of globalCache.chap: a bold title, the
 * project name with its code in brackets, then a four-column table filled from the QdBt nodes of
 * doc_temp. Each QdBt with Lb="1" adds one row per child node before its own row. A single counter
 * i numbers every row in document order. No font is passed to the create and cell calls, so each
 * SetFont on pdfGenerate is the only style input for what follows it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;

namespace ElvaLio.BillReports
{
    class BidSummarySheet
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            // Four widths for the four header cells written below.
            float[] widths = { 1, 2, 3, 2 };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(4, widths);
            // Marks the first row, the header cells that follow, as the header row, which
            // iTextSharp repeats when the table breaks across pages.
            mytable.HeaderRows = 1;

            // The bold font is set before the header cells; WriteDWGC sets the plain size-9 font
            // again after this returns, before any data row.
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("章次");
            pdfGenerate.AddToCell2("科目名称");
            pdfGenerate.AddToCell2("金额");
            return mytable;
        }
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedqd = pdfGenerate.CreateSection("投标报价汇总表", 1, globalCache.chap);
            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), sec_Cachedqd);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Dwmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Dwmc, chk_Gcmc), sec_Cachedqd);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // i is shared by child rows and QdBt rows. A first QdBt with Lb="1" and two children
            // gives 1 and 2 to the children and 3 to itself; a following QdBt with another Lb gets
            // 4.
            int i = 1;
            XmlNodeList qdlist = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");
            foreach (XmlNode node in qdlist)
            {
                XmlElement _Node = (XmlElement)node;
                // Only a QdBt with Lb="1" lists its children. The row after this block is written
                // for every QdBt, whatever its Lb; it has three cells and no chapter number, and
                // its name cell passes 1, 2 where child rows pass 1, 1.
                if (_Node.GetAttribute("Lb") == "1")
                {
                    // Every child node is read, whatever its name; the cast below throws if a
                    // child is not an element, such as a comment or text node.
                    foreach (XmlNode pNode in node.ChildNodes)
                    {
                        XmlElement _pNode = (XmlElement)pNode;

                        //序号
                        pdfGenerate.AddToCell2((i++).ToString());


                        //章次
                        pdfGenerate.AddToCell2(_pNode.GetAttribute("Qdbm"));
                        //科目名称
                        pdfGenerate.AddToCell2_Left(_pNode.GetAttribute("Name"), 1, 1);
                        //金额
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_pNode.GetAttribute("Zhhj")), 1, 1);

                    }
                }

                //序号
                pdfGenerate.AddToCell2((i++).ToString());
                //科目名称
                pdfGenerate.AddToCell2_Left(_Node.GetAttribute("Name"), 1, 2);
                //金额
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_Node.GetAttribute("Je")), 1, 1);
            }
            // The table joins the section only after all rows are written, and NewSectionPage is
            // called after that.
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedqd);

            pdfGenerate.NewSectionPage(sec_Cachedqd);
        }
    }
}
