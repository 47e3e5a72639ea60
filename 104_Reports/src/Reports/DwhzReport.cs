/*
 * Builds a PDF chapter that lists each unit's deposit amounts, read from that unit's own XML file,
 * and ends with a totals row. WriteDwhz writes the title and project name and gets the six-column
 * table from CreateHeader. It then collects the unit nodes with the recursive
 * CreateItemAccountsUnitUnit, loads each unit's referenced file and adds one row per unit. Cells
 * are added in call order through the shared pdfGenerate, so the order of the AddToCell2 calls
 * sets which column each value lands in.
 */
using System;
using System.Collections;
using Alvorio.ZTB.Core;
using System.Xml;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports
{
	public partial class DwhzReport
	{

        private static PdfPTable CreateHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(CommFuntionCs.g_chinese, 9, Font.BOLD);
            // Relative widths 1:5:3:3:3:3 for six columns; HeaderRows = 1 makes iTextSharp repeat
            // the first row on each new page.
            float[] withs = {1, 5, 3, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, withs);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("供应商");

            // A nested three-column table: its first cell spans all three columns as a title, and
            // the next three cells fill one sub-row.
            withs = new float[] {2,2,2};
            PdfPTable table1 = pdfGenerate.CreatePDFTable(withs);
            table1.AddCell(pdfGenerate.CreateCell2("投标保证金(元)",1,3));
            table1.AddCell(pdfGenerate.CreateCell2("余额(元)"));
            table1.AddCell(pdfGenerate.CreateCell2("转账金额(元)"));
            table1.AddCell(pdfGenerate.CreateCell2("支票收据号"));
          
            // The nested table goes into the main table with the same 1,3 span arguments that the
            // totals row uses with 1,2.
            pdfGenerate.AddToCell2(table1,1,3);

            return table;
        }

        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("单位保函转款通知单");
            pdfGenerate.SetFont(CommFuntionCs.g_chinese, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位保函转款通知单"), chapter);

            pdfGenerate.SetFont(CommFuntionCs.g_chinese, 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), chapter);

            PdfPTable table1 = CreateHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont(CommFuntionCs.g_chinese, 9);
            XmlNode xnGYS = globalCache.ReadNode("父页面/HTBABID_GUID/整型工具标/Items");
            ArrayList arrGYS = new ArrayList();
            // Flattens the tree under Items into arrGYS, so the loop below sees one element per
            // unit.
            CreateItemAccountsUnitUnit(arrGYS, xnGYS);

            int intCount = 1;
            // Running sums of the unrounded per-unit values; each is rounded only when the totals
            // row is written.
            decimal total11 = 0;
            decimal total12 = 0;
            decimal total13 = 0;
            decimal total14 = 0;

            for (int j = 0; j < arrGYS.Count; j++)
            {
                decimal bzj;
                decimal yue;
                XmlElement xeGYS =(XmlElement) arrGYS[j];
                string strFilepath = xeGYS.GetAttribute("ABIDMethodFilePath").ToString();
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.XmlResolver = null;
                // The unit's file path is relative to strFolderPath; if the file is missing or
                // malformed, Load throws and the whole report stops.
                XmlDoc.Load(strFolderPath + "\\" + strFilepath);
                XmlNode zjzffs = XmlDoc.SelectSingleNode("//ZT/父页面/ABIDGUID/整型工具标/投标保证金/zjzffs");
                // Post-increment numbers the rows 1, 2, 3 and so on.
                pdfGenerate.AddToCell2(intCount++.ToString());
                pdfGenerate.AddToCell2_Left(xeGYS.GetAttribute("ABIDUNITNAME"),1,1);
                if (zjzffs != null)
                {
                    XmlElement xeGYSZjzffs = (XmlElement)zjzffs;
                    // An empty or missing attribute counts as 0, because GetAttribute returns ""
                    // for absent attributes; a non-numeric value throws FormatException.
                    bzj = Convert.ToDecimal(xeGYSZjzffs.GetAttribute("kWYJ") == "" ? "0" : xeGYSZjzffs.GetAttribute("kWYJ"));//投保保证金
                    yue = Convert.ToDecimal(xeGYSZjzffs.GetAttribute("qWYJ") == "" ? "0" : xeGYSZjzffs.GetAttribute("qWYJ"));
                    total11 +=Convert.ToDecimal(xeGYSZjzffs.GetAttribute("BDQKJE") == "" ? "0" : xeGYSZjzffs.GetAttribute("BDQKJE"));
                    // Example: kWYJ 1000.50 and qWYJ 200.255 give 1200.755, which the row shows
                    // rounded away from zero as 1200.76, while the total adds the exact 1200.755.
                    total12 += yue + bzj;
                    total13 +=Convert.ToDecimal(xeGYSZjzffs.GetAttribute("BDHXJE") == "" ? "0" : xeGYSZjzffs.GetAttribute("BDHXJE")); 
                    total14 += Convert.ToDecimal(xeGYSZjzffs.GetAttribute("SJZFJE") == "" ? "0" : xeGYSZjzffs.GetAttribute("SJZFJE"));
                    // These cells show the raw attribute strings, not the parsed decimals that
                    // feed the totals.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGYSZjzffs.GetAttribute("BDQKJE")),1,1);//添加右对齐金额属性
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(yue + bzj, 2, MidpointRounding.AwayFromZero)).ToString()),1,1);//添加右对齐金额属性
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGYSZjzffs.GetAttribute("BDHXJE")),1,1);//添加右对齐金额属性
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGYSZjzffs.GetAttribute("SJZFJE")),1,1);//添加右对齐金额属性
                   
                }
                else
                {
                    // With no zjzffs node, four empty cells keep the row at six cells.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }

            // The label spans the first two columns, so the four totals line up under the four
            // amount cells.
            pdfGenerate.AddToCell2("合计",1,2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(total11, 2, MidpointRounding.AwayFromZero).ToString())),1,1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(total12, 2, MidpointRounding.AwayFromZero).ToString())),1,1);//添加右对齐
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(total13, 2, MidpointRounding.AwayFromZero).ToString())),1,1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(total14, 2, MidpointRounding.AwayFromZero).ToString())),1,1);
            pdfGenerate.AddInSection(table1, chapter);
            pdfGenerate.AddInChapter(chapter, true);
            
        }
        /// <summary>
        /// Depth-first: it recurses into WThisNode children before adding this node's children
        /// whose 索引 attribute is "14", so deeper items come before shallower ones in the list.
        /// </summary>
        private static void CreateItemAccountsUnitUnit(ArrayList xnlist, XmlNode xn)
        {
            foreach (XmlNode xnSub in xn.SelectNodes("WThisNode"))
            {
                CreateItemAccountsUnitUnit(xnlist, xnSub);
            }
            foreach (XmlNode xnSub in xn.SelectNodes("*[@索引=\"14\"]"))
            {
                xnlist.Add(xnSub);
            }
        
        }
    }
}
