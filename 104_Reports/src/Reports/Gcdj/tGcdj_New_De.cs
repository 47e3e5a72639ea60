/*
 * Builds the maximum-bid-price section of a PDF report from XML held in the global cache.
 * WriteGcdj first maps each fee-setting node by its PriceKind attribute. It then walks two XML
 * trees, project lists and bid-section lists, writing a heading and a seven-column price table for
 * every qualifying entry. The two walkers share the one section, the one font state in pdfGenerate
 * and the read-only PriceKind dictionary, and both call CreateHeaderTable before adding their
 * rows. Rows come from a switch on each entry's ProjectBidKind; some kinds also expand the entry's
 * fee information into detail rows whose amounts are rate times base, rounded half away from zero.
 */
using System;

namespace Reports.Gcdj
{
    /// <summary>
    /// Static-only helper class; it holds no state of its own, so everything the methods share
    /// passes through the pdfGenerate object, the global cache and the arguments.
    /// </summary>
    public class tGcdj_New_De
    {
        /// <summary>
        /// Makes the table header for one project or bid section. The first row is a label plus the
        /// concatenated ID-and-name list of the entries under xml; the second row holds the seven
        /// column headings. Both rows are built in a nested table that is handed to pdfGenerate,
        /// and a separate outer table is returned. The globalCache argument is not read here.
        /// Callers must add their body rows in the column order set by the headings below.
        /// </summary>
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate
                , ElvaLio.GlobalCache globalCache, System.Xml.XmlNode xml)
        {
            // The header cells below are made through pdfGenerate, so the font must be set first.
            // Callers reset it afterwards with a two-argument SetFont, so body rows do not keep
            // this style argument.
            pdfGenerate.SetFont(Settings.字体, 10, 1);
            // Seven relative widths summing to 16: the name column gets 4/16 (a quarter of the
            // width) and each other column gets 2/16 (an eighth). Every body row must therefore
            // supply exactly seven cells.
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7,
                new float[7] { 2f, 4f, 2f, 2f, 2f, 2f, 2f });
            // iTextSharp repeats the first HeaderRows rows at the top of every page the table
            // continues onto, so a long price list keeps its header on each page.
            table.HeaderRows = 1;//设置需要重新绘制标题栏
            // Gathers the entry list shown beside the 工程建设类别 label; it stays empty when no child
            // matches, giving a blank cell.
            string str = "";
            // Uses the same seven widths as the outer table, so the nested header columns line up
            // with the body columns drawn beneath them.
            iTextSharp.text.pdf.PdfPTable table_child = pdfGenerate.CreatePDFTable(
                new float[7] { 2f, 4f, 2f, 2f, 2f, 2f, 2f });

