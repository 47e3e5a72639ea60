/*
 * Builds a PDF section listing error entries read from the cached XML under //qd/errinfo.
 * WriteGFSJ_WH adds the heading and a label line, then calls Create_Table1 for a six-column table
 * with a header row. printfData then walks the error nodes recursively and writes one six-cell row
 * per node. Cell calls go through pdfGenerate rather than table1, so they must happen after
 * Create_Table1 and before the table is added to the section.
 */
using System;
using System.Xml;
using System.Collections;
using System.Runtime;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.PingBiao.QingBiao;


namespace App.Reports2
{
    public class SectionReportBuilder
    {
        #region "main"
        public static void WriteGFSJ_WH(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is attached to the chapter held in globalCache, and the heading and
            // label below are added to it.
            iTextSharp.text.Section section1 = pdfGenerate.CreateSection("错误内容和位置", 1, globalCache.chap);

            pdfGenerate.SetFont(@"c:\windows\fonts\SIMHEI.TTF", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "错误内容和位置"), section1) ;
            pdfGenerate.SetFont(@"c:\windows\fonts\SIMHEI.TTF", 9);

            iTextSharp.text.Phrase phrase3 = pdfGenerate.CreatePhrase("标段：");
            // The label text joins the two cached values and a fixed suffix with " - ".
            iTextSharp.text.Chunk chunk3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " - " + globalCache.strDwgcBH + " - " + "导入报告");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase3, chunk3), section1);

            PdfPTable table1 = Create_Table1(pdfGenerate);


            XmlNode fjPinggu = globalCache.ReadNode_Temp("//qd/errinfo");


            System.Collections.ArrayList treeNodeArray1 = new System.Collections.ArrayList();
            // Walks the whole errinfo subtree, adding six cells per error node.
            printfData(treeNodeArray1, fjPinggu, pdfGenerate);

            // These borderless cells are added after the error rows, so they come after them in
            // the table.
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left("各相关单位：", 1, 5);

            string dt3 = String.Format(DateTime.Now.ToLongDateString());             

            pdfGenerate.AddToCell2_NoBoard("");                                  
            pdfGenerate.AddToCell2_NoBoard_Left(dt3, 1, 5);      

            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table1, section1);


            pdfGenerate.NewSectionPage(section1);      
        }

        private static PdfPTable Create_Table1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate) 
        {
            pdfGenerate.SetFont(@"C:\WINDOWS\Fonts\SIMHEI.TTF", 9);

            // Relative column widths, so the third column gets five of the fifteen width units.
            float[] widths1 = new float[] { 1f, 3f, 5f , 2f, 2f, 2f} ;
            PdfPTable table1 = pdfGenerate.CreatePDFTable(6, widths1);
            // One header row, which iTextSharp repeats when the table runs onto another page.
            table1.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("规则");
            pdfGenerate.AddToCell2("错误内容");
            pdfGenerate.AddToCell2("错误位置");
            pdfGenerate.AddToCell2("差额");
            pdfGenerate.AddToCell2("比例（‰）"); 

            return table1;
        }


        private static void printfData(ArrayList treeNodeArray1, XmlNode rootNode, Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            // Only direct "others" children are taken here. The recursive call at the end of the
            // loop reaches deeper ones, so each child's rows follow its parent's row depth-first.
            XmlNodeList bdList = rootNode.SelectNodes("others");
            foreach (XmlNode xn in bdList)
            {
                System.Xml.XmlElement baoliao_xdsj = (System.Xml.XmlElement) xn;


                // GetAttribute returns an empty string for a missing attribute, so absent values
                // give empty cells rather than errors.
                pdfGenerate.AddToCell2(baoliao_xdsj.GetAttribute("xuHao"));
                pdfGenerate.AddToCell2_Left(baoliao_xdsj.GetAttribute("guiZe"),1,1);


                // Codes without a description text still get an empty cell, which keeps the row at
                // six cells.
                if (baoliao_xdsj.GetAttribute("guiZe") == "1")
                {
                    pdfGenerate.AddToCell2_Left("不超过招标控制价下浮率的5个百分点", 1, 1);
                }
                else if (baoliao_xdsj.GetAttribute("guiZe") == "9999")
                {
                    pdfGenerate.AddToCell2_Left("单位工程费严重不平衡", 1, 1);
                }
                else if (baoliao_xdsj.GetAttribute("guiZe") == "501" ||
                        baoliao_xdsj.GetAttribute("guiZe") == "502" ||
                         baoliao_xdsj.GetAttribute("guiZe") == "505" ||
                         baoliao_xdsj.GetAttribute("guiZe") == "503" ||
                         baoliao_xdsj.GetAttribute("guiZe") == "507")
                {
                    pdfGenerate.AddToCell2_Left("指定暂估时性质不同的", 1, 1);
                }
                else if (baoliao_xdsj.GetAttribute("guiZe") == "807")
                {
                    pdfGenerate.AddToCell2_Left("部分单价过高", 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
            
                double zongjia = System.Convert.ToDouble(baoliao_xdsj.GetAttribute("dangQianBiLi") == "" ? "0" : baoliao_xdsj.GetAttribute("dangQianBiLi"));

                // Scaled by 100 and rounded to three places, so "0.0123" becomes 1.23.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(Math.Round(zongjia*100, 3).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(baoliao_xdsj.GetAttribute("err_jbhuanjieOld")), 1, 1);
          
                // Pads the row to six cells.
                pdfGenerate.AddToCell2_Left("", 1, 1);    

                printfData(treeNodeArray1, xn, pdfGenerate);
            }
        }
        #endregion
    }
}
