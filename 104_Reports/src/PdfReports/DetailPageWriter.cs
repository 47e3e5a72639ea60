/*
 * Builds the header row of a nine-column PDF table and gathers selected bdcs XML nodes from a tree
 * of nested xlsp nodes. The collector only appends to the list it is given, so the caller creates
 * that list and gets results from every level in one call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public partial class DetailPageWriter
    {
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 9f);

            // Widths sum to 20, so the first column gets 1/20 of the row and each 3 gets 3/20; the
            // nine entries match the column count passed next.
            float[] widths = new float[]{1f, 3f, 3f, 3f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("推荐候选人排名及名称");
            pdfGenerate.AddToCell2("投标报价");
            pdfGenerate.AddToCell2("工程预算(结合信控)");
            pdfGenerate.AddToCell2("结算价(信控调愿)");
            pdfGenerate.AddToCell2("结算与预算的比例");
            pdfGenerate.AddToCell2("备注选现方式");
            pdfGenerate.AddToCell2("最低分费率区间在（±5%）以内，假定费率值为X，最低分费率为Y，请取X、Y中较低者作为费率值，但不得高于费率值±5%的上限（下限），即");
            pdfGenerate.AddToCell2("备");
            return table;
        }


        private static void GetCSXM1_S3XLList(PDFGenerate pdfGenerate,  ElvaLio.GlobalCache gc,  List<XmlNode> xlList,  XmlNode parentNode)
        {
            // Child xlsp subtrees are walked first, so selections from deeper levels come before
            // this node's own bdcs in the list.
            foreach (XmlNode t in parentNode.SelectNodes("./xlsp"))
            {  
                GetCSXM1_S3XLList(pdfGenerate, gc, xlList, t);
            }

            foreach (XmlNode t in parentNode.SelectNodes("./bdcs"))
            {
                // Only an isSelect value of exactly "1" adds the node.
                if (t.Attributes["isSelect"].Value == "1")
                {
                    xlList.Add(t);
                }
            }
        }
    }
}
