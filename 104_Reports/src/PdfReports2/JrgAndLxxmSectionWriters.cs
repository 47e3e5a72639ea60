/*
 * Builds PDF report sections that list priced work items read from XML held in globalCache, using
 * iTextSharp tables through a PDFGenerate helper. Each Write method follows the same order: create
 * a section under globalCache.chap, write an 18-point title and an info line, build a six-column
 * header through its class's CreatePrListTable, then add item rows, per-group subtotal rows and
 * one grand-total row. Row cells are added through pdfGenerate without naming a table, yet the
 * table returned by CreatePrListTable is what gets put in the section. SetFont changes the
 * generator's current font, so each call must come before the content it should style.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using SetResult.SetObject.HT;


namespace PdfReports2
{
    public partial class JrgSectionWriter
    {
        /// <summary>
        /// Sets the header font, creates a six-column table and adds the six header captions, one
        /// per column, so the header fills exactly one row.
        /// </summary>
        private static PdfPTable CreatePrListTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f, 1);
            // Relative column widths: the name column is four times as wide as the index column
            // and twice as wide as each numeric column.
            float[] widthWidth = { 1, 4, 2, 2, 2, 2 };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6,widthWidth);
            //设置头部重复行
            pdfPTable.HeaderRows = 1;

            //标题头主单位

            pdfGenerate.AddToCell2(StringName.C1小写序号);
            pdfGenerate.AddToCell2(StringName.H分部分项名称);

            pdfGenerate.AddToCell2(StringName.C2计量单位);
            pdfGenerate.AddToCell2(StringName.C2数量);
            pdfGenerate.AddToCell2(StringName.C6综合单价);
            pdfGenerate.AddToCell2(StringName.C6合价);

            // Callers add their data rows after this returns, so the header font set above is
            // still active; each caller resets it to 9 points straight away.
            return pdfPTable;

        }

        /// <summary>
        /// Lays out each child of a group as a six-cell row; the group's subtotal is recomputed
        /// from its children, while the amount shown on the group's own row comes from its Xm3
        /// attribute.
        /// </summary>
        public static void WriteJrgNew(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section MyNewSection = pdfGenerate.CreateSection(StringName.T突出显示的K100, 1, globalCache.chap);
            //创建章节标题
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringName.T突出显示的K100), MyNewSection);
            //设定字体
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);

            // The info line joins strDwgcMC and strDwgcBH with fixed text, so both cache fields
            // should be filled before this is called.
            Phrase ph = pdfGenerate.CreatePhrase(StringName.DansanBiao);
            Chunk ch_Info;
            ch_Info = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringName.TanchuangFkx + globalCache.strDwgcBH + StringName.Kuohaobiao);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch_Info), MyNewSection);



            // The table must be created after the title and info line so that its header is built
            // with its own font and not the 18-point title font.
            PdfPTable objTable2 = CreatePrListTable(pdfGenerate);
            //设定字体
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);


            XmlNodeList objList;
            // Each selected node is one group; if nothing matches, the table holds only the header
            // and a grand total of 0.
            objList = globalCache.doc_temp.SelectNodes(StringName.ZShuzufanwei);
            decimal totalJ = 0;
            // Aj is reset for each group, while totalJ keeps running across all groups for the
            // final row.
            for (int k = 0; k < objList.Count; k++)
            {

                decimal Aj = 0;
                //标段名称
                XmlNode node_item = objList[k];
                // The cast throws InvalidCastException if the XPath selects a non-element node
                // such as a text node.
                XmlElement el_Bd = (XmlElement)node_item;

                pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.Xm1));
                pdfGenerate.AddToCell2_Left(el_Bd.GetAttribute(StringName.Xm2), 1, 1);  //项目目号及项目名称
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The group row leaves the unit, quantity and unit-price columns empty and fills
                // only the amount column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Bd.GetAttribute(StringName.Xm3)), 1, 1); //金额


                // Every child node must be an element, because each one is cast without a check.
                foreach (XmlNode node_Gb in node_item.ChildNodes)
                {
                    XmlElement el_Gb = (XmlElement)node_Gb;


                    pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.Xm1));
                    pdfGenerate.AddToCell2_Left(el_Gb.GetAttribute(StringName.Xm2), 1, 1); 
                    pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.H3));

                    // An empty amount counts as 0; any other text must parse as a decimal under
                    // the current culture, or Convert.ToDecimal throws FormatException and the
                    // section is not finished.
                    Aj = Aj + Convert.ToDecimal(el_Gb.GetAttribute(StringName.CKHe_计正式) == "" ? "0" : el_Gb.GetAttribute(StringName.CKHe_计正式));
                    totalJ = totalJ + Convert.ToDecimal(el_Gb.GetAttribute(StringName.CKHe_计正式) == "" ? "0" : el_Gb.GetAttribute(StringName.CKHe_计正式));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.Une_1)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.Une_2)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.CKHe_计正式)), 1, 1);



                }
                // The label cell is given 1, 5 so that it and the amount cell fill the six-column
                // row.
                pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.Xm2) + StringName.ZiJi , 1, 5);
                // Rounds half away from zero to two places, so a group whose amounts sum to 12.345
                // shows 12.35 and not the banker's-rounded 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Aj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            }

            // Grand total over all groups: for example, subtotals of 100.10 and 50.25 give 150.35.
            // It is summed from the unrounded amounts and rounded once.
            pdfGenerate.AddToCell2(StringName.ZongJi, 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            // The table is added only after every row is written, so the section receives the
            // complete table.
            pdfGenerate.AddInSection(objTable2, MyNewSection);
            // Ends the section with a page break, so the next section starts on a new page.
            pdfGenerate.NewSectionPage(MyNewSection);

        }



        /// <summary>
        /// Produces the same section and table as WriteJrgNew, step for step; the one difference is
        /// that it also parses Une_1 as a decimal, so a non-empty, non-numeric quantity throws
        /// FormatException here.
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section MyNewSection = pdfGenerate.CreateSection(StringName.T突出显示的K100, 1, globalCache.chap);
            //创建章节标题
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringName.T突出显示的K100), MyNewSection);
            //设定字体
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);

            Phrase ph = pdfGenerate.CreatePhrase(StringName.DansanBiao);
            Chunk ch_Info;
            ch_Info = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringName.TanchuangFkx + globalCache.strDwgcBH + StringName.Kuohaobiao);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch_Info), MyNewSection);



            PdfPTable objTable2 = CreatePrListTable(pdfGenerate);
            //设定字体
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);


            XmlNodeList objList;
            objList = globalCache.doc_temp.SelectNodes(StringName.ZShuzufanwei);
            decimal totalJ = 0;
            for (int k = 0; k < objList.Count; k++)
            {

                decimal Aj = 0;
                //标段名称
                XmlNode node_item = objList[k];
                XmlElement el_Bd = (XmlElement)node_item;

                pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.Xm1));
                pdfGenerate.AddToCell2_Left(el_Bd.GetAttribute(StringName.Xm2), 1, 1);  //项目目号及项目名称
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Bd.GetAttribute(StringName.Xm3)), 1, 1); //金额


                foreach (XmlNode node_Gb in node_item.ChildNodes)
                {
                    XmlElement el_Gb = (XmlElement)node_Gb;


                    pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.Xm1));
                    pdfGenerate.AddToCell2_Left(el_Gb.GetAttribute(StringName.Xm2), 1, 1); 
                    pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.H3));

                    decimal quantity = Convert.ToDecimal(el_Gb.GetAttribute(StringName.Une_1) == "" ? "0" : el_Gb.GetAttribute(StringName.Une_1));
                    Aj = Aj + Convert.ToDecimal(el_Gb.GetAttribute(StringName.CKHe_计正式) == "" ? "0" : el_Gb.GetAttribute(StringName.CKHe_计正式));
                    totalJ = totalJ + Convert.ToDecimal(el_Gb.GetAttribute(StringName.CKHe_计正式) == "" ? "0" : el_Gb.GetAttribute(StringName.CKHe_计正式));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.Une_1)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.Une_2)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.CKHe_计正式)), 1, 1);



                }
                pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.Xm2) + StringName.ZiJi , 1, 5);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Aj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            }

            pdfGenerate.AddToCell2(StringName.ZongJi, 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            pdfGenerate.AddInSection(objTable2, MyNewSection);
            pdfGenerate.NewSectionPage(MyNewSection);

        }



    }


    /// <summary>
    /// Writes a single section from the node that ReadNode_Temp returns. Its items can be either
    /// grouped or standalone, and the amounts are summed as doubles, not decimals.
    /// </summary>
    public class LxxmSectionWriter
    {
        /// <summary>
        /// Adds four single captions, then one nested two-column table that fills the last two
        /// columns, giving six columns in all.
        /// </summary>
        private static PdfPTable CreatePrListTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f, 1);
            float[] widthWidth = { 1, 4, 2, 2, 2, 2 };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widthWidth);
            //设置头部重复行
            pdfPTable.HeaderRows = 1;

            //标题头主单位

            pdfGenerate.AddToCell2(StringName.C2序号);
            pdfGenerate.AddToCell2(StringName.T投标人WB);

            pdfGenerate.AddToCell2(StringName.T投BGSZ);
            pdfGenerate.AddToCell2(StringName.C2数量);
            // The nested table is filled directly with AddCell, not through the generator's cell
            // methods.
            float[] widthWidth2 = { 2, 2 };
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widthWidth2);
            // The first caption is given 1, 2 so that it spans both nested columns, and the two
            // captions after it sit beneath it as the second header level.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringName.Lianxiduiji, 1, 2));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringName.C6综合单价));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringName.T双方签章K100));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 2);

            return pdfPTable;

        }

        /// <summary>
        /// Each child of the summary node becomes either a group with its own item rows and
        /// subtotal, or a single item row, decided by its local name.
        /// </summary>
        public static void WriteLxxm(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
           


            Section MyNewSection = pdfGenerate.CreateSection(StringName.T补充_投标函, 1, globalCache.chap);
            //创建章节标题
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringName.T补充_投标函), MyNewSection);
            //设定字体
            pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);

            Phrase ph = pdfGenerate.CreatePhrase(StringName.DansanBiao);
            Chunk ch_Info;
            ch_Info = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringName.TanchuangFkx + globalCache.strDwgcBH + StringName.Kuohaobiao);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch_Info), MyNewSection);

            
                PdfPTable objTable2 = CreatePrListTable(pdfGenerate);
                //设定字体
                pdfGenerate.SetFont((int)ClassEnumTBJB.pdfFontHei, 9f);
           
            
            XmlNode objList;
            // ChildNodes is read from the result with no null check, so the summary node must
            // exist in the temp document.
            objList = globalCache.ReadNode_Temp(StringName.T投标函汇总表);
            double total1 = 0;
            double fenbujisum = 0;
            foreach (XmlNode node_item in objList.ChildNodes)
            {
                XmlElement el_Bd = (XmlElement)node_item;
                // Only children whose local name equals StringName.XMGy are treated as groups;
                // every other child is written as a single item row.
                if (node_item.LocalName == StringName.XMGy)
                {
                    pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.C序号));
                    pdfGenerate.AddToCell2_Left(el_Bd.GetAttribute(StringName.Xmmc), 1, 1);  //项目目号及项目名称
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // total1 is reset at the start of each group, so each subtotal covers only
                    // that group's children.
                    total1 = 0;
                    foreach (XmlNode node_Gb in node_item.ChildNodes)
                    {
                        XmlElement el_Gb = (XmlElement)node_Gb;


                        pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.C序号));
                        pdfGenerate.AddToCell2_Left(el_Gb.GetAttribute(StringName.Xmmc), 1, 1);  //项目目号及项目名称
                        pdfGenerate.AddToCell2(el_Gb.GetAttribute(StringName.Dw));
                        double quantity = Convert.ToDouble(el_Gb.GetAttribute(StringName.Sl) == "" ? "0" : el_Gb.GetAttribute(StringName.Sl));
                        double unitPrice = Convert.ToDouble(el_Gb.GetAttribute(StringName.KHdj) == "" ? "0" : el_Gb.GetAttribute(StringName.KHdj));
                        double leftPrice = Convert.ToDouble(el_Gb.GetAttribute(StringName.K金额) == "" ? "0" : el_Gb.GetAttribute(StringName.K金额));

                        // Each grouped amount is added to both the group subtotal and the grand
                        // total. For example, children of 100 and 50.5 give a subtotal of 150.50.
                        total1 = total1 + leftPrice;
                        fenbujisum = fenbujisum + leftPrice;

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.Sl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.KHdj)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Gb.GetAttribute(StringName.K金额)), 1, 1);

                    }
                    // The subtotal row puts its label in the name column, leaves the other cells
                    // empty and places the rounded total1 in the last column.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(StringName.B部总价, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);



                
                }else
                {
                    // A standalone item fills the same six columns as a grouped item, but adds no
                    // subtotal row of its own.
                    pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.C序号));
                    pdfGenerate.AddToCell2_Left(el_Bd.GetAttribute(StringName.Xmmc), 1, 1);  //项目目号及项目名称
                    pdfGenerate.AddToCell2(el_Bd.GetAttribute(StringName.Dw));
                    double quantity = Convert.ToDouble(el_Bd.GetAttribute(StringName.Sl) == "" ? "0" : el_Bd.GetAttribute(StringName.Sl));
                    double unitPrice = Convert.ToDouble(el_Bd.GetAttribute(StringName.KHdj) == "" ? "0" : el_Bd.GetAttribute(StringName.KHdj));
                    double leftPrice = Convert.ToDouble(el_Bd.GetAttribute(StringName.K金额) == "" ? "0" : el_Bd.GetAttribute(StringName.K金额));

                    // Standalone amounts go only into the grand total; with the group above plus a
                    // standalone 20, the final row shows 170.50.
                    fenbujisum = fenbujisum + leftPrice;

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Bd.GetAttribute(StringName.Sl)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Bd.GetAttribute(StringName.KHdj)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el_Bd.GetAttribute(StringName.K金额)), 1, 1);

                }


               
                }
            // Grand-total row: rounds fenbujisum half away from zero to two places, after all
            // groups and standalone items have been summed.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringName.T总价合计, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fenbujisum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
       


            // The finished table is added to the section, then a page break ends the section.
            pdfGenerate.AddInSection(objTable2, MyNewSection);
            pdfGenerate.NewSectionPage(MyNewSection);

        }



    }


}
