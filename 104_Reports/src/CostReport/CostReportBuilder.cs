/*
 * Builds the review-factor section: a heading, the tendering-unit and agency lines, then a
 * six-column table grouped by category with a subtotal per group and a grand total.
 * BuildCostSection finds the PDWPrincipals element whose dwcbh matches CallBack.strDwgcBH. Each of
 * that element's children is a group headed by AddGroupRow, each grandchild is a detail row from
 * AddDetailRow, and AddSubtotalRow closes the group while adding its valmoney to the static
 * totalScore. The grand-total row reads totalScore, so every subtotal must be written first.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Qingbiao;
using Alvorio.ZTB.Core;

namespace CostReport
{
    class CostReportBuilder
    {
        #region 表格包括标题

        #region 表格总标题
        /// <summary>
        /// This total is static. BuildCostSection resets it at the start of each report.
        /// </summary>
        private static decimal totalScore = 0;
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate sjsqgr)
        {
            sjsqgr.SetFont("黑体", 10,1);
            //动态生成表格
            float[] widths = { 1f,6f,2f,2f,2f,2f};
            PdfPTable table = sjsqgr.CreatePDFTable(6, widths);
            table.HeaderRows = 1; //表示第一行是标题，每一页都要重复显示
            sjsqgr.AddToCell2("序号");
            sjsqgr.AddToCell2("审查要素");
            sjsqgr.AddToCell2("标段内容");
            sjsqgr.AddToCell2("联合体牵头人");
            sjsqgr.AddToCell2("联合体其他成员");
            sjsqgr.AddToCell2("审查内容");
            return table;
        }
        #endregion
        #region 表格内容
        /// <summary>
        /// Writes a group heading: order and kind, then four empty cells so the row covers all six
        /// columns.
        /// </summary>
        private static void AddGroupRow(Alvorio.ZTB.Core.PDFGenerate sjsqgr, System.Xml.XmlElement kui, int p)
        {
            sjsqgr.AddToCell2(kui.GetAttribute("order"));
            sjsqgr.AddToCell2_Left(kui.GetAttribute("kind"),1,1);
            sjsqgr.AddToCell2("");
            sjsqgr.AddToCell2("");
            sjsqgr.AddToCell2("");
            sjsqgr.AddToCell2("");
        }
        /// <summary>
        /// Writes one six-cell detail row; only money is parsed and rounded, for example 12.34567
        /// shows as 12.346, while valmoney and total are printed as read.
        /// </summary>
        public static void AddDetailRow(Alvorio.ZTB.Core.PDFGenerate sjsqgr, System.Xml.XmlElement kui, int p)
        {
            sjsqgr.AddToCell2(kui.GetAttribute("order"));
            sjsqgr.AddToCell2_Left(kui.GetAttribute("kind"),1,1);
            sjsqgr.SetFont("宋体", 10);
            sjsqgr.AddToCell2(kui.GetAttribute("duixiang"),1,"",1,1);
          sjsqgr.SetFont("Arial", 10);
          // An empty money attribute becomes "0" so Convert.ToDecimal gets a number; any other
          // non-numeric text still makes it throw a FormatException.
          decimal money = Convert.ToDecimal(kui.GetAttribute("money")== ""?"0":kui.GetAttribute("money"));
          sjsqgr.AddToCell2_Right(Math.Round(money, 3).ToString(),1,1);
            sjsqgr.AddToCell2_Right(kui.GetAttribute("valmoney"),1,1);
            sjsqgr.AddToCell2_Right(kui.GetAttribute("total"),1,1);
        }
        /// <summary>
        /// Writes the subtotal row from the group's name and valmoney and adds valmoney to
        /// totalScore, with empty counted as 0; for example, subtotals 30.5 and 42 leave totalScore
        /// at 72.5.
        /// </summary>
        private static void AddSubtotalRow(Alvorio.ZTB.Core.PDFGenerate sjsqgr, System.Xml.XmlElement kui, int p)
        {
         sjsqgr.AddToCell2(kui.GetAttribute("name") + "主要评审因素标段总得分", 1, 5);
            sjsqgr.AddToCell2_Right(kui.GetAttribute("valmoney"),1,1);
            totalScore += Convert.ToDecimal(kui.GetAttribute("valmoney")== ""?"0":kui.GetAttribute("valmoney"));
        }
        #endregion
        #endregion



        #region 移动的代码
        //在表格内容中加入填表代码
        public static void BuildCostSection(Alvorio.ZTB.Core.PDFGenerate sjsqgr, ElvaLio.GlobalCache CallBack)
        {
            
            XmlNode temp = CallBack.ReadNode("in/PB27JBXXReport");
            XmlElement node = (XmlElement)temp;
            // p grows once per row written (group, detail or subtotal), so a group with two
            // details advances it by four.
            int p = 1;
            totalScore = 0;
            Section SubSec = sjsqgr.CreateSection("资格预审文件编制、评审要素评审情况", 1, CallBack.chap);
            sjsqgr.SetFont("黑体", 16,1);
            sjsqgr.AddInSection(sjsqgr.CreateParagraph(1, "资格预审文件编制、评审要素评审情况"), SubSec);
            sjsqgr.SetFont("黑体", 12,1);
            Phrase phrase;
            Chunk chunk;
            phrase = sjsqgr.CreatePhrase("招标单位：");
            sjsqgr.SetFont("宋体", 12);
            // The XPath picks the PDWPrincipals element whose dwcbh equals CallBack.strDwgcBH and
            // reads dwcMC from its parent; CallBack.strDwgcMC follows, labelled as the project
            // code.
            chunk = sjsqgr.CreateChunk((CallBack.ReadNode("in/PB27JBXXReport/PDWPrincipals"+"[dwcbh='"+CallBack.strDwgcBH+"']").ParentNode.Attributes["dwcMC"].Value+"     项目编码：" + CallBack.strDwgcMC));
            sjsqgr.AddInSection(sjsqgr.AddChunk(phrase, chunk), SubSec);
            sjsqgr.SetFont("黑体", 12,1);
            phrase = sjsqgr.CreatePhrase("代理机构：");
            sjsqgr.SetFont("宋体", 12);
            chunk = sjsqgr.CreateChunk(node.GetAttribute("ProxyRepresentation"));
            sjsqgr.AddInSection(sjsqgr.AddChunk(phrase, chunk), SubSec);
            PdfPTable table = CreateHeaderTable(sjsqgr);
            sjsqgr.SetFont("宋体", 10);
            // node is reused for the matched PDWPrincipals element, whose children are the groups
            // and whose grandchildren are the detail rows.
            node = (XmlElement)CallBack.ReadNode("in/PB27JBXXReport/PDWPrincipals[dwcbh='"+CallBack.strDwgcBH+"']");
            // Per group, the heading is written first, then its details, then its subtotal, so
            // each subtotal sits directly under its own details.
            foreach (XmlNode temp1 in node.ChildNodes)
            {
                XmlElement CxNode = (XmlElement)temp1;
                AddGroupRow(sjsqgr, CxNode, p);
                p++;
                foreach (XmlNode temp2 in CxNode.ChildNodes)
                {
                    XmlElement CxNode2 = (XmlElement)temp2;
                    AddDetailRow(sjsqgr, CxNode2, p);
                    p++;
                }
                AddSubtotalRow(sjsqgr, CxNode, p);
                p++;
            }
          sjsqgr.AddToCell2("主要评审因素标段总得分合计", 1, 5);
            // The grand total is rounded to two decimals, so 72.456 prints as 72.46, while detail
            // money keeps three.
            sjsqgr.AddToCell2_Right(Math.Round(totalScore, 2).ToString(),1,1);
            sjsqgr.AddInSection(table, SubSec);
            sjsqgr.NewSectionPage(SubSec);

        }

        #endregion

    }
}
