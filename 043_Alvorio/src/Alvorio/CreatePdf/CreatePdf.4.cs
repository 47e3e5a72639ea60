/*
 * Computes MD5 digests of files and prepares a unit project's report data in place. The
 * preparation gathers resource rows by id, copies fee fields between rows, fills item names, links
 * each resource row to its summary row, and totals item costs. Initial_QdDeRcj changes the DicData
 * dictionaries, Children lists and ClRef links of rows inside the ReportData it receives. Each
 * optional step runs only when the first row of the relevant list carries a certain key. The
 * logger field must be set before that method runs, and its boolean result reports whether every
 * collected resource id found a summary row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using DataBaseInterFace;
/// <summary>
/// 专门生成PDF的类库，以免主程序代码臃肿
/// 以及方便其他程序调用
/// </summary>
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        #region GetMD5HashFromFile
        /// <summary>
        /// Initial_QdDeRcj calls WriteLog on this field at its end, so it must be assigned before
        /// that method runs whenever any resource id is left unmatched.
        /// </summary>
        ClassLog logger = null;
        /// <summary>
        /// Returns the MD5 of the whole file as lowercase hex, two digits per byte, so the 16-byte
        /// digest becomes a 32-character string.
        /// </summary>
        public static String GetMD5HashFromFile(string fileName)
        {
            // The file is opened outside the try block, so a missing or locked file raises the
            // FileStream exception unchanged instead of the wrapped message below.
            FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // ComputeHash reads the stream from its current position, which is the start here
                // because the stream was just opened.
                Byte[] retVal = md5.ComputeHash(file);
                StringBuilder md5CodeSb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    md5CodeSb.Append(retVal[i].ToString("x2"));//返回加密后的十六进制字符串
                }
                return md5CodeSb.ToString();
            }
            catch (Exception ex)
            {
                // The new exception carries only the prefixed message text, not the original
                // exception as an inner exception.
                throw new Exception("GetMD5HashFromFile Error" + ex.Message);
            }
            finally
            {
                // The stream is closed on success and on failure alike.
                file.Close();
            }
        }
        #endregion

        #region Initia
        /// <summary>
        /// Returns true only when every resource row collected from items, children, summary
        /// children and QUANLI rows is linked to a summary row by RcjId. If nothing was collected,
        /// it returns true.
        /// </summary>
        protected virtual bool Initial_QdDeRcj(DataBaseInterFace.Model.ReportData dwgc)
        {
            // The project-level summary list replaces the unit's own list only when its first row
            // carries "ljamjjglf_sygz". Otherwise the unit keeps the list it already had.
            List<DataBaseInterFace.Model.QingBiaoData> ListRcjhzMx = dwgc.xmParent.xmdw.ListRcjhzMx.ToList();
            if (ListRcjhzMx.Count > 0 && ListRcjhzMx[0].DicData.ContainsKey("ljamjjglf_sygz"))
            {
                dwgc.ListRcjhzMx = ListRcjhzMx;
            }
            //循环工程存储人材机，方便查找单价及费用
            Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>> DicRcjRef = new Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>>();
            // Union drops repeated item objects, so an item found in both ListFbfx and ListCsxm is
            // scanned once. Only XIANG rows are walked. Their own resources and the resources of
            // their direct children are grouped by RcjId, and one id can collect many rows.
            foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData rcj in qb.ListRcj)
                {
                    if (!DicRcjRef.ContainsKey(rcj.RcjId))
                    {
                        DicRcjRef.Add(rcj.RcjId, new List<DataBaseInterFace.Model.QingBiaoData>());
                    }
                    DicRcjRef[rcj.RcjId].Add(rcj);
                }
                foreach (DataBaseInterFace.Model.QingBiaoData rcj in qb.Children)
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData rcj2 in rcj.ListRcj)
                    {
                        if (!DicRcjRef.ContainsKey(rcj2.RcjId))
                        {
                            DicRcjRef.Add(rcj2.RcjId, new List<DataBaseInterFace.Model.QingBiaoData>());
                        }
                        DicRcjRef[rcj2.RcjId].Add(rcj2);
                    }
                }
            }
            // Children of summary rows join the same id groups only when the first summary row
            // carries "gyhz_bh".
            if (dwgc.ListRcjhzMx.Count > 0 && dwgc.ListRcjhzMx[0].DicData.ContainsKey("gyhz_bh"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData rcj in dwgc.ListRcjhzMx)
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData rcj2 in rcj.Children)
                    {
                        if (!DicRcjRef.ContainsKey(rcj2.RcjId))
                        {
                            DicRcjRef.Add(rcj2.RcjId, new List<DataBaseInterFace.Model.QingBiaoData>());
                        }
                        DicRcjRef[rcj2.RcjId].Add(rcj2);
                    }
                }
            }
            // QUANLI rows of ListQtxmEx are grouped by their own RcjId, so they also receive ClRef
            // in the linking loop further down.
            foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.QUANLI))
            {
                if (!DicRcjRef.ContainsKey(qb.RcjId))
                {
                    DicRcjRef.Add(qb.RcjId, new List<DataBaseInterFace.Model.QingBiaoData>());
                }
                DicRcjRef[qb.RcjId].Add(qb);
            }
            //2013.11.27 保存清单对应的关联费用行
            List<DataBaseInterFace.Model.QingBiaoData> qdFyhs = dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.RENGONG).ToList();
            // This runs only when the first RENGONG row has "gljrcj_ckzd_other". Every RENGONG row
            // then needs all six keys read below, or the indexer throws KeyNotFoundException.
            if (qdFyhs.Count > 0 && qdFyhs[0].DicData.ContainsKey("gljrcj_ckzd_other"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData fyhs in dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.RENGONG))
                {
                    if (DicRcjRef.ContainsKey(fyhs.RcjId))
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData fysm in DicRcjRef[fyhs.RcjId])
                        {
                            // Only grouped rows whose "gljrcj_lx" is exactly "1" receive the
                            // fields. Dictionary.Add throws ArgumentException if a receiving row
                            // already holds any of these keys.
                            if (fysm.DicData.ContainsKey("gljrcj_lx") && fysm.DicData["gljrcj_lx"] == "1")
                            {
                                fysm.DicData.Add("gljrcj_ckzd", fyhs.DicData["gljrcj_ckzd"]);
                                fysm.DicData.Add("gljrcj_hssfsgf", fyhs.DicData["gljrcj_hssfsgf"]);
                                fysm.DicData.Add("gljrcj_hssfysjxf", fyhs.DicData["gljrcj_hssfysjxf"]);
                                fysm.DicData.Add("gljrcj_fylx", fyhs.DicData["gljrcj_fylx"]);
                                fysm.DicData.Add("gljrcj_sffgfywj", fyhs.DicData["gljrcj_sffgfywj"]);
                                fysm.DicData.Add("gljrcj_ckzd_other", fyhs.DicData["gljrcj_ckzd_other"]);
                            }
                        }
                    }
                }
            }
            // QDFY fee rows are matched to summary rows by one of two layouts. Under "gljrcj_fyje"
            // the match is on Bh alone. Under "glrcj_lx" the match needs Bh, Mc, Dw and Gg to
            // agree.
            qdFyhs = dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.QDFY).ToList();
            if (qdFyhs.Count > 0 && qdFyhs[0].DicData.ContainsKey("gljrcj_fyje"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData fyhs in dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.QDFY))
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData fyhsRcj in dwgc.ListRcjhzMx)
                    {
                        // Only the first summary row with the same Bh is used, because both exits
                        // of this block break out of the inner loop.
                        if (fyhs.Bh == fyhsRcj.Bh)
                        {
                            // The summary row must carry "rcjhz_bh" here, or the indexer throws.
                            if (!fyhs.DicData.ContainsKey("gljrcj_bh"))
                            {
                                fyhs.DicData.Add("gljrcj_bh", fyhsRcj.DicData["rcjhz_bh"]);
                            }
                            if (!fyhs.DicData.ContainsKey("gljrcj_xh"))
                            {
                                fyhs.DicData.Add("gljrcj_xh", "");
                            }
                            if (!fyhsRcj.DicData.ContainsKey("gljrcj_xh"))
                            {
                                fyhsRcj.DicData.Add("gljrcj_xh", "");
                            }
                            //费用项目名称，费用项目价值，计算方式复制
                            if (fyhsRcj.DicData.ContainsKey("gljrcj_ckzd") && !fyhs.DicData.ContainsKey("gljrcj_ckzd"))
                            {
                                fyhs.DicData.Add("gljrcj_ckzd", fyhsRcj.DicData["gljrcj_ckzd"]);
                            }
                            // The summary row's "gljrcj_lx" is stored on the fee row under the
                            // different key "gljrcj_fylx".
                            if (fyhsRcj.DicData.ContainsKey("gljrcj_lx") && !fyhs.DicData.ContainsKey("gljrcj_fylx"))
                            {
                                fyhs.DicData.Add("gljrcj_fylx", fyhsRcj.DicData["gljrcj_lx"]);
                            }
                            if (fyhsRcj.DicData.ContainsKey("gljrcj_hssfsgf") && !fyhs.DicData.ContainsKey("gljrcj_hssfsgf"))
                            {
                                fyhs.DicData.Add("gljrcj_hssfsgf", fyhsRcj.DicData["gljrcj_hssfsgf"]);
                            }
                            if (fyhsRcj.DicData.ContainsKey("gljrcj_hssfysjxf") && !fyhs.DicData.ContainsKey("gljrcj_hssfysjxf"))
                            {
                                fyhs.DicData.Add("gljrcj_hssfysjxf", fyhsRcj.DicData["gljrcj_hssfysjxf"]);
                            }
                            // If the summary row has no children, both rows keep "gljrcj_xh" as
                            // "", and the search stops without flagging them.
                            if (fyhsRcj.Children.Count() <= 0)
                            {
                                break;
                            }

                            // A flag of "1" on both rows marks a pairing whose summary row has
                            // children.
                            fyhs.DicData["gljrcj_xh"] = "1";
                            fyhsRcj.DicData["gljrcj_xh"] = "1";
                            // The first QDFY row decides for every fee row whether children are
                            // copied. AddRange adds the same child objects to the fee row rather
                            // than copies of them.
                            if (qdFyhs[0].DicData.ContainsKey("QDFY_XMSX"))
                            {
                                fyhs.Children.AddRange(fyhsRcj.Children);
                            }
                            break;
                        }
                    }
                }
            }
            else if (qdFyhs.Count > 0 && qdFyhs[0].DicData.ContainsKey("glrcj_lx"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData fyhs in dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.QDFY))
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData fyhsRcj in dwgc.ListRcjhzMx)
                    {
                        // Same steps as the branch above, but with the stricter four-field match
                        // and no copying of "gljrcj_ckzd" or the other optional fields.
                        if (fyhs.Bh == fyhsRcj.Bh && fyhs.Mc == fyhsRcj.Mc && fyhs.Dw == fyhsRcj.Dw && fyhs.Gg == fyhsRcj.Gg)
                        {
                            if (!fyhs.DicData.ContainsKey("gljrcj_bh"))
                            {
                                fyhs.DicData.Add("gljrcj_bh", fyhsRcj.DicData["rcjhz_bh"]);
                            }
                            if (!fyhs.DicData.ContainsKey("gljrcj_xh"))
                            {
                                fyhs.DicData.Add("gljrcj_xh", "");
                            }
                            if (!fyhsRcj.DicData.ContainsKey("gljrcj_xh"))
                            {
                                fyhsRcj.DicData.Add("gljrcj_xh", "");
                            }
                            if (fyhsRcj.Children.Count() <= 0)
                            {
                                break;
                            }

                            fyhs.DicData["gljrcj_xh"] = "1";
                            fyhsRcj.DicData["gljrcj_xh"] = "1";
                            if (qdFyhs[0].DicData.ContainsKey("QDFY_XMSX"))
                            {
                                fyhs.Children.AddRange(fyhsRcj.Children);
                            }
                            break;
                        }
                    }
                }
            }
            //End
            //增加从材料调整得到主材材料
            List<DataBaseInterFace.Model.QingBiaoData> cksz = dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.SHUXING).ToList();
            // Maps item code Bh to item name Mc. It is filled only when the first SHUXING row has
            // "cldj_ckbh".
            Dictionary<string, string> DicQdMc = new Dictionary<string, string>();
            if (cksz.Count > 0 && cksz[0].DicData.ContainsKey("cldj_ckbh"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListFbfx.Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG))
                {
                    if (!DicQdMc.ContainsKey(qb.Bh))
                    {
                        DicQdMc.Add(qb.Bh, qb.Mc);
                    }
                }
                // ListFbfx is scanned first and existing codes are skipped, so when both lists
                // contain the same Bh, the ListFbfx name is kept.
                foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListCsxm.Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG))
                {
                    if (!DicQdMc.ContainsKey(qb.Bh))
                    {
                        DicQdMc.Add(qb.Bh, qb.Mc);
                    }
                }
                foreach (DataBaseInterFace.Model.QingBiaoData ckqd in cksz)
                {
                    String QdMc = "";
                    if (DicQdMc.ContainsKey(ckqd.Bh))
                    {
                        DicQdMc.TryGetValue(ckqd.Bh, out QdMc);
                        // SHUXING rows whose Bh matches no item get no "gljrcj_ckzd_other". Add
                        // throws if a row already holds that key.
                        ckqd.DicData.Add("gljrcj_ckzd_other", QdMc);
                    }
                }
            }
            //End
            //机械费用
            List<DataBaseInterFace.Model.QingBiaoData> jxfy = dwgc.ListFbfx.Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG).ToList();
            // Maps each RcjId to the first summary row with that id. Later duplicates are ignored.
            Dictionary<string, DataBaseInterFace.Model.QingBiaoData> DicRcjQd = new Dictionary<string, DataBaseInterFace.Model.QingBiaoData>();
            foreach (DataBaseInterFace.Model.QingBiaoData rcj in dwgc.ListRcjhzMx)
            {
                if (!DicRcjQd.ContainsKey(rcj.RcjId))
                {
                    DicRcjQd.Add(rcj.RcjId, rcj);
                }
            }
            // Initial_ZhdjzcMx is called separately for ListFbfx items and for ListCsxm items.
            // Each call depends on that list's first XIANG row carrying "rcjhz_lx".
            if (jxfy.Count > 0 && jxfy[0].DicData.ContainsKey("rcjhz_lx"))
            {
                Initial_ZhdjzcMx(dwgc, DicRcjQd, jxfy);
            }
            jxfy = dwgc.ListCsxm.Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG).ToList();
            if (jxfy.Count > 0 && jxfy[0].DicData.ContainsKey("rcjhz_lx"))
            {
                Initial_ZhdjzcMx(dwgc, DicRcjQd, jxfy);
            }
            // jxfy is reused to hold a copy of the summary rows, so the key checks below look at
            // the first summary row.
            jxfy = dwgc.ListRcjhzMx.ToList();
            if (jxfy.Count > 0 && jxfy[0].DicData.ContainsKey("gyhz_bh"))
            {
                Initial_PbRcj(dwgc);
            }
            // This assigns "gljrcj_bh" by Bh alone, for the case where the summary rows themselves
            // carry "gljrcj_fyje".
            if (jxfy.Count > 0 && jxfy[0].DicData.ContainsKey("gljrcj_fyje"))
            {
                foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListQtxmEx.Where(m => m.Jbfg == DataBaseInterFace.EPMEnum.XmJBFG.QDFY))
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData jqRcj in dwgc.ListRcjhzMx)
                    {
                        if (qb.Bh == jqRcj.Bh)
                        {
                            // A row that already got "gljrcj_bh" in the matching step above
                            // keeps its value.
                            if (!qb.DicData.ContainsKey("gljrcj_bh"))
                            {
                                qb.DicData.Add("gljrcj_bh", jqRcj.DicData["rcjhz_bh"]);
                            }
                            break;
                        }
                    }
                }
            }
            //End
            foreach (DataBaseInterFace.Model.QingBiaoData rcjhz in dwgc.ListRcjhzMx)
            {
                // Every grouped row with this id points to the summary row. The id is then
                // removed, so the first summary row with an id wins, and only unmatched ids stay
                // in DicRcjRef.
                if (DicRcjRef.ContainsKey(rcjhz.RcjId))
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData rcjRef in DicRcjRef[rcjhz.RcjId])
                    {
                        rcjRef.ClRef = rcjhz;
                    }
                    DicRcjRef.Remove(rcjhz.RcjId);
                }
            }
            // A cost total is filled for each ListFbfx XIANG row that lacks the key returned by
            // Localize(12760). Rows that already have it keep their value.
            foreach (DataBaseInterFace.Model.QingBiaoData qb in dwgc.ListFbfx.Where(m => m.Lx == (int)DataBaseInterFace.EPMEnum.QingBiaoData_LX.XIANG))
            {
                if (!qb.DicData.ContainsKey(Resources.StringLookup.Localize(12760)))
                {
                    decimal total = 0;
                    foreach (DataBaseInterFace.Model.QingBiaoData child in qb.Children)
                    {
                        // The child quantity is scaled to a per-unit-of-item rate, rounded to 6
                        // places. If the item quantity is zero, the rate is 0 and the item's total
                        // is 0. For example, with qb.Sl 3 and child.Sl 2, the rate is 0.666667.
                        decimal rate = qb.Sl == decimal.Zero ? decimal.Zero : Math.Round(child.Sl / qb.Sl, 6, MidpointRounding.AwayFromZero);
                        decimal childSum = 0;
                        // Resources left without ClRef by the linking loop add nothing to the sum.
                        foreach (DataBaseInterFace.Model.QingBiaoData rcj in child.ListRcj.Where(m => m.ClRef != null))
                        {
                            // Each resource line is rounded to cents before summing. For example,
                            // ClRef.Dj 10.5 × Sl 1.333 = 13.9965 becomes 14.00.
                            childSum += Math.Round(rcj.ClRef.Dj * rcj.Sl, 2, MidpointRounding.AwayFromZero);
                        }
                        // Continuing the example, 14.00 × 0.666667 = 9.333338 rounds to 9.33. An
                        // item with no children gets a total of 0.
                        total += Math.Round(childSum * rate, 2, MidpointRounding.AwayFromZero);
                    }
                    // The total is stored as text using decimal.ToString with the current culture.
                    qb.DicData.Add(Resources.StringLookup.Localize(12760), total.ToString());
                }
            }
            bool result = true;
            // Each RcjId that no summary row matched is written to the log with the
            // Localize(12770) text as prefix, and the result becomes false.
            foreach (KeyValuePair<string, List<DataBaseInterFace.Model.QingBiaoData>> item in DicRcjRef)
            {
                string message = Resources.StringLookup.Localize(12770) + item.Key;
                logger.WriteLog(message);
                result = false;
            }
            return result;
        }
        #endregion
    }
}
