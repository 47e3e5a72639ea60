/*
 * Builds one PDF section that holds, for each tendererlist entry in the cached XML, a block of
 * header cells and a six-column cost table. WriteCsfyjs picks the section title from its mode
 * argument. For each entry whose mbjezl attribute is non-zero, it writes the header cells and
 * calls setTable for the column headings. It then sums bmf-scaled amounts over the entry's
 * bdqddata children and reads rate values from a matching tender node. Last, it writes one row per
 * recognised bmfmxdata code. The static label fields carry text from earlier rows and earlier
 * calls to the combined GHFBDYX row, and the method ends by adding the table and starting a new
 * page.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    /// <summary>
    /// All members are static, so the class is used without an instance, and the label fields below
    /// are shared by every call in the process.
    /// </summary>
    public class CostSummaryWriter
    {
        /// <summary>
        /// These hold the jjxmmc text of the GHF, GHFWTF and GHFBDYB rows so that the GHFBDYX row
        /// can print the three joined by slashes. They are never reset, so a value written for one
        /// tenderer or one earlier call remains until it is overwritten. A label that is still null
        /// is concatenated as an empty string.
        /// </summary>
        public static string PrimaryLabel; public static string SecondaryLabel; public static string TertiaryLabel;

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsfyjs(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,string Jsfs)
        {
            // The section starts as null and is assigned in both branches below, so every later
            // AddInSection call has a section to write into.
            iTextSharp.text.Section sectionInfo = null;
            // Only the exact string "2" selects the first title. Any other value, including null,
            // " 2" or "02", falls to the else branch.
            if(Jsfs=="2"){
            sectionInfo = pdfGenerate.CreateSection("投标文件预评审单", 1, globalCache.chap);

            // SetFont is called before the title paragraph is created, and again with size 9
            // before the table work, so each block is built after its own font call.
            pdfGenerate.SetFont(PDFGenerate.DefaultFont, 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标文件预审单"), sectionInfo);
            }
            else{
                 sectionInfo = pdfGenerate.CreateSection("开标记录一览表", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.DefaultFont, 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "开标记录一览表"), sectionInfo);
            }
            // Every tendererlist element under tb_database is handled in document order. An empty
            // result still produces the section, an empty table and the page break.
            XmlNodeList NodeBdqd = globalCache.doc_temp.SelectNodes("/root/tb_database/tendererlist"); 
            // With no tenderer entries, an empty phrase built from an empty chunk is added to the
            // section. The loop below then runs zero times, and only the empty table is appended
            // at the end.
            if (NodeBdqd.Count==0)
            {
                Phrase phrase = pdfGenerate.CreatePhrase("");

                Chunk chunk = pdfGenerate.CreateChunk("");

                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionInfo);
            }
            // These are relative widths for the six columns. They total 14, so the first column
            // gets 1/14 of the table width and the third gets 4/14. The array must stay at six
            // entries to match the 6 passed to CreatePDFTable and the six cells each data row
            // writes.
            float[] widths = new float[] { 1.0F, 3.0F, 4.0F, 2.0F, 2.0F, 2.0F };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);

            pdfGenerate.SetFont(PDFGenerate.DefaultFont, 9);//设置字体

            foreach (XmlNode Dll in NodeBdqd)
            {
                // Every accumulator is declared inside the loop, so each tenderer entry starts
                // from zero and no sum carries into the next entry. The fl_ values and Sumddj
                // through Sumglf_qt are only assigned from the tender lookup. The remaining names,
                // from sfy_wtf through Sumgl_zj, are added to once per bdqddata row.
                decimal fl_wtf = 0, fl_bdyb = 0, fl_bdyx = 0, Sumddj = 0, Sumdtj = 0, Sumglj = 0, Sumgltz = 0, Summdj = 0, Sumglf = 0, Sumfxtj = 0, Sumfxzr = 0, SumjjXmglf = 0, Sumsgqljj = 0, Sumglfglr = 0, Sumglf_wtf = 0, Sumglf_bdyb = 0, Sumglf_bdyx = 0, Sumglf_qt = 0, sfy_wtf = 0, sfy_bdyb = 0, sfy_bdyx = 0, jtsgqr = 0, jclje = 0, ysbhsjclje = 0, hjje = 0, ysbhsjgzxsfy = 0, wqdjjdfy = 0, zxcjje = 0, scf = 0, gls = 0, tbxsl = 0, pdt = 0, Sumddje = 0, Sumddjd = 0, Sumgl_wtf = 0, Sumgl_bdyb = 0, Sumgl_bdyx = 0, Sumgl_zj = 0;

                // The cast holds because SelectNodes on this element-name path returns elements
                // only.
                XmlElement dl = (XmlElement)Dll;
                double bmf = Convert.ToDouble(dl.GetAttribute("bmf") == "" ? "0" : dl.GetAttribute("bmf"));
                double mbjyz = Convert.ToDouble(dl.GetAttribute("mbjezl") == "" ? "0" : dl.GetAttribute("mbjezl"));
                // Entries whose mbjezl is zero, empty or missing are skipped entirely, with no
                // header cells, headings or cost rows.
                if (mbjyz != 0)
                {
                    pdfGenerate.SetFont(PDFGenerate.DefaultFont, 9);//设置字体
                    // Nine header cells, each called with the arguments 1, 2, come before the
                    // column headings. They combine fixed labels with globalCache.strDwgcMC and
                    // attributes of the current entry.
                    pdfGenerate.AddToCell2_NoBoard_Left("招标单位：" + globalCache.strDwgcMC, 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("投标单位编号", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("投标单位设定缴费开户银行：" + dl.GetAttribute("jjxmmc"), 1, 2);//银行账号
                    pdfGenerate.AddToCell2_NoBoard_Left("银行账号：" + dl.GetAttribute("zhanghao"), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("计划开标时间：" + dl.GetAttribute("xmmc"), 1, 2);
                    // The entry-level bmf is only displayed here. The per-row sums below use each
                    // bdqddata child's own bmf attribute instead.
                    pdfGenerate.AddToCell2_NoBoard_Left("招标平均综合费率：" + PDFGenerate.ConvertJE(bmf.ToString()), 1, 2); //平均综合费率
                    pdfGenerate.AddToCell2_NoBoard_Left("各投标单位报价：" + dl.GetAttribute("mbjezl"), 1, 2);
                    // The headings are written once per qualifying entry, so a document with
                    // several entries repeats them before each block of rows.
                    setTable(pdfGenerate);
                    // k counts the bdqddata children from 1, so on the last child it equals the
                    // child count.
                    int k = 1;
                    foreach (XmlNode zbdlm in dl.SelectNodes("bdqddata"))//循环投标单位
                    {
                        // The cast holds for the same reason as above: the path selects bdqddata
                        // elements by name.
                        XmlElement dlm = (XmlElement)zbdlm;
                        //最后一行逻辑计算 开始
                        if (k == dl.SelectNodes("bdqddata").Count)
                        {
                            // The lookup runs only on the last child. With 3 children, k is 1, 2
                            // and 3 on successive passes, so it matches the count of 3 on the
                            // third. The count is re-queried on every pass, and gcmc comes from
                            // that last child only.
                            string gcmc = dlm.GetAttribute("gcmc");
                            // The first bdqddata under the tender whose tendererid text equals
                            // gcmc is used. If no tender matches, every rate variable stays 0 for
                            // this entry.
                            XmlNode bdqddl = globalCache.doc_temp.SelectSingleNode("/root/tb_database/tender[string(tendererid)='" + gcmc + "']/bdqddata");
                            if (bdqddl != null)
                            {
                                // Each child's bdjedx is lowercased and compared with a fixed
                                // code, and its gcsjz value is stored in the matching variable. An
                                // empty gcsjz gives 0. A code that appears twice keeps the later
                                // value, and a child that matches no code is ignored. Every child
                                // must be an element for the cast to succeed.
                                foreach (XmlNode zbdqddl in bdqddl.ChildNodes)
                                {
                                    XmlElement dqddl = (XmlElement)zbdqddl;
                                    // The variable names do not follow the codes. For example,
                                    // zqwtf goes to Sumddj, glf goes to Sumfxtj and jsbgshf goes
                                    // to Sumglfglr. The output rows below read these values by
                                    // variable name, so any change here must be matched there.
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "wtf")
                                        fl_wtf = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "bdyb")
                                        fl_bdyb = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "bdyx")
                                        fl_bdyx = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "zqwtf") 
                                        Sumddj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "zqbdyb") 
                                        Sumdtj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "zqbdyx") 
                                        Sumglj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "wsbj") 
                                        Sumgltz = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "jcbj") 
                                        Summdj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "ghf") 
                                        Sumglf = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "glf") 
                                        Sumfxtj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "whjssjf") 
                                        Sumfxzr = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "wjkscf") 
                                        SumjjXmglf = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "cgjydlf") 
                                        Sumsgqljj = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "jsbgshf") 
                                        Sumglfglr = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "ghfwtf") 
                                        Sumglf_wtf = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "ghfbdyb") 
                                        Sumglf_bdyb = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "ghfbdyx") 
                                        Sumglf_bdyx = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                    if (dqddl.GetAttribute("bdjedx").ToLower() == "ghfqt") 
                                        Sumglf_qt = Convert.ToDecimal(dqddl.GetAttribute("gcsjz") == "" ? "0" : dqddl.GetAttribute("gcsjz"));
                                }
                            }
                        }
                        //最后一行逻辑计算 /结束

                        sfy_wtf += Math.Round(Convert.ToDecimal(dlm.GetAttribute("je_zt") == "" ? "0" : dlm.GetAttribute("je_zt")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        // This line and its neighbours multiply one row attribute by that row's
                        // bmf and round to two places, midpoint away from zero, before adding. The
                        // totals are therefore sums of rounded products. For example, two rows of
                        // 0.125 with bmf 1 give 0.13 + 0.13 = 0.26, whereas rounding the sum 0.25
                        // would give 0.25.
                        sfy_bdyb += Math.Round(Convert.ToDecimal(dlm.GetAttribute("pjzdh_je_zt") == "" ? "0" : dlm.GetAttribute("pjzdh_je_zt")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        sfy_bdyx += Math.Round(Convert.ToDecimal(dlm.GetAttribute("jsd_je_zt") == "" ? "0" : dlm.GetAttribute("jsd_je_zt")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        // jtsgqr adds four attributes (ghf, cjcx_sdwj, xj_je and bj_fgw_campmoney)
                        // before multiplying by bmf and rounding once. For example, 10 + 20 + 0 +
                        // 5 with bmf 0.5 adds 17.50.
                        jtsgqr += Math.Round(((Convert.ToDecimal(dlm.GetAttribute("ghf") == "" ? "0" : dlm.GetAttribute("ghf"))) + (Convert.ToDecimal(dlm.GetAttribute("cjcx_sdwj") == "" ? "0" : dlm.GetAttribute("cjcx_sdwj"))) + (Convert.ToDecimal(dlm.GetAttribute("xj_je") == "" ? "0" : dlm.GetAttribute("xj_je"))) + (Convert.ToDecimal(dlm.GetAttribute("bj_fgw_campmoney") == "" ? "0" : dlm.GetAttribute("bj_fgw_campmoney")))) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        // cjcx_sdwj is also scaled alone here, so it counts toward both jclje and
                        // jtsgqr.
                        jclje += Math.Round(Convert.ToDecimal(dlm.GetAttribute("cjcx_sdwj") == "" ? "0" : dlm.GetAttribute("cjcx_sdwj")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        ysbhsjclje += Math.Round(Convert.ToDecimal(dlm.GetAttribute("ysbhsjclje") == "" ? "0" : dlm.GetAttribute("ysbhsjclje")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        // hjje sums three attributes before scaling. The next three lines scale
                        // each of those attributes separately, so each one feeds both hjje and its
                        // own total.
                        hjje += Math.Round(((Convert.ToDecimal(dlm.GetAttribute("ysbhsjgzxsfy") == "" ? "0" : dlm.GetAttribute("ysbhsjgzxsfy"))) + (Convert.ToDecimal(dlm.GetAttribute("wqdjjdfy") == "" ? "0" : dlm.GetAttribute("wqdjjdfy"))) + (Convert.ToDecimal(dlm.GetAttribute("cjcx_zxfwsl") == "" ? "0" : dlm.GetAttribute("cjcx_zxfwsl")))) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        ysbhsjgzxsfy += Math.Round(Convert.ToDecimal(dlm.GetAttribute("ysbhsjgzxsfy") == "" ? "0" : dlm.GetAttribute("ysbhsjgzxsfy")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        wqdjjdfy += Math.Round(Convert.ToDecimal(dlm.GetAttribute("wqdjjdfy") == "" ? "0" : dlm.GetAttribute("wqdjjdfy")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        zxcjje += Math.Round(Convert.ToDecimal(dlm.GetAttribute("cjcx_zxfwsl") == "" ? "0" : dlm.GetAttribute("cjcx_zxfwsl")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        scf += Math.Round(Convert.ToDecimal(dlm.GetAttribute("bj_fgw_compensation") == "" ? "0" : dlm.GetAttribute("bj_fgw_compensation")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        gls += Math.Round(Convert.ToDecimal(dlm.GetAttribute("bj_fgw_gls") == "" ? "0" : dlm.GetAttribute("bj_fgw_gls")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        tbxsl += Math.Round(Convert.ToDecimal(dlm.GetAttribute("bj_lingganbiao") == "" ? "0" : dlm.GetAttribute("bj_lingganbiao")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        pdt += Math.Round(Convert.ToDecimal(dlm.GetAttribute("bj_dianliangbiao") == "" ? "0" : dlm.GetAttribute("bj_dianliangbiao")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        Sumddje += Math.Round(Convert.ToDecimal(dlm.GetAttribute("ddje") == "" ? "0" : dlm.GetAttribute("ddje")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        Sumddjd += Math.Round(Convert.ToDecimal(dlm.GetAttribute("ddjd") == "" ? "0" : dlm.GetAttribute("ddjd")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        Sumgl_wtf += Math.Round(Convert.ToDecimal(dlm.GetAttribute("gl_wtf") == "" ? "0" : dlm.GetAttribute("gl_wtf")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        Sumgl_bdyb += Math.Round(Convert.ToDecimal(dlm.GetAttribute("gl_bdyb") == "" ? "0" : dlm.GetAttribute("gl_bdyb")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        Sumgl_bdyx += Math.Round(Convert.ToDecimal(dlm.GetAttribute("gl_bdyx") == "" ? "0" : dlm.GetAttribute("gl_bdyx")) * Convert.ToDecimal(dlm.GetAttribute("bmf") == "" ? "0" : dlm.GetAttribute("bmf")), 2, MidpointRounding.AwayFromZero);
                        // Sumgl_zj is the only sum not scaled by bmf. zje is rounded as it is, so
                        // 12.345 adds 12.35.
                        Sumgl_zj += Math.Round(Convert.ToDecimal(dlm.GetAttribute("zje") == "" ? "0" : dlm.GetAttribute("zje")), 2, MidpointRounding.AwayFromZero);
                        // k is incremented last, so the comparison at the top of the next pass
                        // sees the next 1-based position.
                        k++;

                    }
                                                            //数据源
                    XmlNodeList nodebmfmx = globalCache.doc_temp.SelectNodes("/root/tb_database/bmfmxdata"); 
                    // The bmfmxdata list is read from the whole document, not from the entry. The
                    // same set of rows is therefore written for every qualifying tenderer, each
                    // time with that tenderer's sums and rates.
                    if (nodebmfmx != null)
                    {
                        foreach (XmlNode Dlm in nodebmfmx)
                        {
                            XmlElement dlm1 = (XmlElement)Dlm;
                            // Rows coded ZBFY are skipped, and so are codes that match none of the
                            // branches below. Matching here is case-sensitive, unlike the
                            // lowercased codes in the rate lookup.
                            if (dlm1.GetAttribute("bdjedx") != "ZBFY")
                            {
                                if (dlm1.GetAttribute("bdjedx") == "TBBMF")
                                {
                                    // Each recognised row writes six cells in column order: the
                                    // code, jjxmmc, jjxmmb, a rate formatted by ConvertFl, an
                                    // amount re-rounded to two places and formatted by ConvertJE,
                                    // and the entry's yxbj. Keeping six cells per row keeps them
                                    // aligned with the six widths.
                                    pdfGenerate.AddToCell2("TBBMF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // TBBMF pairs the wtf rate with the sum of je_zt times bmf.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(fl_wtf.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sfy_wtf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    // yxbj comes from the tenderer entry, not from the bmfmxdata
                                    // row, so every row of one entry shows the same value.
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "BDZYGLF")
                                {
                                    pdfGenerate.AddToCell2("BDZYGLF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // BDZYGLF pairs the bdyb rate with the pjzdh_je_zt sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(fl_bdyb.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sfy_bdyb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZBSHF")
                                {
                                    pdfGenerate.AddToCell2("ZBSHF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZBSHF pairs the bdyx rate with the jsd_je_zt sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(fl_bdyx.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sfy_bdyx, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZBSSGH")
                                {
                                    pdfGenerate.AddToCell2("ZBSSGH");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZBSSGH pairs the zqwtf rate held in Sumddj with the
                                    // four-part jtsgqr sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumddj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jtsgqr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "BDYB")
                                {
                                    pdfGenerate.AddToCell2("BDYB");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // BDYB pairs the zqbdyb rate held in Sumdtj with the cjcx_sdwj
                                    // sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumdtj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jclje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZBWJXYSHF")
                                {
                                    pdfGenerate.AddToCell2("ZBWJXYSHF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZBWJXYSHF pairs the zqbdyx rate held in Sumglj with the
                                    // ysbhsjclje sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysbhsjclje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "FXTCJ")
                                {
                                    pdfGenerate.AddToCell2("FXTCJ");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    // FXTCJ prints "-" in place of jjxmmb and a fixed rate of
                                    // "100" beside the three-part hjje sum.
                                    pdfGenerate.AddToCell2_Left("-", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("100"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "FXZRCSF")
                                {
                                    pdfGenerate.AddToCell2("FXZRCSF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // FXZRCSF pairs the wsbj rate held in Sumgltz with the
                                    // ysbhsjgzxsfy sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumgltz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysbhsjgzxsfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "YSKJCX")
                                {
                                    pdfGenerate.AddToCell2("YSKJCX");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // YSKJCX pairs the jcbj rate held in Summdj with the wqdjjdfy
                                    // sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Summdj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(wqdjjdfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "CGDLF")
                                {
                                    pdfGenerate.AddToCell2("CGDLF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // CGDLF pairs the ghf rate held in Sumglf with the cjcx_zxfwsl
                                    // sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglf.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zxcjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "JSBGSHF")
                                {
                                    pdfGenerate.AddToCell2("JSBGSHF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // JSBGSHF shows the rate read from code glf (Sumfxtj) beside
                                    // the bj_fgw_compensation sum. The rate read from code jsbgshf
                                    // appears under WSBJ instead.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumfxtj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(scf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZQWTF")
                                {
                                    pdfGenerate.AddToCell2("ZQWTF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZQWTF pairs the whjssjf rate held in Sumfxzr with the
                                    // bj_fgw_gls sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumfxzr.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gls, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZQBDYB")
                                {
                                    pdfGenerate.AddToCell2("ZQBDYB");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZQBDYB pairs the wjkscf rate held in SumjjXmglf with the
                                    // bj_lingganbiao sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(SumjjXmglf.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tbxsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "ZQBDYX")
                                {
                                    pdfGenerate.AddToCell2("ZQBDYX");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // ZQBDYX pairs the cgjydlf rate held in Sumsgqljj with the
                                    // bj_dianliangbiao sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumsgqljj.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(pdt, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "WSBJ")
                                {
                                    pdfGenerate.AddToCell2("WSBJ");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // WSBJ pairs the jsbgshf rate held in Sumglfglr with the ddje
                                    // sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglfglr.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumddje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "JCBJ")
                                {
                                    pdfGenerate.AddToCell2("JCBJ");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // JCBJ pairs the ghfwtf rate held in Sumglf_wtf with the ddjd
                                    // sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglf_wtf.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumddjd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "GHF")
                                {
                                    // The label is saved for the combined GHFBDYX row. That row
                                    // shows this entry's text only if the GHF row comes before
                                    // GHFBDYX in bmfmxdata; otherwise it shows the text left by an
                                    // earlier entry or call, or nothing.
                                    PrimaryLabel = dlm1.GetAttribute("jjxmmc").ToString();
                                    pdfGenerate.AddToCell2("GHF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // GHF pairs the ghfbdyb rate held in Sumglf_bdyb with the
                                    // gl_wtf sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglf_bdyb.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumgl_wtf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "GHFWTF")
                                {
                                    // Like PrimaryLabel, this is read by the GHFBDYX row and
                                    // depends on this row coming before it.
                                    SecondaryLabel = dlm1.GetAttribute("jjxmmc").ToString();
                                    pdfGenerate.AddToCell2("GHFWTF");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // GHFWTF pairs the ghfbdyx rate held in Sumglf_bdyx with the
                                    // gl_bdyb sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglf_bdyx.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumgl_bdyb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "GHFBDYB")
                                {
                                    // This is the third label read by the GHFBDYX row, under the
                                    // same ordering rule.
                                    TertiaryLabel = dlm1.GetAttribute("jjxmmc").ToString();
                                    pdfGenerate.AddToCell2("GHFBDYB");
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmc"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dlm1.GetAttribute("jjxmmb"), 1, 1);
                                    // GHFBDYB pairs the ghfqt rate held in Sumglf_qt with the
                                    // gl_bdyx sum.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Sumglf_qt.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumgl_bdyx, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }
                                else if (dlm1.GetAttribute("bdjedx") == "GHFBDYX")
                                {
                                    // The combined row makes five cell calls instead of six, and
                                    // its first call passes 1, 2. It is followed by the joined
                                    // label, a fixed "100" rate, the unscaled Sumgl_zj total and
                                    // yxbj. With labels A, B and C, the label cell reads A/B/C.
                                    pdfGenerate.AddToCell2("-", 1, 2);
                                    pdfGenerate.AddToCell2_Left(PrimaryLabel + "/" + SecondaryLabel + "/" + TertiaryLabel, 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("100"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sumgl_zj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(dl.GetAttribute("yxbj"));
                                }

                            }
                        }
                    }
                }
            }
            // The table is added once, after every entry has been processed, including when no
            // entry qualified and it has no cells.
            pdfGenerate.AddInSection(table, sectionInfo);

            pdfGenerate.NewSectionPage(sectionInfo);//下个章节是新的一页
        }
        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="O"></param>
        private static void setTable(PDFGenerate O)
        {
            // Sets size 9 and writes the six column headings, one per width in the table. The
            // number of headings must stay in step with the six cells each data row writes.
            // WriteCsfyjs calls this once per qualifying entry, after that entry's nine header
            // cells and before its cost rows.
            O.SetFont(PDFGenerate.DefaultFont, 9);
            O.AddToCell2("序号");
            O.AddToCell2("名称");
            O.AddToCell2("编制人");
            O.AddToCell2("证书编号");
            O.AddToCell2("联系电话");
            O.AddToCell2("有效报价");
        }
    }
}
