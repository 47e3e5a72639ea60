/*
 * Renders one report page as a titled section holding a six-column pricing table built from the
 * "Page3" XML node. WriteCsxm1_WH adds the title and project line, gets the header table from
 * CreateHeaderTable, then uses CollectLeafItems to flatten nested Record_Sub_Project groups into
 * one list of Leaf_Item elements. It emits one row per leaf and sums the parsed amounts into a
 * grand-total row. Signature and date rows follow, and the finished table goes into the section
 * before the section page is closed.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Collections;
using ElvaLio;
namespace App.Reports2
{
    public class CsxmReport
    {
        /// <summary>
        /// Creates the six-column table with relative widths 1:6:2:2:2:2 and adds the six header
        /// cells; HeaderRows = 1 makes iText repeat that row on each new page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("SimSun", 9f);
            float[] widthz = { 1f, 6f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(6, widthz);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("基数");
            o.AddToCell2("费率（%）");
            o.AddToCell2("金额（元）");
            o.AddToCell2("备注");
            return table;

        }

        /// <summary>
        /// Every row it emits must add up to six columns: a leaf row is index, name, base, rate,
        /// amount and remark, the total row spans four columns plus amount and remark, and each
        /// footer row is one blank cell plus a five-column span.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section nsection = pdfGenerate.CreateSection("总价措施项目清单与计价表", 1, globalCache.chap);

            pdfGenerate.SetFont("SimSun", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "总价措施项目清单与计价表"), nsection);
            pdfGenerate.SetFont("SimSun", 9f);

            Phrase phrase2 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "     标段：" + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase2, chunk2), nsection);


            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // If the template has no "Page3" node, the later SelectNodes call on null throws.
            XmlNode node = globalCache.ReadNode_Temp("Page3");
            ArrayList list_AllLeafNodes = new ArrayList();
            CollectLeafItems(list_AllLeafNodes, node);
            decimal total = 0;
            int i = 1;
            int iSrting = 0;
            XmlNode nodeLeaf = null;
            foreach (XmlNode nLeaf in list_AllLeafNodes)
            {
                XmlNode nodeForGroup = null;
                if (nLeaf.ParentNode != null && nLeaf.ParentNode.Name == "Record_Sub_Project")
                {
                    if (nLeaf.ParentNode.ParentNode != null && nLeaf.ParentNode.ParentNode.Name == "Record_Sub_Project")
                        nodeForGroup = nLeaf.ParentNode.ParentNode;
                    else
                        nodeForGroup = nLeaf.ParentNode;
                }
                else
                {
                    nodeForGroup = null;
                }
                if (nodeLeaf != nodeForGroup)
                {
                    nodeLeaf = nodeForGroup;
                }

                XmlElement _itemValue = (XmlElement)nLeaf;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(_itemValue.GetAttribute("n_EngineeringName"));

                // An empty attribute is read as 0; any other text that is not a valid decimal
                // makes Convert.ToDecimal throw.
                decimal d1 = Convert.ToDecimal(_itemValue.GetAttribute("n_UnitPrice") == "" ? "0" : _itemValue.GetAttribute("n_UnitPrice"));
                decimal d2 = Convert.ToDecimal(_itemValue.GetAttribute("v_GCJEHJ") == "" ? "0" : _itemValue.GetAttribute("v_GCJEHJ"));
                total += d2;
                // Only on the first leaf is the base cell added, with a row span equal to the leaf
                // count, so later rows get five cells and still fill six columns; with no leaves
                // this cell is never added.
                if (iSrting == 0)
                {
                    pdfGenerate.AddToCell2_Left("分部分项合计", (list_AllLeafNodes.Count), 1);
                    iSrting++;
                }
                // The rate is stored as a fraction and shown as a percentage to three places, e.g.
                // 0.0125 becomes 1.250.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl((Math.Round(d1 * 100, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                // The amount cell shows the raw attribute text, while the total adds the parsed
                // value, so an empty attribute prints as given but counts as 0.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_itemValue.GetAttribute("v_GCJEHJ")), 1, 1);
                pdfGenerate.AddToCell2_Left(_itemValue.GetAttribute("n_remark"));
            }

            pdfGenerate.AddToCell2("本表合计", 1, 4);
            // The sum is rounded half away from zero to two places only once, after all leaves are
            // added.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);


            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left("单位（盖章）：", 1, 5);

            // The date shown is today's date in the current culture's long date format.
            string strdwdbr = string.Format(DateTime.Now.ToLongDateString());
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left(strdwdbr, 1, 5);

            pdfGenerate.AddInSection(table, nsection);
            pdfGenerate.NewSectionPage(nsection);
        }

        /// <summary>
        /// Depth first: leaves from each nested group are added before the node's own direct
        /// Leaf_Item children, so a node holding leaf A and a group holding leaf B gives the order
        /// B, A.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CollectLeafItems(ArrayList o, XmlNode s)
        {
            foreach (XmlNode item in s.SelectNodes("Record_Sub_Project"))
            {
                CollectLeafItems(o, item);
            }
            foreach (XmlNode itemNode in s.SelectNodes("Leaf_Item"))
            {
                o.Add(itemNode);
            }
        }
    }
}
