/*
 * Builds a section under globalCache.chap with a title, a name line and a seven-column table of
 * selected items from one tree node. WriteClzg resets the static row counter, reads the single
 * node, and walks it only when its BTYPE is "BTYPE_BD". lbl_GetTable11 recurses into every
 * BTYPE_DIV child first and then writes rows for the node's own BTYPE_ITEM children. A row is
 * written only when FYHZ is "cz" and BJ_FB is "1". Because of this order, items in nested
 * divisions come before items of their parent.
 */
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using PdfWriterDialog2;
namespace Reports.Pdf2
{
    public class ItemTreeSectionWriter
    {
        /// <summary>
        /// Row counter shared with lbl_GetTable11; reset at the start of each WriteClzg.
        /// </summary>
        private static int sxh = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetTable1(PDFGenerate o)
        {
            o.SetFont(STR.szSimsunBase, 9, Font.BOLD);

            float[] colsWidth = { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable mGrid = o.CreatePDFTable(7, colsWidth);
            mGrid.HeaderRows = 1;
            o.AddToCell2(STR.SerialNumber);
            o.AddToCell2(STR.tzname);
            o.AddToCell2(STR.unit);

            o.AddToCell2(STR.colnumber);

            o.AddToCell2(STR.colb);
            o.AddToCell2(STR.colc);
            o.AddToCell2(STR.remark);
            return mGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            iTextSharp.text.Section pSection = pdfGenerate.CreateSection(STR.CLZG, 1, globalCache.chap);
            pdfGenerate.SetFont(STR.szSimsunBase, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, STR.CLZG), pSection);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            Phrase pPh = pdfGenerate.CreatePhrase(STR.fontpx9);
            Chunk pC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPh, pC), pSection);

            //End: 段落, 工程概况
            //Begin: 材料主表
            PdfPTable mGrid = GetTable1(pdfGenerate);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            
            sxh = 1;
            XmlNode xNodeOut = globalCache.ReadNode_Temp(STR.fontpx161);
            System.Collections.ArrayList xArrList = new System.Collections.ArrayList();
            // If ReadNode_Temp gives null, the cast yields null and GetAttribute throws a
            // NullReferenceException; a non-element node throws an InvalidCastException.
            XmlElement xeOut = (XmlElement)xNodeOut;
            // When the root is not a BTYPE_BD node, the table keeps only its header row.
            if (xeOut.GetAttribute( STR.BTYPE)== "BTYPE_BD")
                lbl_GetTable11(pdfGenerate, globalCache, xArrList, xNodeOut);

            pdfGenerate.AddInSection(mGrid, pSection);
            pdfGenerate.NewSectionPage(pSection);
            //End: 材料主表
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lbl_GetTable11(PDFGenerate o, GlobalCache s, ArrayList xArrList, XmlNode xn_bd)
        {
            // Divisions are handled before this node's items, so for a node holding item I1 and
            // division D with item I2, I2 gets number 1 and I1 gets number 2.
            XmlNodeList xnl = xn_bd.SelectNodes("item[@BTYPE='BTYPE_DIV']");
            foreach(XmlNode xn_div in xnl)
            {
                lbl_GetTable11(o, s, xArrList, xn_div);
            }

            XmlNodeList xn_xml_item = xn_bd.SelectNodes("item[@BTYPE='BTYPE_ITEM']");
            foreach (XmlNode xn_InItem in xn_xml_item)
            {
                XmlElement xe_In = (XmlElement)xn_InItem;
                // Both attributes must match exactly; items failing either test get no row and do
                // not use a number.
                if (xe_In.GetAttribute(STR.FYHZ) == "cz" && xe_In.GetAttribute(STR.BJ_FB) == "1")
                {
                    o.AddToCell2((sxh++).ToString());    //序号
                    o.AddToCell2_Left(xe_In.GetAttribute(STR.bdmc), 1, 1);//项目名称
                    o.AddToCell2(xe_In.GetAttribute(STR.dwbh));//单位
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe_In.GetAttribute(STR.bdsl)), 1, 1);//数量
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe_In.GetAttribute(STR.bj1)), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe_In.GetAttribute(STR.bj2)), 1, 1);
                    // The remark column is left blank so each row still fills all seven columns.
                    o.AddToCell2_Right("", 1, 1);
                }
            }
        }
    }
}