            // Selects which child path to read. The shown callers pass 项目 or 标段信息 nodes, whose
            // LocalName is never 中标项目结构, so for them the else branch is the one taken.
            if (xml.LocalName == "中标项目结构")
            {
                foreach (System.Xml.XmlNode xmlNode in xml.SelectNodes("中标项目列表/中标项目"))
                {
                    System.Xml.XmlElement element = (System.Xml.XmlElement)xmlNode;
                    // Entries are joined with no separator: two children P1/A and P2/B give
                    // "P1（A）P2（B）". GetAttribute returns an empty string for a missing attribute,
                    // so a child lacking one still adds "（）" pieces rather than failing.
                    str = str + element.GetAttribute("ProjectID") + "（" + element.GetAttribute("ProjectName") + "）";
                }
            }
            else
            {
                // Reads the 标段信息 children under a 标段信息列表 child of xml; a node with no such list
                // leaves str empty.
                foreach (System.Xml.XmlNode xmlNode in xml.SelectNodes("标段信息列表/标段信息"))
                {
                    // The cast requires every selected node to be an element; XPath child steps by
                    // name only return elements, so this holds here.
                    System.Xml.XmlElement element = (System.Xml.XmlElement)xmlNode;
                    str = str + element.GetAttribute("ProjectID") + "（" + element.GetAttribute("ProjectName") + "）";
                }
            }
            // First header row begins with the label cell; the next cell must cover the remaining
            // six columns to complete the row.
            table_child.AddCell(pdfGenerate.CreateCell2("工程建设类别"));
            // The 6 matches the six columns left after the one-column label, so label plus list
            // fill all seven.
            table_child.AddCell(pdfGenerate.CreateCell2(str, 1, 6));   //显示选中的工程建设类别，可多选
            // From here the seven headings fix the column order every body row follows: 序号,
            // 工程或费用名称, 单位, 工程量, 单价（元）, 合价（元）, 备注.
            table_child.AddCell(pdfGenerate.CreateCell2("序号"));      //序号 单元格(必要)
            table_child.AddCell(pdfGenerate.CreateCell2("工程或费用名称")); //工程或费用名称单元格（必要）
            table_child.AddCell(pdfGenerate.CreateCell2("单位"));
            table_child.AddCell(pdfGenerate.CreateCell2("工程量"));
            table_child.AddCell(pdfGenerate.CreateCell2("单价（元）"));
            table_child.AddCell(pdfGenerate.CreateCell2("合价（元）"));
            table_child.AddCell(pdfGenerate.CreateCell2("备注"));
            // The 7 matches the outer table's seven columns, so the nested two-row header occupies
            // one full-width row.
            pdfGenerate.AddToCell2(table_child, 1, 7);                 // 将内嵌表格放在7列中,（外层)
            // The returned table is the one with HeaderRows set. Callers keep it and add it to the
            // section only after all body rows are written.
            return table;
        }

        /// <summary>
        /// 招标最高限价
        /// </summary>
        /// <param name="pdfGenerate">绘制PDF对象</param>
        /// <param name="globalCache">数据集合类</param>
        public static void WriteGcdj(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The node is read but not used further in this method.
            System.Xml.XmlNode root = globalCache.ReadNode("启用最高投标限价");//启用最高投标限价节点
            // All projects and bid sections from both walkers go into this single section under
            // the current chapter held in globalCache.chap.
            iTextSharp.text.Section section = pdfGenerate.CreateSection("最高投标限价", 1, globalCache.chap);
            // Size 18 applies to the title paragraph created next; the walkers switch to 9 and 10
            // before their own content.
            pdfGenerate.SetFont(Settings.字体, 18, 1);//设置字体18号
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "最高投标限价汇总表"), section);//最高投标限价 居中
            // Fee-setting nodes; each may later be matched by PriceKind from a project's fee
            // information. If none exist the list is empty, the dictionary stays empty, and no fee
            // detail rows are ever written.
            System.Xml.XmlNodeList tb_root = globalCache.doc_temp.SelectNodes("投资方案设置_最高限价/项目列表/标段信息");
            // Maps PriceKind to its fee-setting node. The walkers only read it: fee-info children
            // and tax-segment children look up their settings here to get names, expressions,
            // types and values.
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> dic = new System.Collections.Generic.Dictionary<string, System.Xml.XmlNode>();
            foreach (System.Xml.XmlNode node in tb_root)
            {
                System.Xml.XmlElement ele = (System.Xml.XmlElement)node;
                // The first node for each PriceKind wins. If settings A(PriceKind=K) and then
                // B(PriceKind=K) appear, only A is stored and B is silently skipped instead of
                // making Add throw. A missing PriceKind attribute becomes the key "" for the first
                // such node.
                if (!dic.ContainsKey(ele.GetAttribute("PriceKind")))//防止添加重复的节点导致报错
                    dic.Add(ele.GetAttribute("PriceKind"), node);
            }
            //多标段
            System.Xml.XmlNode list_root = globalCache.doc_temp.SelectSingleNode("项目结构/项目列表");
            // Passed down through the recursion but not read by the walker.
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            // The project tree is written first, so all multi-section projects appear in the
            // section before any single bid section. list_root must be present; if the path is
            // missing, the walker's first SelectNodes call throws NullReferenceException.
            tWriteProjectList(pdfGenerate, globalCache, array, list_root, dic, section);
            // Like list_root, this must exist, or tWriteBidList throws NullReferenceException on
            // its first SelectNodes call.
            System.Xml.XmlNode bid_root = globalCache.doc_temp.SelectSingleNode("标段列表");
            System.Collections.ArrayList array2 = new System.Collections.ArrayList();
            // Shares the same dictionary and section, so bid-section tables follow the project
            // tables in the same section.
            tWriteBidList(pdfGenerate, globalCache, array2, bid_root, dic, section);//单标段
        }

        /// <summary>
        /// 多标段最高投标限价
        /// </summary>
        static void tWriteProjectList(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, System.Collections.ArrayList array, System.Xml.XmlNode list_root, System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> dic, iTextSharp.text.Section section)
        {
            // Depth-first: nested 项目列表 children are handled before the 项目 children of this level.
            // For a list holding project P1 and a nested list with P2, the output order is P2 then
            // P1, whatever their document order.
            foreach (System.Xml.XmlNode node in list_root.SelectNodes("项目列表"))
            {
                tWriteProjectList(pdfGenerate, globalCache, array, node, dic, section);
            }
            // Only direct 项目 children are handled here; deeper projects are reached through the
            // recursion above.
            foreach (System.Xml.XmlNode node in list_root.SelectNodes("项目"))
            {
                System.Xml.XmlElement ele = (System.Xml.XmlElement)node;
                // A project with no 标段列表 children gets no heading, no table and no page break; it
                // is skipped entirely.
                if (node.SelectNodes("标段列表").Count != 0)
                {
                    // Size 9 covers the heading paragraphs below; the table header then changes
                    // the font, and the row font is set again afterwards.
                    pdfGenerate.SetFont(Settings.字体, 9);
                    // An empty paragraph adds vertical space before the project title.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
                    // Alignment 1 is the same value used for the centered report title, so the
                    // project name is centered.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ele.GetAttribute("ProjectName")), section);
                    // Alignment 0 is used for the plain lines; the ID and ProjectKind are joined
                    // with fixed spacing in one paragraph.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "（项目编号：" + ele.GetAttribute("ProjectID") + "        工程或费用名称：" + ele.GetAttribute("ProjectKind")), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);//加个换行
                    // The project node is passed, so CreateHeaderTable lists the 标段信息 entries
                    // under this project's 标段信息列表. The variable holds the outer table returned,
                    // not the nested header.
                    iTextSharp.text.pdf.PdfPTable table_child = CreateHeaderTable(pdfGenerate, globalCache, node);
                    // Resets the size after CreateHeaderTable set 10 with its extra style
                    // argument, so body rows use the two-argument style.
                    pdfGenerate.SetFont(Settings.字体, 10);
                    // Running number for 工程量清单 rows only; it restarts at 1 for each project, and
                    // other row kinds neither use nor advance it.
                    int pxh = 1;

                    // One or more rows are written per 标段列表 entry in document order. Each row is
                    // seven consecutive cell calls in header column order; adding or dropping one
                    // shifts every later cell into the wrong column.
                    foreach (System.Xml.XmlNode node1 in node.SelectNodes("标段列表"))
                    {
                        System.Xml.XmlElement ele1 = (System.Xml.XmlElement)node1;
                        // An entry whose ProjectBidKind matches no case, including a missing
                        // attribute (empty string), writes nothing and consumes no number.
                        switch (ele1.GetAttribute("ProjectBidKind"))
                        {
                            // Summary-row layout used by most cases: a fixed 序号 text, the entry
                            // name left-aligned, blank 单位, the literal text PriceUnit under 工程量,
                            // two blank price cells, and the entry's ProjectBidPrice formatted by
                            // ConvertJE in the last column.
                            case "市场计价金额":
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Same summary layout, with 2 in the 序号 column.
                            case "招标预算":
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Writes a summary row with the text 市场计价金额 in the 序号 column, then
                            // lists detail rows for the fee settings of type 市场计价金额.
                            case "取费表":
                                pdfGenerate.AddToCell2("市场计价金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                // Fee information is read from the project node, not from the
                                // current 标段列表 entry, so every 取费表 entry under the same project
                                // lists the same detail rows again. Missing fee info means only
                                // the summary row.
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    // ChildNodes includes every node type, and the cast below
                                    // requires each child to be an element; a text or comment
                                    // child would throw InvalidCastException.
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        // Children without a PriceKind are skipped before the
                                        // lookup, so they never match the "" key that the
                                        // dictionary may hold.
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        // Fee info whose PriceKind has no setting is skipped and
                                        // produces no row.
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            // ProjectKind of the setting is shown in the 工程量
                                            // column of the detail row.
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            // An empty rate becomes 0, which gives a zero amount.
                                            // A non-empty, non-numeric value makes
                                            // Convert.ToDecimal throw FormatException, and parsing
                                            // uses the current culture's number format.
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            // Only settings whose PriceKindType is 市场计价金额 produce
                                            // a detail row; other types are passed over without
                                            // output.
                                            if (Feekind == "市场计价金额")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                // Amount = PriceValue × rate, rounded to 2 places
                                                // half away from zero. With PriceValue 12345.67 and
                                                // rate 0.035: 432.09845 → 432.10. Decimal math keeps
                                                // the product exact before rounding.
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Writes a summary row with the text 招标预算 in the 序号 column, then
                            // detail rows for budget-type fee settings.
                            case "招标预算（建筑及安装工程费）":
                                pdfGenerate.AddToCell2("招标预算");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            // feePrice comes from the project's own fee-info
                                            // child, not from the setting; only the 计提 layout
                                            // below uses it.
                                            decimal feePrice = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfxx.GetAttribute("ProjectBidPrice"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            // Only budget-type settings pass, and only those not
                                            // marked 非竞争性费用 whose PriceOpinion is exactly "0". A
                                            // missing PriceOpinion reads as "" and is excluded.
                                            if (Feekind == "招标预算" && sxname != "非竞争性费用" && Feeopinion == "0")
                                            {
                                                // 计提 rows show the fee amount itself twice, in the
                                                // 单价 and 备注 columns, with the fixed text 市场计价金额
                                                // between them; no multiplication is done.
                                                if (sxname == "计提")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2("PriceUnit");
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right("市场计价金额", 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                }
                                                else
                                                {
                                                    // Other kinds use the rate × PriceValue layout: rate
                                                    // 0.02 on 50000 shows 1000.00.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Writes a summary row with the text 总承包工程金额 in the 序号 column, then
                            // detail rows for settings of that type, expanding tax-segment
                            // children when present.
                            case "税金":
                                pdfGenerate.AddToCell2("总承包工程金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            decimal feePrice = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfxx.GetAttribute("ProjectBidPrice"));
                                            // Settings marked 非竞争性费用 or 不变费 are left out even when
                                            // their type matches.
                                            if (Feekind == "总承包工程金额" && sxname != "非竞争性费用" && sxname != "不变费")
                                            {
                                                // When the setting has tax-segment children, one row
                                                // is written per child and the setting's own 计提 or
                                                // generic row is not written.
                                                System.Xml.XmlNodeList listSL = qfbxxs.SelectNodes("税率分段显示数值节点");
                                                if (listSL.Count > 0)
                                                {
                                                    foreach (System.Xml.XmlNode sl in listSL)
                                                    {
                                                        System.Xml.XmlElement slxx = (System.Xml.XmlElement)sl;
                                                        // A missing Ordinate counts as 0, so that segment's
                                                        // rate and amount both show 0.
                                                        decimal slkk = Convert.ToDecimal(slxx.GetAttribute("Ordinate") == "" ? "0" : slxx.GetAttribute("Ordinate"));
                                                        // The segment names another setting by PriceKind. An
                                                        // unmatched name skips that segment silently. A
                                                        // missing PriceKind here is looked up as "" and can
                                                        // match a setting stored under "".
                                                        if (dic.ContainsKey(slxx.GetAttribute("PriceKind").ToString()))
                                                        {
                                                            System.Xml.XmlNode slxmgceyszs = dic[slxx.GetAttribute("PriceKind").ToString()];
                                                            System.Xml.XmlElement slxmgceyszsxx = (System.Xml.XmlElement)slxmgceyszs;
                                                            // The referenced setting's PriceValue is the base
                                                            // for this segment.
                                                            decimal slzxzs = Convert.ToDecimal(slxmgceyszsxx.GetAttribute("PriceValue") == "" ? "0" : slxmgceyszsxx.GetAttribute("PriceValue"));
                                                            pdfGenerate.AddToCell2("");
                                                            pdfGenerate.AddToCell2_Left(slxmgceyszsxx.GetAttribute("ProjectName"), 1);
                                                            pdfGenerate.AddToCell2_Left(slxmgceyszsxx.GetAttribute("PriceExpression"), 1);
                                                            pdfGenerate.AddToCell2(slxmgceyszsxx.GetAttribute("ProjectKind"));
                                                            // Segment rate = Ordinate × fee rate, kept to 6
                                                            // places: Ordinate 0.3 with rate 0.09 gives
                                                            // 0.027000.
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate, 6, MidpointRounding.AwayFromZero).ToString()), 1);
                                                            // The base is passed to ConvertJE as the raw
                                                            // attribute string, not the parsed decimal, so an
                                                            // empty PriceValue reaches ConvertJE as an empty
                                                            // string while the amount uses 0.
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(slxmgceyszsxx.GetAttribute("PriceValue")), 1);
                                                            // The amount multiplies the unrounded segment rate
                                                            // by the base: 0.3 × 0.09 × 10000 = 270.00. Because
                                                            // of that, rate cell × base cell may differ from
                                                            // this cell in the last digit when the 6-place
                                                            // rounding cut anything.
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate * slzxzs, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                        }
                                                    }
                                                }
                                                else if (sxname == "计提")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2("PriceUnit");
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right("市场计价金额", 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                }
                                                else
                                                {
                                                    // Without segments, other settings use rate ×
                                                    // PriceValue, rounded to 2 places.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Plain summary row with 3 in the 序号 column; this kind never lists fee
                            // details.
                            case "总承包工程金额":
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Plain summary row with 4 in the 序号 column.
                            case "总承包工程":
                                pdfGenerate.AddToCell2("4");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Plain summary row with 5 in the 序号 column.
                            case "企业管理费":
                                pdfGenerate.AddToCell2("5");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Writes a summary row with 6 in the 序号 column, then detail rows whose
                            // base is the difference between a setting's ProjectBidPrice and its
                            // PriceValue.
                            case "利润":
                                pdfGenerate.AddToCell2("6");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            // The setting's ProjectBidPrice, with empty read as 0.
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));//招标预算
                                            // Base for the non-segment row: ProjectBidPrice 10000
                                            // with PriceValue 8000 gives 2000.
                                            decimal zhbzsl = zbysjg - sxPrice;
                                            // && binds tighter than ||, so this reads ((budget
                                            // type with PriceOpinion "0") or 总承包工程金额 type) and the
                                            // two values differ. When the base is zero, meaning
                                            // the values are equal, no row is written.
                                            if ((Feekind == "招标预算" && Feeopinion == "0" || Feekind == "总承包工程金额") && sxPrice != zbysjg)
                                            {
                                                // Segments replace the single row, as in the 税金
                                                // case, but each uses its referenced setting's own
                                                // difference as base.
                                                System.Xml.XmlNodeList listSL = qfbxxs.SelectNodes("税率分段显示数值节点");
                                                if (listSL.Count > 0)
                                                {
                                                    foreach (System.Xml.XmlNode sl in listSL)
                                                    {
                                                        System.Xml.XmlElement slxx = (System.Xml.XmlElement)sl;
                                                        // A missing Ordinate counts as 0.
                                                        decimal slkk = Convert.ToDecimal(slxx.GetAttribute("Ordinate") == "" ? "0" : slxx.GetAttribute("Ordinate"));
                                                        if (dic.ContainsKey(slxx.GetAttribute("PriceKind").ToString()))
                                                        {
                                                            System.Xml.XmlNode zifbxxs = dic[slxx.GetAttribute("PriceKind").ToString()];
                                                            System.Xml.XmlElement zifbxx = (System.Xml.XmlElement)zifbxxs;
                                                            decimal slzxs = Convert.ToDecimal(zifbxx.GetAttribute("PriceValue") == "" ? "0" : zifbxx.GetAttribute("PriceValue"));
                                                            // The referenced setting's ProjectBidPrice; its
                                                            // difference from PriceValue is that segment's base.
                                                            decimal zbysjg1 = Convert.ToDecimal(zifbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : zifbxx.GetAttribute("ProjectBidPrice"));
                                                            // Segments whose referenced setting has equal
                                                            // ProjectBidPrice and PriceValue are skipped, so
                                                            // zero-base rows never appear.
                                                            if (zbysjg1 - slzxs != 0)
                                                            {
                                                                pdfGenerate.AddToCell2("");
                                                                pdfGenerate.AddToCell2_Left(zifbxx.GetAttribute("ProjectName"), 1);
                                                                pdfGenerate.AddToCell2_Left(zifbxx.GetAttribute("PriceExpression"), 1);
                                                                pdfGenerate.AddToCell2(zifbxx.GetAttribute("ProjectKind"));
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate, 6, MidpointRounding.AwayFromZero).ToString()), 1);
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg1 - slzxs, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                                // Amount = Ordinate × rate × difference: 0.5 × 0.06
                                                                // × 2000 = 60.00, with the rate cell showing
                                                                // 0.030000.
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate * (zbysjg1 - slzxs), 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Single row using the base zhbzsl from above.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    // The rate is shown with decimal.ToString directly,
                                                    // not through ConvertJE, unlike the other rate
                                                    // cells.
                                                    pdfGenerate.AddToCell2_Right(rate.ToString(), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    // 计提 treats the rate as a percentage: base 2000 with
                                                    // rate 5 gives 2000 × 5 / 100 = 100.00. Other kinds
                                                    // multiply directly: rate 0.05 gives 100.00.
                                                    if (sxname == "计提")
                                                    {
                                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl * rate / 100, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    }
                                                    else
                                                    {
                                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Writes a summary row with 7 in the 序号 column, then detail rows for
                            // budget settings whose PriceOpinion is 招标预算.
                            case "招标预算（装饰装修工程费）":
                                pdfGenerate.AddToCell2("7");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            // The base here is the setting's ProjectBidPrice
                                            // rather than its PriceValue.
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));
                                            // Only budget-type settings with PriceOpinion 招标预算
                                            // qualify, so a setting with PriceOpinion "0" is
                                            // listed under other kinds but not here.
                                            if (Feekind == "招标预算" && Feeopinion == "招标预算")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(zbysjg.ToString()), 1);
                                                // Amount = ProjectBidPrice × rate: 30000 × 0.015 =
                                                // 450.00.
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Plain summary row with 8 in the 序号 column.
                            case "规费":
                                pdfGenerate.AddToCell2("8");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Plain summary row with 9 in the 序号 column.
                            case "招标预算（安装工程费）":
                                pdfGenerate.AddToCell2("9");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Writes a summary row with the text 市场计价金额 in the 序号 column. Its
                            // detail rows use the same layout as 装饰装修工程费 but take settings whose
                            // PriceOpinion is 市场计价金额.
                            case "招标预算（市政工程费）":
                                pdfGenerate.AddToCell2("市场计价金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));
                                            // The PriceOpinion filter is the only difference from
                                            // the 装饰装修工程费 case; the base and amount are computed
                                            // the same way.
                                            if (Feekind == "招标预算" && Feeopinion == "市场计价金额")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(zbysjg.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Plain summary row with the text 招标预算 in the 序号 column.
                            case "市场计价金额（人工费）":
                                pdfGenerate.AddToCell2("招标预算");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Plain summary row with the text 总承包工程金额 in the 序号 column.
                            case "市场计价金额（材料设备费）":
                                pdfGenerate.AddToCell2("总承包工程金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Plain summary row with the text 总承包工程 in the 序号 column.
                            case "市场计价金额（机械费）":
                                pdfGenerate.AddToCell2("总承包工程");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // One entry produces two rows with fixed names, 暂列金额 and 总包服务费, and
                            // the 序号 column blank. Both show the same ProjectBidPrice, so that
                            // amount appears twice in the table.
                            case "专业工程暂估价":
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("暂列金额", 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                // Second row of the pair; its seven cells follow the first row's
                                // seven.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("总包服务费", 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Post-increment: the first 工程量清单 row shows 1 and leaves pxh at 2.
                            // Three such rows mixed with other kinds still read 1, 2, 3.
                            case "工程量清单":
                                pdfGenerate.AddToCell2((pxh++).ToString());
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                        }
                    }
                    // The header table is added only after all rows are written, so the rows must
                    // be complete before this call.
                    pdfGenerate.AddInSection(table_child, section);
                    // Every written project ends with a new page, so the next project or bid
                    // section starts on a fresh page.
                    pdfGenerate.NewSectionPage(section);
                }
            }
        }

        /// <summary>
        /// 单标段最高投标限价
        /// </summary>
        static void tWriteBidList(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, System.Collections.ArrayList array, System.Xml.XmlNode list_root, System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> dic, iTextSharp.text.Section section)
        {
            // Same depth-first walk as the project walker, over 标段信息列表 lists: nested lists are
            // written before the 标段信息 children at this level.
            foreach (System.Xml.XmlNode node in list_root.SelectNodes("标段信息列表"))
            {
                tWriteBidList(pdfGenerate, globalCache, array, node, dic, section);
            }
            // Direct 标段信息 children at this level; deeper ones come through the recursion above.
            foreach (System.Xml.XmlNode node in list_root.SelectNodes("标段信息"))
            {
                System.Xml.XmlElement ele = (System.Xml.XmlElement)node;
                // A bid section with no 标段列表 children is skipped with no heading, table or page
                // break.
                if (node.SelectNodes("标段列表").Count != 0)
                {
                    // Heading and spacing steps match the project walker, so both kinds of entry
                    // look alike in the section.
                    pdfGenerate.SetFont(Settings.字体, 9); //设置字体大小
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);//加个换行
                    // Centered bid-section name, using the same alignment value as the report
                    // title.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ele.GetAttribute("ProjectName")), section);
                    // ID and ProjectKind of the bid section on one left-aligned line.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "（项目编号：" + ele.GetAttribute("ProjectID") + "        工程或费用名称：" + ele.GetAttribute("ProjectKind")), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);//加个换行
                    // A 标段信息 node is passed, so CreateHeaderTable lists the 标段信息 entries under its
                    // own 标段信息列表 child. If it has none, the list cell is blank.
                    iTextSharp.text.pdf.PdfPTable table_child = CreateHeaderTable(pdfGenerate, globalCache, node);

                    // Resets the row font after CreateHeaderTable's header style.
                    pdfGenerate.SetFont(Settings.字体, 10);
                    // Numbering for 工程量清单 rows restarts at 1 for each bid section.
                    int pxh = 1;
                    // Each 标段列表 entry adds one or more seven-cell rows in header column order. The
                    // kinds and layouts match the project walker case for case.
                    foreach (System.Xml.XmlNode node1 in node.SelectNodes("标段列表"))
                    {
                        System.Xml.XmlElement ele1 = (System.Xml.XmlElement)node1;
                        // Unmatched or missing kinds write nothing, as in the project walker.
                        switch (ele1.GetAttribute("ProjectBidKind"))
                        {
                            // Summary layout: fixed 序号 text, name, blank 单位, PriceUnit text, two
                            // blanks, and ConvertJE of ProjectBidPrice.
                            case "市场计价金额":
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "招标预算":
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Summary row plus market-priced detail rows. The fee info is read
                            // from the bid-section node, so repeated 取费表 entries repeat the same
                            // detail rows.
                            case "取费表":
                                pdfGenerate.AddToCell2("市场计价金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                // A bid section without 取费表取费信息 gets only the summary row.
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    // Every child of the fee-info node must be an element, or the
                                    // cast throws InvalidCastException.
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            // An empty rate becomes 0; non-numeric text throws
                                            // FormatException under the current culture.
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            if (Feekind == "市场计价金额")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                // PriceValue × rate rounded half away from zero:
                                                // 2.345 becomes 2.35, where banker's rounding would
                                                // give 2.34.
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Budget detail rows, filtered as in the project walker: not 非竞争性费用,
                            // and PriceOpinion exactly "0".
                            case "招标预算（建筑及安装工程费）":
                                pdfGenerate.AddToCell2("招标预算");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal feePrice = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfxx.GetAttribute("ProjectBidPrice"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            if (Feekind == "招标预算" && sxname != "非竞争性费用" && Feeopinion == "0")
                                            {
                                                // 计提 shows the fee-info ProjectBidPrice in place of
                                                // a rate and again as the amount.
                                                if (sxname == "计提")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2("PriceUnit");
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right("市场计价金额", 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Tax rows: when segment children exist, one row per segment replaces
                            // the setting's own row.
                            case "税金":
                                pdfGenerate.AddToCell2("总承包工程金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            decimal feePrice = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfxx.GetAttribute("ProjectBidPrice"));
                                            // 非竞争性费用 and 不变费 settings are excluded even when their
                                            // type matches.
                                            if (Feekind == "总承包工程金额" && sxname != "非竞争性费用" && sxname != "不变费")
                                            {
                                                System.Xml.XmlNodeList listSL = qfbxxs.SelectNodes("税率分段显示数值节点");
                                                if (listSL.Count > 0)
                                                {
                                                    foreach (System.Xml.XmlNode sl in listSL)
                                                    {
                                                        System.Xml.XmlElement slxx = (System.Xml.XmlElement)sl;
                                                        decimal slkk = Convert.ToDecimal(slxx.GetAttribute("Ordinate") == "" ? "0" : slxx.GetAttribute("Ordinate"));
                                                        // Segments naming an unknown PriceKind are skipped.
                                                        if (dic.ContainsKey(slxx.GetAttribute("PriceKind").ToString()))
                                                        {
                                                            System.Xml.XmlNode slxmgceyszs = dic[slxx.GetAttribute("PriceKind").ToString()];
                                                            System.Xml.XmlElement slxmgceyszsxx = (System.Xml.XmlElement)slxmgceyszs;
                                                            decimal slzxzs = Convert.ToDecimal(slxmgceyszsxx.GetAttribute("PriceValue") == "" ? "0" : slxmgceyszsxx.GetAttribute("PriceValue"));
                                                            pdfGenerate.AddToCell2("");
                                                            pdfGenerate.AddToCell2_Left(slxmgceyszsxx.GetAttribute("ProjectName"), 1);
                                                            pdfGenerate.AddToCell2_Left(slxmgceyszsxx.GetAttribute("PriceExpression"), 1);
                                                            pdfGenerate.AddToCell2(slxmgceyszsxx.GetAttribute("ProjectKind"));
                                                            // 6-place segment rate: Ordinate 0.25 × rate 0.09 =
                                                            // 0.022500.
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate, 6, MidpointRounding.AwayFromZero).ToString()), 1);
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(slxmgceyszsxx.GetAttribute("PriceValue")), 1);
                                                            // The amount uses the unrounded rate: 0.25 × 0.09 ×
                                                            // 8000 = 180.00.
                                                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate * slzxzs, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                        }
                                                    }
                                                }
                                                else if (sxname == "计提")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2("PriceUnit");
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right("市场计价金额", 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(feePrice.ToString()), 1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sxPrice.ToString()), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sxPrice * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Plain summary rows with the fixed 序号 texts 3, 4 and 5 follow for
                            // these three kinds.
                            case "总承包工程金额":
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "总承包工程":
                                pdfGenerate.AddToCell2("4");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "企业管理费":
                                pdfGenerate.AddToCell2("5");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Profit rows use ProjectBidPrice minus PriceValue of each setting as
                            // base. Equal values write no row.
                            case "利润":
                                pdfGenerate.AddToCell2("6");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal sxPrice = Convert.ToDecimal(qfbxx.GetAttribute("PriceValue") == "" ? "0" : qfbxx.GetAttribute("PriceValue"));
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));//招标预算
                                            decimal zhbzsl = zbysjg - sxPrice;
                                            // Same grouping as the project walker: ((budget with
                                            // "0") or 总承包工程金额) and a non-zero difference.
                                            if ((Feekind == "招标预算" && Feeopinion == "0" || Feekind == "总承包工程金额") && sxPrice != zbysjg)
                                            {
                                                System.Xml.XmlNodeList listSL = qfbxxs.SelectNodes("税率分段显示数值节点");
                                                if (listSL.Count > 0)
                                                {
                                                    foreach (System.Xml.XmlNode sl in listSL)
                                                    {
                                                        System.Xml.XmlElement slxx = (System.Xml.XmlElement)sl;
                                                        decimal slkk = Convert.ToDecimal(slxx.GetAttribute("Ordinate") == "" ? "0" : slxx.GetAttribute("Ordinate"));
                                                        if (dic.ContainsKey(slxx.GetAttribute("PriceKind").ToString()))
                                                        {
                                                            System.Xml.XmlNode zifbxxs = dic[slxx.GetAttribute("PriceKind").ToString()];
                                                            System.Xml.XmlElement zifbxx = (System.Xml.XmlElement)zifbxxs;
                                                            decimal slzxs = Convert.ToDecimal(zifbxx.GetAttribute("PriceValue") == "" ? "0" : zifbxx.GetAttribute("PriceValue"));
                                                            decimal zbysjg1 = Convert.ToDecimal(zifbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : zifbxx.GetAttribute("ProjectBidPrice"));
                                                            // A segment whose referenced setting has a zero
                                                            // difference is skipped.
                                                            if (zbysjg1 - slzxs != 0)
                                                            {
                                                                pdfGenerate.AddToCell2("");
                                                                pdfGenerate.AddToCell2_Left(zifbxx.GetAttribute("ProjectName"), 1);
                                                                pdfGenerate.AddToCell2_Left(zifbxx.GetAttribute("PriceExpression"), 1);
                                                                pdfGenerate.AddToCell2(zifbxx.GetAttribute("ProjectKind"));
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate, 6, MidpointRounding.AwayFromZero).ToString()), 1);
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg1 - slzxs, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                                // Amount = Ordinate × rate × difference, rounded to
                                                                // 2 places: 1 × 0.03 × 1500 = 45.00.
                                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(slkk * rate * (zbysjg1 - slzxs), 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                    pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                    pdfGenerate.AddToCell2(sxname);
                                                    // Rate printed raw via ToString, not formatted by
                                                    // ConvertJE.
                                                    pdfGenerate.AddToCell2_Right(rate.ToString(), 1);
                                                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    // 計提-style percentage applies only to the 计提 kind:
                                                    // 1500 × 4 / 100 = 60.00. Other kinds compute 1500 ×
                                                    // rate.
                                                    if (sxname == "计提")
                                                    {
                                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl * rate / 100, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    }
                                                    else
                                                    {
                                                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhbzsl * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Decoration budget rows: the setting's ProjectBidPrice is the base,
                            // and PriceOpinion must be 招标预算.
                            case "招标预算（装饰装修工程费）":
                                pdfGenerate.AddToCell2("7");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));
                                            if (Feekind == "招标预算" && Feeopinion == "招标预算")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(zbysjg.ToString()), 1);
                                                // Amount = ProjectBidPrice × rate: 12000 × 0.025 =
                                                // 300.00.
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Plain summary rows with 8 and 9 in the 序号 column follow.
                            case "规费":
                                pdfGenerate.AddToCell2("8");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "招标预算（安装工程费）":
                                pdfGenerate.AddToCell2("9");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Municipal budget rows match the decoration case except that
                            // PriceOpinion must be 市场计价金额.
                            case "招标预算（市政工程费）":
                                pdfGenerate.AddToCell2("市场计价金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                if (node.SelectSingleNode("取费表取费信息") != null)
                                {
                                    foreach (System.Xml.XmlNode qfxxNode in node.SelectSingleNode("取费表取费信息").ChildNodes)
                                    {
                                        System.Xml.XmlElement qfxx = (System.Xml.XmlElement)qfxxNode;
                                        if (qfxx.GetAttribute("PriceKind") == "") continue;
                                        if (dic.ContainsKey(qfxx.GetAttribute("PriceKind").ToString()))
                                        {
                                            System.Xml.XmlNode qfbxxs = dic[qfxx.GetAttribute("PriceKind").ToString()];
                                            System.Xml.XmlElement qfbxx = (System.Xml.XmlElement)qfbxxs;
                                            String sxname = qfbxx.GetAttribute("ProjectKind");
                                            String Feekind = qfbxx.GetAttribute("PriceKindType");
                                            String Feeopinion = qfbxx.GetAttribute("PriceOpinion");
                                            decimal rate = Convert.ToDecimal(qfxx.GetAttribute("ProjectBidPriceRate") == "" ? "0" : qfxx.GetAttribute("ProjectBidPriceRate"));
                                            decimal zbysjg = Convert.ToDecimal(qfbxx.GetAttribute("ProjectBidPrice") == "" ? "0" : qfbxx.GetAttribute("ProjectBidPrice"));
                                            if (Feekind == "招标预算" && Feeopinion == "市场计价金额")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("ProjectName"), 1);
                                                pdfGenerate.AddToCell2_Left(qfbxx.GetAttribute("PriceExpression"), 1);
                                                pdfGenerate.AddToCell2(sxname);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(rate.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(zbysjg.ToString()), 1);
                                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zbysjg * rate, 2, MidpointRounding.AwayFromZero).ToString()), 1);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Three plain summary rows follow, with a text in the 序号 column in
                            // place of a number.
                            case "市场计价金额（人工费）":
                                pdfGenerate.AddToCell2("招标预算");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "市场计价金额（材料设备费）":
                                pdfGenerate.AddToCell2("总承包工程金额");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            case "市场计价金额（机械费）":
                                pdfGenerate.AddToCell2("总承包工程");
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Two fixed-name rows, both showing the same ProjectBidPrice.
                            case "专业工程暂估价":
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("暂列金额", 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("总包服务费", 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                            // Post-increment numbering: the values shown are 1, 2, 3… for each bid
                            // section, counting only 工程量清单 rows.
                            case "工程量清单":
                                pdfGenerate.AddToCell2((pxh++).ToString());
                                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("ProjectName"), 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("PriceUnit");
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right("", 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("ProjectBidPrice")), 1);
                                break;
                        }
                    }
                    // The table is added after all its rows, then each bid section ends with a
                    // page break like the projects.
                    pdfGenerate.AddInSection(table_child, section);
                    pdfGenerate.NewSectionPage(section);
                }
            }
        }
    }
}
