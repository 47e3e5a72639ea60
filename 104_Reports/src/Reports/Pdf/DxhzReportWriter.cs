/*
 * Builds the summary chapter. WriteDxhz creates a chapter with a title and the project name, takes
 * a six-column table with a two-level header from CreateSummaryTable, and fills one data row and
 * one total row. Four decimal totals come from nodes that globalCache returns for fixed keys. An
 * element adds to a total only when its category attribute matches, and an empty amount counts as
 * 0. The table goes into the chapter, which is then passed to AddInChapter.
 */
using Alvorio.ZTB.Core;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 汇总表
    /// </summary>
    public class DxhzReportWriter
    {
        #region Private Method 汇总表格

        /// <summary>
        /// 汇总表格
        /// </summary>
        /// <param name="o">PDF展示对象</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            // Header cells are created in bold, and the caller resets the font to regular 10-point
            // type before the data rows.
            o.SetFont("宋体", 10, iTextSharp.text.Font.BOLD); //前面创造字体、格式

            // The six relative widths cover 序号, the item name, the amount column and three columns
            // for the nested professional-work header.
            float[] header = { 1, 5, 3, 3, 3, 3 }; //table的宽度
            PdfPTable table = o.CreatePDFTable(6, header);

            #region 表格内部

            table.HeaderRows = 1;

            o.AddToCell2("序号"); //创建单元格内容，使用o.addtocell；否则使用table.addtocell
            o.AddToCell2("工程项目总价构成汇总");
            // The header text keeps its leading tab character as written.
            o.AddToCell2("	金额（万元）");
            float[] headGrid = { 2, 2, 2};//表格宽度

            //嵌套表格
            PdfPTable subtable = o.CreatePDFTable(headGrid);
            // The nested table spans three columns, with 专业工程 across all three and 安装工程, 绿化工程 and
            // 智能化工程 beneath it. This gives 1+1+1+3 header cells, which fills the six columns.
            subtable.AddCell(o.CreateCell2("专业工程", 1, 3));
            subtable.AddCell(o.CreateCell2("安装工程"));
            subtable.AddCell(o.CreateCell2("绿化工程"));
            subtable.AddCell(o.CreateCell2("智能化工程"));
            o.AddToCell2(subtable, 1, 3);

            #endregion
            return table;
        }

        #endregion

        /// <summary>
        /// 编制清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // These four totals feed both the data row and the total row, in this column order:
            // amount, 安装工程, 绿化工程 and 智能化工程.
            decimal jinE=0;//建筑工程直接费用
            decimal shebeiE=0;//设备工程直接费用
            decimal lvhuaE=0;//绿化工程直接费用
            decimal zhinengE=0;//智能化工程直接费用
            //创建节
            //创建chapter，大标题
            Chapter chap = pdfGenerate.CreateChapter("         汇总表");

            pdfGenerate.SetFont("黑体", 16, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "         汇总表"), chap); //创建标题

            pdfGenerate.SetFont("黑体", 12, iTextSharp.text.Font.BOLD);
            Phrase unitphrase = pdfGenerate.CreatePhrase("单位工程名称："); //前面创造字体、格式

            pdfGenerate.SetFont("宋体", 12);

            Chunk unitchunk = pdfGenerate.CreateChunk(globalCache.strXMMC);

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(unitphrase, unitchunk), chap);
            #region 表格
            PdfPTable table = CreateSummaryTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 10);

            //建筑工程
            #region 工程项目总价构成中建筑工程
            XmlNode node2 = globalCache.ReadNode("291");
            XmlElement ele2 = (XmlElement)node2;
            //序号
            pdfGenerate.AddToCell2("1");
            // The item name comes from the 建筑工程 attribute of one node, while its amount comes from
            // 建安B11 of a different node.
            pdfGenerate.AddToCell2_Left(ele2.GetAttribute("建筑工程"), 1, 1);
            
            node2 = globalCache.ReadNode("执行标准3_8_94");
            ele2 = (XmlElement)node2;
            // An empty attribute becomes "0", and other non-numeric text makes Convert.ToDecimal
            // throw FormatException. jinE is written unrounded in both rows.
            jinE = Convert.ToDecimal(ele2.GetAttribute("建安B11") == "" ? "0" : ele2.GetAttribute("建安B11"));

            pdfGenerate.AddToCell2_Right(jinE.ToString(), 1, 1);
            #endregion

            #region 工程量清单安装工程
            XmlNodeList anzhuang = globalCache.ReadNodes("32;33");
            foreach (XmlNode txn in anzhuang)
            {
                XmlElement txe = (XmlElement)txn;
                // Only elements whose 专业类别 is 设备工程 add to shebeiE, and that total is shown under
                // the 安装工程 column.
                if (txe.GetAttribute("专业类别") == "设备工程")
                {
                    shebeiE += Convert.ToDecimal(txe.GetAttribute("工程结算总价") == "" ? "0" : txe.GetAttribute("工程结算总价"));
                }
            }
            #endregion

            #region 工程量清单绿化工程
            XmlNodeList lvhua = globalCache.ReadNodes("79");
            foreach (XmlNode txn in lvhua)
            {
                XmlElement txe = (XmlElement)txn;
                // Both lists for the 绿化工程 column are filtered on the same 专业类别 value "1" and added
                // to one running total.
                if (txe.GetAttribute("专业类别") == "1")
                {
                    lvhuaE += Convert.ToDecimal(txe.GetAttribute("工程结算总价") == "" ? "0" : txe.GetAttribute("工程结算总价"));
                }
            }

            XmlNodeList lvhua2 = globalCache.ReadNodes("115");
            foreach (XmlNode txn in lvhua2)
            {
                XmlElement txe = (XmlElement)txn;
                if (txe.GetAttribute("专业类别") == "1")
                {
                    lvhuaE += Convert.ToDecimal(txe.GetAttribute("工程结算总价") == "" ? "0" : txe.GetAttribute("工程结算总价"));
                }
            }
            #endregion

            #region 定额清单智能化工程及安装工程
            XmlNodeList zhnegL = globalCache.ReadNodes("286");
            foreach (XmlNode txn in zhnegL)
            {
                XmlElement txe = (XmlElement)txn;
                // This one list feeds two totals. FITEM3 "土建" adds 工程结算总价 to zhinengE, FITEM3 "1"
                // adds FISUMFEE to shebeiE, and any other value is skipped.
                if (txe.GetAttribute("FITEM3") == "土建")
                {
                    zhinengE += Convert.ToDecimal(txe.GetAttribute("工程结算总价") == "" ? "0" : txe.GetAttribute("工程结算总价"));
                }
                else if (txe.GetAttribute("FITEM3") == "1")
                {
                    shebeiE += Convert.ToDecimal(txe.GetAttribute("FISUMFEE") == "" ? "0" : txe.GetAttribute("FISUMFEE"));
                }
            }
            #endregion
            //清单汇总写 
            pdfGenerate.AddToCell2_Right(Math.Round(shebeiE,2).ToString(), 1, 1);
            // The data row rounds its three professional-work cells to two decimals, but the total
            // row writes the same values unrounded. A shebeiE of 1234.567 shows as 1234.57 here
            // and as 1234.567 in the total row.
            pdfGenerate.AddToCell2_Right(Math.Round(lvhuaE,2).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(zhinengE,2).ToString(), 1, 1);

            // In the total row 合计 spans two columns and four amounts follow, which makes six
            // columns in all.
            pdfGenerate.AddToCell2("合计：", 1, 2);
            pdfGenerate.AddToCell2_Right(jinE.ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(shebeiE.ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(lvhuaE.ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(zhinengE.ToString(), 1, 1);

            // The table is added with AddInSection, with the chapter passed as its section.
            pdfGenerate.AddInSection(table, chap);
            #endregion
            pdfGenerate.AddInChapter(chap,true);

        }
    }
}
