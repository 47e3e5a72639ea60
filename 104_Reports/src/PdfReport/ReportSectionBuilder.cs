/*
 * Builds one bid-report PDF. The public method picks the layout (standard, compact or covered),
 * and StrTableID picks between two table sets; any other ID returns without creating a file. Every
 * branch creates the file at Pgc.strPath through pdfGE, opens it, inserts the cover and end PDFs,
 * then usually loops over the unit nodes that Pgc returns: each unit is copied into Pgc.doc_temp,
 * gets a new Pgc.chap, is filled by table writers in a fixed order, then added as a chapter
 * followed by a new page. The writers receive only pdfGE and Pgc, so every Pgc field they read
 * must be set before they are called. Unit-price branches end by appending supplementary PDFs
 * named in Pgc fields, and each branch closes the PDF and stream in a finally block.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using CYNONEX.ZB;
using CYNONEX.TB;
using ElvaLio;
using Reporting.Sections;
using Reporting.Tables;
using Reporting.Notes;

namespace PdfReport
{ 
    /// <summary>
    /// Keeps only the progress receiver and a flag; all document state lives in the pdfGE and Pgc
    /// arguments, which each generation method changes as it runs.
    /// </summary>
    class ReportSectionBuilder
    {
        /// <summary>
        /// Receives every progress message, because WriteProcess forwards straight to it; it holds
        /// whatever the constructor was given.
        /// </summary>
        TELLANOCreate _beInvokeForm;
        /// <summary>
        /// Written by the constructor and SetEnabled, read back only by GetEnabled; none of the
        /// generation methods here checks it.
        /// </summary>
        private bool _IsOk;

        /// <summary>
        /// Clears both fields first, then stores the receiver and routes the initial flag through
        /// SetEnabled, so the flag is set the same way as any later change.
        /// </summary>
        public ReportSectionBuilder(TELLANOCreate beInvokeForm, bool tParam)
        {
            _beInvokeForm = null;
            _IsOk = false;

            _beInvokeForm = beInvokeForm;
            SetEnabled(tParam);
        }
        
        public bool GetEnabled()
        {
            return _IsOk;
        }
        public void SetEnabled(bool tOk)
        {
            _IsOk = tOk;
        }
        
        /// <summary>
        /// Standard layout. "SLQDZBDWGCB" either merges a ready PDF or builds one chapter per unit;
        /// "SLQDDJGCDWGCB" always builds unit-price chapters and then appends optional PDFs. Any
        /// exception reaches the caller only after the finally block has closed the document.
        /// </summary>
        public void GenerateStandardReport(string StrTableID, string strExtName, string strCoverContent, string strEndPdf, string strCoverPdf, PDFGenerate pdfGE, GlobalCache Pgc)
        {
            if (StrTableID == "SLQDZBDWGCB")
            {
                FileStream fs = null;
                try
                {
                    // Creates the output at Pgc.strPath and returns the stream through fs; fs
                    // starts as null so the finally block can tell whether there is a stream to
                    // close.
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    // A null writer means the target file could not be created; the throw still
                    // passes through the finally block, which calls ClosePdf on the unopened
                    // document.
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    // The document must be open before any InsertPDF, CreateChapter, AddInChapter
                    // or NewPage call below.
                    pdfGE.OpenPdf();
                    // If strExtName ends in ".pdf", that file itself is appended after the cover
                    // and end PDFs and no XML is read; "a.pdf" takes this branch, while "a.xml"
                    // builds chapters from the XML.
                    if (strExtName.EndsWith(".pdf"))
                    {
                        WriteProcess(30, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        WriteProcess(60, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strExtName, "正在添加目标文件....");
                    }
                    else
                    {
                        //单一工程PDF与标段PDF命名不相同，使用xml文件的单位名称做为PDF的名称
                        XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                        // The cover's 名称 and 编号 attributes become the name and number used for
                        // every chapter below. GetAttribute returns an empty string for a missing
                        // attribute. If no cover node is returned, the cast yields null and this
                        // call throws.
                        Pgc.strDwgcMC = ((XmlElement)nodeXM).GetAttribute("名称");
                        Pgc.strDwgcBH = ((XmlElement)nodeXM).GetAttribute("编号");
                        // Cover and end PDFs are inserted before the unit loop starts; their
                        // progress values are 60 and 100 before any chapter exists.
                        WriteProcess(60, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");
                        // Units whose 说明 attribute equals '需人工制作的章节xml' are left out by this query
                        // and get no chapter.
                        XmlNodeList nodes = Pgc.ReadNodes("/投标文件/单位工程表[@说明!='需人工制作的章节xml']");
                        // Each pass reloads Pgc.doc_temp from one unit's outer markup, replacing
                        // the previous unit, so the writers inside read only the current unit. An
                        // empty list gives a document with just the cover and end PDFs.
                        foreach (XmlElement node in nodes)
                        {
                            //节点的复制
                            Pgc.doc_temp.LoadXml(node.OuterXml);
                            // The chapter is titled with the cover number, and the bookmark joins
                            // number and name: number "01" with name "Main" gives "01[Main]". Both
                            // values come from the cover, so every unit in this branch gets the
                            // same title and bookmark.
                            Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                            //创建书签（创建章节）
                            Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";
                            //正在生成分部分项工程量清单...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(18d)), Pgc.strDwgcMC, "生成分部分项工程量清单");
                            FBFX_30.WriteFbfx(pdfGE, Pgc);

                            //正在生成措施项目费用表 1...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(36d)), Pgc.strDwgcMC, "生成措施项目费用表1");
                            Csxm1_30.WriteCsxm1(pdfGE, Pgc);
                            //正在生成其它项目费用表...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(44.99999999999999d)), Pgc.strDwgcMC, "生成其它项目费用表");
                            Qtxm_30.WriteQtxm(pdfGE, Pgc);

                            //正在生成规费计算程序...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "生成规费计算程序");
                            Lxgz_30.WriteJrg(pdfGE, Pgc);


                            //正在生成分包人材料用量汇总表(暂估部分)...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(63d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分)");
                            Zbgycl_30.WriteFbrCl(pdfGE, Pgc);

                            //正在生成分包人材料用量汇总表(暂估部分扩展形式)...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(72d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分扩展形式)");
                            Zbgyjx_30.WriteFbrCl(pdfGE, Pgc);

                            // The unit ends at 100, and the next unit starts again from 18,
                            // because the percentages are per step within a unit.
                            WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");


                            // The chapter joins the document only after all writers have filled
                            // Pgc.chap, and NewPage makes the next unit start on a fresh page.
                            pdfGE.AddInChapter(Pgc.chap, true);
                            pdfGE.NewPage();
                        }
                    }

                    // Last progress report, reached from both the merge branch and the chapter
                    // branch.
                    WriteProcess(100, "正在生成文件,请稍后....", "");
                }
                catch (Exception Eee)
                {
                    // Passes the caught exception on to the caller; the finally block still runs
                    // before the caller sees it.
                    throw (Eee);
                }
                finally
                {
                    // Runs on success and failure alike. ClosePdf comes before the stream is
                    // closed, and fs is still null if NewDocumentFor416 threw, so only a stream
                    // that was actually assigned gets closed.
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
                //生成单价工程的文件
            }
            else if (StrTableID == "SLQDDJGCDWGCB")
            {
                FileStream fs = null;
                try
                {
                    // Unit-price branch: same file creation and open check, but there is no ".pdf"
                    // merge case, so the cover node is always read.
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    pdfGE.OpenPdf();
                    // Same cover lookup as above, with the same result when no cover node comes
                    // back.
                    XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                    Pgc.strDwgcMC = ((XmlElement)nodeXM).GetAttribute("名称");
                    Pgc.strDwgcBH = ((XmlElement)nodeXM).GetAttribute("编号");
                    // Cover and end PDFs each report 100 before any unit is processed.
                    WriteProcess(100, "正在生成封面文件....", "");
                    pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");

                    WriteProcess(100, "正在生成封底文件....", "");
                    pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");
                       
                    // Same unit filter as the single-unit branch; each unit gets the cover-based
                    // chapter title and bookmark.
                    XmlNodeList nodes = Pgc.ReadNodes("/投标文件/单位工程表[@说明!='需人工制作的章节xml']");
                    foreach (XmlElement node in nodes)
                    {
                        //节点的复制
                        Pgc.doc_temp.LoadXml(node.OuterXml);
                        Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                        //创建书签（创建章节）
                        Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";

                        // Each step sends a fixed value: 3 here, then 6, 12, 15, 18, 24, 33, 45,
                        // 39 and 42 for the writers that follow, before the optional sections.
                        WriteProcess(Convert.ToInt32(Math.Ceiling(3d)), Pgc.strDwgcMC, "生成封面目录");
                        Gcxmzjb_30.WriteGcxmzjb(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "生成建筑工程量清单项目计价表");
                        tFbfx_30.WriteFbfx(pdfGE, Pgc);

                        //正在生成措施项目费用表 1...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(12d)), Pgc.strDwgcMC, "生成措施项目费用表1");
                        tCsxm_30.WriteCsxm1(pdfGE, Pgc);
                        //正在生成其它项目费用表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(15d)), Pgc.strDwgcMC, "生成其它项目费用表");
                        tQtxm_30.WriteQtxm(pdfGE, Pgc);

                        //正在生成规费计算程序...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(18d)), Pgc.strDwgcMC, "生成规费计算程序");
                        tLxgz_30.WriteJrg(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(24d)), Pgc.strDwgcMC, "正在生成结构设计参数表");
                        tQdhz_30.WriteFbfx(pdfGE, Pgc);

                        // Math.Ceiling turns 32.99999999999999 into 33.
                        WriteProcess(Convert.ToInt32(Math.Ceiling(32.99999999999999d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(未计价材料汇总表文件)");
                        tQcfl_30.WriteQcfl(pdfGE, Pgc);

                        //正在生成工程量调整计价表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(44.99999999999999d)), Pgc.strDwgcMC, "生成工程量调整计价表");
                        tTbrcg_30.WriteTbrcg(pdfGE, Pgc);

                        //正在生成发包人人材机表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "生成发包人人材机表");
                        tZbgycl_30.WriteFbrCl(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分扩展形式)");
                        tZbgyjx_30.WriteFbrCl(pdfGE, Pgc);
                        //清单设计说明书
                        if (string.IsNullOrEmpty(Pgc.Tgsjcldjjsb))
                        {
                            // The design-notes section is generated for each unit only when
                            // Pgc.Tgsjcldjjsb is null or empty; when it holds a value, that file
                            // is appended once after the loop instead.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(36d)), Pgc.strDwgcMC, "清单设计说明书文件");
                            DesignNotesSection.WriteDesignNotes(pdfGE, Pgc);
                        }
                        if (string.IsNullOrEmpty(Pgc.TbrZbSgJx))
                        {
                            // Same rule for Pgc.TbrZbSgJx: empty means the writer runs for each
                            // unit, a value means that file is appended after the loop.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(48d)), Pgc.strDwgcMC, "生成投标人清单报价说明...");
                            tTbgyjx_30.WriteTbgyjx(pdfGE, Pgc);
                        }
                        if (string.IsNullOrEmpty(Pgc.Gcdjjs))
                        {
                            // Same rule for Pgc.Gcdjjs; both writers in this block run back to
                            // back and both report 54.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_7662");
                            tJzgcdjQd_30.WriteJzgcdj12(pdfGE, Pgc);
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_7368");
                            tJzgcdj12_30.WriteJzgcdj12(pdfGE, Pgc);
                        }

                        WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");


                        // The chapter is added and a new page started only after all the optional
                        // sections have been written for this unit.
                        pdfGE.AddInChapter(Pgc.chap, true);
                        pdfGE.NewPage();
                    }
                    // After all unit chapters, optional files are appended in a fixed order, each
                    // only when its Pgc field differs from "": TbrDFSS, TbrHNT, ZbrTgsgJx,
                    // TbrZbSgJx, ZjxmFl, Gcdjjs, RgfDjhzb, Tgsjcldjjsb.
                    if (Pgc.TbrDFSS != "")
                    {
                        WriteProcess(100, "正在添加未计价材料汇总存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrDFSS, "正在添加未计价材料汇总存档文件");
                    }
                    if (Pgc.TbrHNT != "")
                    {
                        WriteProcess(100, "正在添加供货计价存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrHNT, "正在添加供货计价存档文件");
                    }
                    //暂估价格工程量清单标段计价
                    if (Pgc.ZbrTgsgJx != "")
                    {
                        WriteProcess(100, "正在添加暂估价格工程量清单标段计价文件", "");
                        pdfGE.InsertPDF(Pgc.ZbrTgsgJx, "正在添加暂估价格工程量清单标段计价文件");
                    }
                    if (Pgc.TbrZbSgJx != "")
                    {
                        WriteProcess(100, "生成投标人清单报价说明...", "");
                        pdfGE.InsertPDF(Pgc.TbrZbSgJx, "生成投标人清单报价说明...");
                    }
                    //添加甲方甲供材料签名表
                    if (Pgc.ZjxmFl != "")
                    {
                        WriteProcess(100, "正在添加甲供材料签名表文件", "");
                        pdfGE.InsertPDF(Pgc.ZjxmFl, "正在添加甲供材料签名表文件");
                    }
                    //添加暂定工程量与计价表
                    if (Pgc.Gcdjjs != "")
                    {
                        WriteProcess(100, "正在添加暂定工程量计价表", "");
                        pdfGE.InsertPDF(Pgc.Gcdjjs, "正在添加暂定工程量计价表");
                    }
                    //项目部人员单价表
                    if (Pgc.RgfDjhzb != "")
                    {
                        WriteProcess(100, "正在添加项目部人员单价表", "");
                        pdfGE.InsertPDF(Pgc.RgfDjhzb, "正在添加项目部人员单价表");
                    }
                    if (Pgc.Tgsjcldjjsb != "")
                    {
                        WriteProcess(100, "清单设计说明书文件", "");
                        pdfGE.InsertPDF(Pgc.Tgsjcldjjsb, "清单设计说明书文件");
                    }

                    // Final progress report for the unit-price branch, after all appended files.
                    WriteProcess(100, "正在生成文件,请稍后....", "");
                }
                catch (Exception Eee)
                {
                    throw (Eee);
                }
                finally
                {
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
        }
        
        /// <summary>
        /// Compact layout. File handling and branch choice are the same as in
        /// GenerateStandardReport, but the chapter number comes from the cover's 名称 attribute, and
        /// the chapter name and Pgc.strXMMC are read from each unit node, so bookmarks change from
        /// unit to unit.
        /// </summary>
        public void GenerateCompactReport(string StrTableID, string strExtName, string strCoverContent, string strEndPdf, string strCoverPdf, PDFGenerate pdfGE, GlobalCache Pgc)
        {
            if (StrTableID == "SLQDZBDWGCB")
            {
                FileStream fs = null;
                try
                {
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    pdfGE.OpenPdf();
                    // Same merge case as the standard layout: a strExtName ending in ".pdf" is
                    // appended after the cover and end PDFs, and no XML is read.
                    if (strExtName.EndsWith(".pdf"))
                    {
                        WriteProcess(30, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        WriteProcess(60, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strExtName, "正在添加目标文件....");
                    }
                    else
                    {
                        // Here the cover and end PDFs are inserted before the cover node is read,
                        // so a missing cover node fails only after both have gone in.
                        WriteProcess(60, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");

                        XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                        XmlElement elementXM = (XmlElement)nodeXM;
                        // Pgc.strDwgcBH is filled from the cover's 名称 attribute, not 编号, and
                        // becomes every chapter's title.
                        Pgc.strDwgcBH = elementXM.GetAttribute("名称");
                        XmlNodeList nodes = Pgc.ReadNodes("/投标文件/单位工程表[@说明!='需人工制作的章节xml']");
                        foreach (XmlElement node in nodes)
                        {
                            // Both values are read from the unit element before it is copied. The
                            // bookmark becomes "<cover name>[<unit value>]", and a missing
                            // attribute yields an empty part, such as "Cover[]".
                            Pgc.strDwgcMC = node.GetAttribute("UNREADABLE_14710");
                            Pgc.strXMMC = node.GetAttribute("UNREADABLE_115390");
                            //节点的复制
                            Pgc.doc_temp.LoadXml(node.OuterXml);
                            // The title stays the same for all units, while the bookmark set next
                            // uses the per-unit name.
                            Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                            //创建书签（创建章节）
                            Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";
                            WriteProcess(Convert.ToInt32(Math.Ceiling(3d)), Pgc.strDwgcMC, "生成封面目录");
                            Dwhz_31.WriteDwhz(pdfGE, Pgc);

                            // These three writers all report 6, so the progress value repeats
                            // rather than advancing between them.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "结构设计参数表");
                            JzFbfx_31.WriteFbfx(pdfGE, Pgc);

                            WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "安装设计参数表");
                            AzFbfx_31.WriteFbfx(pdfGE, Pgc);

                            WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "零星设计参数表");
                            LsgcFbfx_31.WriteFbfx(pdfGE, Pgc);
                            //正在生成，发包人人材机表...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "生成发包人人材机表");
                            Zbgycl_31.WriteFbrCl(pdfGE, Pgc);

                            //正在生成，承包人人材机表...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "正在添加暂估价格工程量清单标段计价文件");
                            Zbgyjx_31.WriteFbrCl(pdfGE, Pgc);

                            // Each unit ends at 100 before its chapter is added and a new page
                            // started.
                            WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");

                            pdfGE.AddInChapter(Pgc.chap, true);
                            pdfGE.NewPage();
                        }
                    }

                    WriteProcess(100, "正在生成文件,请稍后....", "");
                }
                catch (Exception Eee)
                {
                    throw (Eee);
                }
                finally
                {
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
                //生成单价工程的文件
            }
            else if (StrTableID == "SLQDDJGCDWGCB")
            {

                FileStream fs = null;
                try
                {
                    // Unit-price compact branch: it always builds chapters, with no ".pdf" merge
                    // case.
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    pdfGE.OpenPdf();

                    // Cover and end PDFs are inserted and reported at 100 before the cover node is
                    // read.
                    WriteProcess(100, "正在生成封面文件....", "");
                    pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                    WriteProcess(100, "正在生成封底文件....", "");
                    pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");

                    XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                    XmlElement elementXM = (XmlElement)nodeXM;
                    // As in the single-unit branch, the cover's 名称 attribute becomes the title
                    // shared by all chapters.
                    Pgc.strDwgcBH = elementXM.GetAttribute("名称");

                    XmlNodeList nodes = Pgc.ReadNodes("/投标文件/单位工程表[@说明!='需人工制作的章节xml']");
                    foreach (XmlElement node in nodes)
                    {
                        Pgc.strDwgcMC = node.GetAttribute("UNREADABLE_14710");
                        Pgc.strXMMC = node.GetAttribute("UNREADABLE_115390");
                        //节点的复制
                        Pgc.doc_temp.LoadXml(node.OuterXml);
                        Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                        //创建书签（创建章节）
                        Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";

                        // Builds a lookup over nodes selected from the current unit's doc_temp,
                        // keyed by one attribute. It is rebuilt for every unit and passed to the
                        // four writers in the Gcdjjs block below.
                        XmlNodeList itemNodes = Pgc.doc_temp.SelectNodes("UNREADABLE_9252");
                        Dictionary<string, XmlNode> itemMap = new Dictionary<string, XmlNode>();
                        XmlNode rgdjNode;
                        foreach (XmlNode itemNode in itemNodes)
                        {
                            XmlElement itemElement = (XmlElement)itemNode;
                            // The ContainsKey check keeps Dictionary.Add from throwing on a
                            // repeated key, so the first node for each key wins: keys A, B, A
                            // leave two entries, with the first A node. A node without the
                            // attribute is keyed by the empty string.
                            if (!itemMap.ContainsKey(itemElement.GetAttribute("UNREADABLE_3190")))
                                itemMap.Add(itemElement.GetAttribute("UNREADABLE_3190"), itemNode);
                        }

                        // The summary and table writers run before any optional section;
                        // percentages here are fixed per step (3, then several at 6).
                        WriteProcess(Convert.ToInt32(Math.Ceiling(3d)), Pgc.strDwgcMC, "生成封面目录");
                        tDwhz_31.WriteDwhz(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "结构设计参数表");
                        tJzFbfx_31.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "安装设计参数表");
                        tAzFbfx_31.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "零星设计参数表");
                        tLsgcFbfx_31.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "UNREADABLE_7016");
                        tJzdjhz_31.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "UNREADABLE_5146");
                        tAzdjhz_31.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "UNREADABLE_7804");
                        tLsgchz_31.WriteFbfx(pdfGE, Pgc);

                        // These four writers run only when Pgc.Gcdjjs is null or empty, each with
                        // this unit's item map; otherwise the Gcdjjs file is appended after the
                        // loop.
                        if (string.IsNullOrEmpty(Pgc.Gcdjjs))
                        {
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_7744");
                            tJzgcdjQd_31.WriteJzgcdj(pdfGE, Pgc, itemMap);
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_6306");
                            tAzgcdjQd_31.WriteJzgcdj(pdfGE, Pgc, itemMap);
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_7774");
                            tJzgcdjQd_31DE.WriteJzgcdj(pdfGE, Pgc, itemMap);
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "UNREADABLE_4332");
                            tAzgcdjQd_31DE.WriteJzgcdj(pdfGE, Pgc, itemMap);
                        }

                        // These writers run for every unit regardless of the Pgc file fields, in
                        // the order 33, 18, 42, 42, 42.
                        WriteProcess(Convert.ToInt32(Math.Ceiling(32.99999999999999d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(未计价材料汇总表文件)");
                        tQcfl_31.WriteQcfl(pdfGE, Pgc);

                        //正在生成规费计算程序...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(18d)), Pgc.strDwgcMC, "生成规费计算程序");
                        tLxgz_31.WriteJrg(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "正在添加项目部人员单价表");
                        tRgdjhz_31.WriteRgdjhz(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "UNREADABLE_11140");
                        tZycl_31.WriteZycl(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "UNREADABLE_8900");
                        tQtcl_31.WriteQtcl(pdfGE, Pgc);
                        //清单设计说明书
                        if (string.IsNullOrEmpty(Pgc.Tgsjcldjjsb))
                        {
                            // The item section is generated for each unit only when
                            // Pgc.Tgsjcldjjsb is null or empty; a value means that file is
                            // appended after the loop instead.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(36d)), Pgc.strDwgcMC, "清单设计说明书文件");
                            ItemListSection.WriteItemSection(pdfGE, Pgc);
                        }

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "UNREADABLE_10426");
                        // This writer has no condition and runs for every unit.
                        tTbrdfs_31.WriteTbrdfs(pdfGE, Pgc);

                        if (string.IsNullOrEmpty(Pgc.TbrZbSgJx))
                        {
                            // Runs for each unit only when Pgc.TbrZbSgJx is null or empty;
                            // otherwise that file is appended after the loop.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(48d)), Pgc.strDwgcMC, "UNREADABLE_10062");
                            tTbgyjx_31.WriteTbgyjx(pdfGE, Pgc);
                        }

                        //正在生成发包人人材机表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "生成发包人人材机表");
                        tZbgycl_31.WriteFbrCl(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "正在添加暂估价格工程量清单标段计价文件");
                        tZbgyjx_31.WriteFbrCl(pdfGE, Pgc);

                        // Queried from doc_temp after it was loaded for this unit, so a node found
                        // for an earlier unit cannot carry over; the optional writer runs only
                        // when the current unit yields a node.
                        rgdjNode = Pgc.doc_temp.SelectSingleNode("UNREADABLE_9388");
                        if (rgdjNode != null)
                        {
                            WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "UNREADABLE_9366");
                            tRgdj_31.WriteRgdj(pdfGE, Pgc);
                        }

                        WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");


                        // The chapter is added and a new page started only after all writers,
                        // including the optional one, have run for this unit.
                        pdfGE.AddInChapter(Pgc.chap, true);
                        pdfGE.NewPage();
                    }
                    // Same fixed order of appended files as the other unit-price branches, each
                    // only when its field is not "".
                    if (Pgc.TbrDFSS != "")
                    {
                        WriteProcess(100, "正在添加未计价材料汇总存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrDFSS, "正在添加未计价材料汇总存档文件");
                    }
                    if (Pgc.TbrHNT != "")
                    {
                        WriteProcess(100, "正在添加供货计价存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrHNT, "正在添加供货计价存档文件");
                    }
                    //暂估价格工程量清单标段计价
                    if (Pgc.ZbrTgsgJx != "")
                    {
                        WriteProcess(100, "正在添加暂估价格工程量清单标段计价文件", "");
                        pdfGE.InsertPDF(Pgc.ZbrTgsgJx, "正在添加暂估价格工程量清单标段计价文件");
                    }
                    if (Pgc.TbrZbSgJx != "")
                    {
                        WriteProcess(100, "生成投标人清单报价说明...", "");
                        pdfGE.InsertPDF(Pgc.TbrZbSgJx, "生成投标人清单报价说明...");
                    }
                    //添加甲方甲供材料签名表
                    if (Pgc.ZjxmFl != "")
                    {
                        WriteProcess(100, "正在添加甲供材料签名表文件", "");
                        pdfGE.InsertPDF(Pgc.ZjxmFl, "正在添加甲供材料签名表文件");
                    }
                    //添加暂定工程量与计价表
                    if (Pgc.Gcdjjs != "")
                    {
                        WriteProcess(100, "正在添加暂定工程量计价表", "");
                        pdfGE.InsertPDF(Pgc.Gcdjjs, "正在添加暂定工程量计价表");
                    }
                    //项目部人员单价表
                    if (Pgc.RgfDjhzb != "")
                    {
                        WriteProcess(100, "正在添加项目部人员单价表", "");
                        pdfGE.InsertPDF(Pgc.RgfDjhzb, "正在添加项目部人员单价表");
                    }
                    if (Pgc.Tgsjcldjjsb != "")
                    {
                        WriteProcess(100, "清单设计说明书文件", "");
                        pdfGE.InsertPDF(Pgc.Tgsjcldjjsb, "清单设计说明书文件");
                    }
                }
                catch (Exception Eee)
                {
                    throw (Eee);
                }
                finally
                {
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }

            }
        }
        
        /// <summary>
        /// Covered layout. The single-unit branch writes a generated cover before the cover PDF and
        /// reads units from under 招标项目. The unit-price branch writes a generated cover, inserts the
        /// cover and end PDFs, then a summary, and only then the chapters.
        /// </summary>
        public void GenerateCoveredReport(string StrTableID, string strExtName, string strCoverContent, string strEndPdf, string strCoverPdf, PDFGenerate pdfGE, GlobalCache Pgc)
        {
            if (StrTableID == "SLQDZBDWGCB")
            {
                FileStream fs = null;
                try
                {
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    pdfGE.OpenPdf();

                    // Same merge case as the other layouts: a ".pdf" strExtName is appended after
                    // the cover and end PDFs, and no XML is read.
                    if (strExtName.EndsWith(".pdf"))
                    {
                        WriteProcess(30, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        WriteProcess(60, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strExtName, "正在添加目标文件....");
                    }
                    else
                    {
                        //单一工程PDF与标段PDF命名不相同，使用xml文件的单位名称做为PDF的名称
                        XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                        // Pgc.strXMMC and Pgc.strDwgcMC both take the cover's 名称, and strDwgcBH
                        // takes 编号. These must be set before Cover.WriteCover, which gets only
                        // pdfGE and Pgc.
                        Pgc.strXMMC = ((XmlElement)nodeXM).GetAttribute("名称");
                        Pgc.strDwgcMC = ((XmlElement)nodeXM).GetAttribute("名称");
                        Pgc.strDwgcBH = ((XmlElement)nodeXM).GetAttribute("编号");

                        WriteProcess(20, "正在生成封面文件....", "");
                        // The generated cover is written before the cover PDF is inserted.
                        Cover.WriteCover(pdfGE, Pgc);


                        WriteProcess(60, "正在生成封面文件....", "");
                        pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                        WriteProcess(100, "正在生成封底文件....", "");
                        pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");


                        // Units are read from under 招标项目 here, while the standard and compact
                        // layouts read them directly under 投标文件.
                        XmlNodeList nodes = Pgc.ReadNodes("/投标文件/招标项目/单位工程表[@说明!='需人工制作的章节xml']");
                        foreach (XmlElement node in nodes)
                        {
                            //节点的复制
                            Pgc.doc_temp.LoadXml(node.OuterXml);
                            Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                            //创建书签（创建章节）
                            Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";
                            //正在生成措施项目费用表 1
                            WriteProcess(Convert.ToInt32(Math.Ceiling(36d)), Pgc.strDwgcMC, "生成措施项目费用表1");
                            // The writers run in a different order from the standard layout:
                            // measures first at 36, then the item list at 18, fees at 54, other
                            // items at 45, and the two material tables at 63 and 72.
                            Csxm1.WriteCsxm1(pdfGE, Pgc);
                            //正在生成分部分项工程量清单...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(18d)), Pgc.strDwgcMC, "生成分部分项工程量清单");
                            FBFX.WriteFbfx(pdfGE, Pgc);
                            //正在生成规费计算程序...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "生成规费计算程序");
                            Lxgz.WriteJrg(pdfGE, Pgc);
                            //正在生成其它项目费用表...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(44.99999999999999d)), Pgc.strDwgcMC, "生成其它项目费用表");
                            Qtxm.WriteQtxm(pdfGE, Pgc);
                            //正在生成分包人材料用量汇总表(暂估部分)...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(63d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分)");
                            Zbgycl.WriteFbrCl(pdfGE, Pgc);

                            //正在生成分包人材料用量汇总表(暂估部分扩展形式)...
                            WriteProcess(Convert.ToInt32(Math.Ceiling(72d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分扩展形式)");
                            Zbgyjx.WriteFbrCl(pdfGE, Pgc);

                            WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");

                            // The chapter is added and a new page started after the last writer;
                            // the title and bookmark are the same for every unit, as in the
                            // standard layout.
                            pdfGE.AddInChapter(Pgc.chap, true);
                            pdfGE.NewPage();
                        }
                    }

                    WriteProcess(100, "正在生成文件,请稍后....", "");
                }
                catch (Exception Eee)
                {
                    throw (Eee);
                }
                finally
                {
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
                //生成单价工程的文件
            }
            else if (StrTableID == "SLQDDJGCDWGCB")
            {

                FileStream fs = null;
                try
                {
                    // Unit-price covered branch: always builds chapters, with no ".pdf" merge
                    // case.
                    pdfGE.NewDocumentFor416(Pgc.strPath, out fs);
                    if (pdfGE.Pdfwriter == null)
                        throw (new Exception("创建目标文件失败！"));
                    pdfGE.OpenPdf();

                    XmlNode nodeXM = Pgc.ReadNode("/投标文件/封面[单位名称!='']");
                    // Same cover fields as the single-unit covered branch, read before anything is
                    // written.
                    Pgc.strXMMC = ((XmlElement)nodeXM).GetAttribute("名称");
                    Pgc.strDwgcMC = ((XmlElement)nodeXM).GetAttribute("名称");
                    Pgc.strDwgcBH = ((XmlElement)nodeXM).GetAttribute("编号");
                    // An empty Pgc.strDXGCMC falls back to the cover name just read; a value
                    // already set is kept. This happens before tCover.WriteCover and the later
                    // writers read Pgc.
                    if (Pgc.strDXGCMC == "")
                    {
                        Pgc.strDXGCMC = Pgc.strXMMC;
                    }

                    // The unit list is fetched here, but the loop uses it only after the covers,
                    // the cover and end PDFs, and the summary have been written.
                    XmlNodeList nodes = Pgc.ReadNodes("/投标文件/招标项目/单位工程表[@说明!='需人工制作的章节xml']");
                    //正在生成封面...
                    WriteProcess(100, "正在生成封面", "");
                    // The generated cover comes first, then the cover and end PDFs, then the
                    // summary from Zongjia.WriteCover.
                    tCover.WriteCover(pdfGE, Pgc);

                    WriteProcess(100, "正在生成封面文件....", "");
                    pdfGE.InsertPDF(strCoverPdf, "正在添加封面文件....");
                    WriteProcess(100, "正在生成封底文件....", "");
                    pdfGE.InsertPDF(strEndPdf, "正在添加封底文件....");

                    //正在生成封面汇总表...
                    WriteProcess(100, "正在生成封面汇总表", "");
                    // The summary is written once for the whole document, before any unit chapter.
                    Zongjia.WriteCover(pdfGE, Pgc);

                    foreach (XmlElement node in nodes)
                    {
                        //节点的复制
                        Pgc.doc_temp.LoadXml(node.OuterXml);
                        Pgc.chap = pdfGE.CreateChapter(Pgc.strDwgcBH);
                        //创建书签（创建章节）
                        Pgc.chap.BookmarkTitle = Pgc.strDwgcBH + "[" + Pgc.strDwgcMC + "]";


                        // Writers in this layout run in the order 24, 6, 12, 15, 18, 3, 33, 39,
                        // 42, 45 before the optional sections.
                        WriteProcess(Convert.ToInt32(Math.Ceiling(24d)), Pgc.strDwgcMC, "正在生成结构设计参数表");
                        tQdhz.WriteFbfx(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(6d)), Pgc.strDwgcMC, "生成建筑工程量清单项目计价表");
                        tFbfx.WriteFbfx(pdfGE, Pgc);

                        //正在生成措施项目费用表 1...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(12d)), Pgc.strDwgcMC, "生成措施项目费用表1");
                        tCsxm.WriteCsxm1(pdfGE, Pgc);
                        //正在生成其它项目费用表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(15d)), Pgc.strDwgcMC, "生成其它项目费用表");
                        tQtxm.WriteQtxm(pdfGE, Pgc);

                        //正在生成规费计算程序...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(18d)), Pgc.strDwgcMC, "生成规费计算程序");
                        tLxgz.WriteJrg(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(3d)), Pgc.strDwgcMC, "生成封面目录");
                        Gcxmzjb.WriteGcxmzjb(pdfGE, Pgc);

                        //正在生成分包人材料用量汇总表(未计价材料汇总表文件)...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(32.99999999999999d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(未计价材料汇总表文件)");
                        tQcfl.WriteQcfl(pdfGE, Pgc);

                        //正在生成发包人人材机表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(39d)), Pgc.strDwgcMC, "生成发包人人材机表");
                        tZbgycl.WriteFbrCl(pdfGE, Pgc);

                        WriteProcess(Convert.ToInt32(Math.Ceiling(42d)), Pgc.strDwgcMC, "生成分包人材料用量汇总表(暂估部分扩展形式)");
                        tZbgyjx.WriteFbrCl(pdfGE, Pgc);

                        //正在生成工程量调整计价表...
                        WriteProcess(Convert.ToInt32(Math.Ceiling(44.99999999999999d)), Pgc.strDwgcMC, "生成工程量调整计价表");
                        tTbrcg.WriteTbrcg(pdfGE, Pgc);

                        // Runs for each unit only when Pgc.Gcdjjs is null or empty; otherwise that
                        // file is appended after the loop.
                        if (string.IsNullOrEmpty(Pgc.Gcdjjs))
                        {
                            WriteProcess(Convert.ToInt32(Math.Ceiling(54d)), Pgc.strDwgcMC, "正在添加暂定工程量计价表");
                            tJzgcdj12.WriteJzgcdj12(pdfGE, Pgc);
                        }
                        //清单设计说明书
                        if (string.IsNullOrEmpty(Pgc.Tgsjcldjjsb))
                        {
                            // Runs for each unit only when Pgc.Tgsjcldjjsb is null or empty; a
                            // value is appended as a file after the loop instead.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(36d)), Pgc.strDwgcMC, "清单设计说明书文件");
                            DrawingSummarySection.WriteDrawingSection(pdfGE, Pgc);
                        }
                        //正在生成，投标人清单报价说明...
                        if (string.IsNullOrEmpty(Pgc.TbrZbSgJx))
                        {
                            // Runs for each unit only when Pgc.TbrZbSgJx is null or empty; a value
                            // is appended as a file after the loop instead.
                            WriteProcess(Convert.ToInt32(Math.Ceiling(48d)), Pgc.strDwgcMC, "生成投标人清单报价说明...");
                            tTbgyjx.WriteTbgyjx(pdfGE, Pgc);
                        }

                        WriteProcess(100, Pgc.strDwgcMC, "正在生成,请稍后....");


                        pdfGE.AddInChapter(Pgc.chap, true);
                        pdfGE.NewPage();
                    }
                    // Same fixed order of appended files as the other unit-price branches, each
                    // only when its field is not "".
                    if (Pgc.TbrDFSS != "")
                    {
                        WriteProcess(100, "正在添加未计价材料汇总存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrDFSS, "正在添加未计价材料汇总存档文件");
                    }
                    if (Pgc.TbrHNT != "")
                    {
                        WriteProcess(100, "正在添加供货计价存档文件", "");
                        pdfGE.InsertPDF(Pgc.TbrHNT, "正在添加供货计价存档文件");
                    }
                    //暂估价格工程量清单标段计价
                    if (Pgc.ZbrTgsgJx != "")
                    {
                        WriteProcess(100, "正在添加暂估价格工程量清单标段计价文件", "");
                        pdfGE.InsertPDF(Pgc.ZbrTgsgJx, "正在添加暂估价格工程量清单标段计价文件");
                    }
                    if (Pgc.TbrZbSgJx != "")
                    {
                        WriteProcess(100, "生成投标人清单报价说明...", "");
                        pdfGE.InsertPDF(Pgc.TbrZbSgJx, "生成投标人清单报价说明...");
                    }
                    //添加甲方甲供材料签名表
                    if (Pgc.ZjxmFl != "")
                    {
                        WriteProcess(100, "正在添加甲供材料签名表文件", "");
                        pdfGE.InsertPDF(Pgc.ZjxmFl, "正在添加甲供材料签名表文件");
                    }
                    //添加暂定工程量与计价表
                    if (Pgc.Gcdjjs != "")
                    {
                        WriteProcess(100, "正在添加暂定工程量计价表", "");
                        pdfGE.InsertPDF(Pgc.Gcdjjs, "正在添加暂定工程量计价表");
                    }
                    //项目部人员单价表
                    if (Pgc.RgfDjhzb != "")
                    {
                        WriteProcess(100, "正在添加项目部人员单价表", "");
                        pdfGE.InsertPDF(Pgc.RgfDjhzb, "正在添加项目部人员单价表");
                    }
                    if (Pgc.Tgsjcldjjsb != "")
                    {
                        WriteProcess(100, "清单设计说明书文件", "");
                        pdfGE.InsertPDF(Pgc.Tgsjcldjjsb, "清单设计说明书文件");
                    }

                    WriteProcess(100, "正在生成文件,请稍后....", "");
                }
                catch (Exception Eee)
                {
                    throw (Eee);
                }
                finally
                {
                    // Closes the document and then any assigned stream, whether the build
                    // succeeded or threw.
                    pdfGE.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }

            }
        }
        
        /// <summary>
        /// Forwards the percentage, main text and detail text to the form unchanged. In unit steps
        /// the main text is the unit name and the detail the step label; document-level steps pass
        /// an empty detail.
        /// </summary>
        private void WriteProcess(int intParam,string strParam,string strXbMuShengchengZhong)
        {
            _beInvokeForm.WriteProcess(intParam, strParam, strXbMuShengchengZhong);
        }
    }

}
