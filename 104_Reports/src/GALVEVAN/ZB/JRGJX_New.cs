/*
 * Writes the machinery-cost detail section of a PDF report. It adds a level-one section under
 * globalCache.chap with a heading and a subtitle built from the cached name and code, then a
 * six-column table read from the cached XML document. WriteJrgjx scans /data/HeJuan/HeJuanItem for
 * children tagged ZongHeJuanGroup and keeps only the ZongHeJuanTiaoMu entries whose elementTag is
 * "2". Every child of those entries becomes one row, and aa accumulates the figure shown in the
 * final total row. GetJrgjxTable has to run before any row cells are added, since the cell calls
 * write into the generator's current table.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace GALVEVAN.ZB
{
    public class JRGJX_New
    {
        /// <summary>
        /// 生成报价表格-主表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetJrgjxTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(FontFactory.HELVETICA_BOLD, 10, Font.BOLD);//文字

            // As relative widths these come to 17 parts: the name column takes 5 (about 29%), the
            // quota and rate columns 3 each, and the rest 2 each.
            float[] widths = { 2f, 5f, 2f, 3f, 3f, 2f };//设置列宽
            PdfPTable JrgclTable = o.CreatePDFTable(6, widths);
            JrgclTable.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("消耗定额及调整量");
            o.AddToCell2("设计台班单价");
            o.AddToCell2("合价");

            return JrgclTable;
        }
        /// <summary>
        /// 生成机械费计算明细表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrgjx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter a = globalCache.chap;

            Section SmbgcClTab = pdfGenerate.CreateSection("四、机械费计算明细表", 1, a);
            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 16, Font.BOLD);//文字
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "四、机械费计算明细表"), SmbgcClTab);//一级标题，添加章节数

            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 12, Font.BOLD);
            Phrase p1 = pdfGenerate.CreatePhrase("");
            pdfGenerate.SetFont(BaseFont.HELVETICA, 12);
            // For example, name "A" and code "B2" give the subtitle "A（标段：B2）".
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段：" + globalCache.strDwgcBH + "）");
            p1 = pdfGenerate.AddChunk(p1, c1);
            pdfGenerate.AddInSection(p1, SmbgcClTab);//标题
            //--------以上为二级标题-----------------------------

            PdfPTable qdJrgclTable = GetJrgjxTable(pdfGenerate);
            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 10);//文字
            // The node must exist: SelectSingleNode returns null for a missing path, and the loop
            // below would then throw on ChildNodes.
            XmlNode NodeYH = globalCache.doc_temp.SelectSingleNode("/data/HeJuan/HeJuanItem");
            double aa = 0;
            foreach (XmlNode node1 in NodeYH.ChildNodes)//部分
            {
                // Any child that is not an element, such as a comment, makes this cast throw
                // InvalidCastException.
                XmlElement element1 = (XmlElement)node1;

                if (element1.GetAttribute("elementTag") == "ZongHeJuanGroup")
                {
                    XmlNodeList listNodes2 = node1.SelectNodes("ZongHeJuanTiaoMuList/ZongHeJuanTiaoMu");
                    foreach (XmlElement element2 in listNodes2)//几个段
                    {
                        if (element2.GetAttribute("elementTag") == "2")//机械费
                        {
                            {
                                // Every child of a matching entry adds six cells, one full row, so
                                // the column alignment depends on this fixed count.
                                foreach (XmlElement element3 in element2.ChildNodes)
                                {
                                    pdfGenerate.AddToCell2(element3.GetAttribute("no"));
                                    pdfGenerate.AddToCell2_Left(element3.GetAttribute("TiaoMuBianHao"), 1, 1);
                                    pdfGenerate.AddToCell2(element3.GetAttribute("DanWei"));
                                    // An empty YongLiang becomes 0; other text goes through
                                    // double.Parse with the current culture, so "3.14159" rounds
                                    // to 3.142 for display, while non-numeric text throws.
                                    double yongliang_3 = double.Parse((element3.GetAttribute("YongLiang") == "") ? "0" : element3.GetAttribute("YongLiang"));
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(yongliang_3, 3).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute("")), 1, 1);

                                    aa += double.Parse(element3.GetAttribute("") == "" ? "0" : element3.GetAttribute(""));
                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute("")), 1, 1);
                                }
                            }
                        }

                    }
                }
            }
            
            // The blank cell spans the first five columns, so the total sits in the last column;
            // it shows 0 when no entry matched.
            pdfGenerate.AddToCell2("", 1, 5);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(aa.ToString()), 1, 1);//合计
            
            pdfGenerate.AddInSection(qdJrgclTable, SmbgcClTab);
            pdfGenerate.NewSectionPage(SmbgcClTab);
        }
    }
}
