/*
 * Overrides RcjXxjDeal of RcjHzViewModel so that one summary row at a time (Hzcl) is adjusted by
 * the rules of the ZCWJID named in the project's first ProtertyGcxx record. Each call may
 * overwrite the row's RCJ, SCJ and GCJInputDDED and sets the project coefficient gc.GLJJJJXS,
 * which later calls read and compare again, so the order in which rows arrive affects the result.
 * A single OK/Cancel prompt gates all changes; its answer is cached in a field and cleared by a
 * Background-priority dispatcher item, so a batch of calls made in one dispatcher turn shares one
 * answer. Only rows with an empty ZT and the ZCWJID values HNJS001, HNST001, HNST003 and HNST004
 * are acted on; any other value changes nothing.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.RcjhzGc;
using Alvorio.WPF.ZaoJia.Core.Tzfc;
using Alvorio.WPF.ZaoJia.Core.ZhishuGc;
using Alvorio.WPF.ZaoJia.LibraryManage.Rcj;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Rcjfx;
using Alvorio.WPF.ZaoJia.Common.DataSet;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Alvorio.WPF.ZaoJia.Controls.HaveQFSet;
using Alvorio.WPF.ZaoJia.Controls.IndexTzList;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.LibraryManage.FBFX;
using Alvorio.WPF.ZaoJia.Model.Common;
using Alvorio.WPF.ZaoJia.PublicHelper;
using Alvorio.WPF.ZaoJia.PublicHelper.Command;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel.Xmfj;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Rcjhz
{
    /// <summary>
    /// Only RcjXxjDeal is overridden here; every other member comes from RcjHzViewModel.
    /// </summary>
    public class RcjhzViewModel_Hun : RcjHzViewModel
    {
        /// <summary>
        /// Cached prompt answer: null means not asked yet in the current batch, true means OK,
        /// false means Cancel. It is set by the first call that gets past the ZCWJID checks and set
        /// back to null by the queued dispatcher item.
        /// </summary>
        private bool? _zcwjTzAnswer;

        #region 工程信息加减价

        /// <summary>
        /// Returns with nothing changed when ZT is set, ProtertyGcxx is empty, the first record's
        /// ZCWJID is null or empty, or the user cancels. xxj is the value RCJ is compared with, and
        /// it is written into an unset RCJ. Results are left in Hzcl and gc.GLJJJJXS. Every return
        /// inside a branch ends the whole call, so the steps after it are skipped for that row.
        /// </summary>
        protected override void RcjXxjDeal(ZaoJia_Property gc, GcRecordSummary Hzcl, decimal xxj)
        {
            if (Hzcl.ZT == null || "" == Hzcl.ZT)
            {
                // The count is checked first because every rule below reads ProtertyGcxx[0]; an
                // empty list skips the row silently.
                if (gc.ProtertyGcxx.Count > 0)
                {
                    //政策文件获取
                    if (null == gc.ProtertyGcxx[0].ZCWJID || String.Empty == gc.ProtertyGcxx[0].ZCWJID)
                    {
                        return;
                    }

                    // Asked once per run of calls on the dispatcher. Cancel leaves the line and the coefficient untouched.
                    if (_zcwjTzAnswer == null)
                    {
                        _zcwjTzAnswer = MessageBox.Show("是否取费按照政策文件调整建筑工种有关费用？", "确认", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
                        // The reset is queued only after Show returns, at Background priority,
                        // below input and render work. Calls that run synchronously in the same
                        // dispatcher turn, such as a loop over all rows, therefore reuse the first
                        // answer instead of prompting for each row.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => _zcwjTzAnswer = null), DispatcherPriority.Background);
                    }
                    // After a Cancel (false), every row skips all four policy branches until the
                    // reset runs.
                    if (_zcwjTzAnswer.Value)
                    {
                        if (gc.ProtertyGcxx[0].ZCWJID == "HNJS001")
                        {
                            // The SCJ override applies only when the project's Cj list contains
                            // GJZYG, and only to rows of another CJID that are neither JSCSF nor
                            // people rows; a null GLJJIsPeople counts as false.
                            if (gc.aj.Cj.Contains(EnumCj.GJZYG) && Hzcl.CJID != (int)EnumCj.GJZYG && Hzcl.JJFLID != EnumJJFL.JSCSF.GetEnumDisplayString() && !((Hzcl.GLJJIsPeople ?? false)))
                            {
                                // RCJ must be exactly 0 (a null RCJ fails this test) and must
                                // differ from xxj. SCJ is then replaced with SCSZJL, and the row
                                // is flagged through GCJInputDDED.
                                if (xxj != Hzcl.RCJ && Hzcl.RCJ == 0 && Hzcl.SCJ != null)
                                {
                                    Hzcl.GCJInputDDED = true;
                                    Hzcl.SCJ = (decimal)gc.ProtertyGcxx[0].SCSZJL;
                                }
                            }

                            decimal sCSZJL = gc.ProtertyGcxx[0].SCSZJL;
                            // Only a null RCJ is filled from xxj. A zero RCJ stays zero, so the
                            // later xxj != RCJ test holds for any non-zero xxj.
                            if (Hzcl.RCJ == null)
                            {
                                Hzcl.RCJ = xxj;
                            }

                            if (Hzcl.GLJJIsPeople ?? false)
                            {
                                // People rows take a size-based coefficient and skip everything
                                // else. For example, SCSZJL 800000 gives 1, and SCSZJL 1000000 or
                                // more gives 0.98.
                                gc.GLJJJJXS = sCSZJL < 1000000 ? 1 : 0.98M;
                                return;
                            }

                            // Rows whose JJFLID is set and is not QTJJGLF go back to SzRCJ and
                            // stop here. The exception is on DLYG projects, where a row of another
                            // CJID with SCSZJL at or above 1000000 falls through to the
                            // coefficient step.
                            if (!String.IsNullOrEmpty(Hzcl.JJFLID) && Hzcl.JJFLID != EnumJJFL.QTJJGLF.GetEnumDisplayString())
                            {
                                if (gc.aj.Cj.Contains(EnumCj.DLYG))
                                {
                                    if (Hzcl.CJID == (int)EnumCj.DLYG || sCSZJL < 1000000)
                                    {
                                        Hzcl.GCJInputDDED = true;
                                        Hzcl.RCJ = Hzcl.SzRCJ;
                                        return;
                                    }
                                }
                                else
                                {
                                    Hzcl.RCJ = Hzcl.SzRCJ;
                                    return;
                                }
                            }

                            // The coefficient is recomputed only when RCJ now differs from xxj.
                            // type picks the column passed to the EnumRcjXxj tables: 0 when the
                            // project has GJZYG, otherwise 1.
                            if (xxj != Hzcl.RCJ)
                            {
                                int year = gc.aj.JSRQ.Year;
                                int month = gc.aj.JSRQ.Month;

                                int type = gc.aj.Cj.Contains(EnumCj.GJZYG) ? 0 : 1;
                                if (year < 2010)
                                {
                                    // Before 2010 the rate depends only on SCSZJL: 500000 gives
                                    // 1.035, and 2000000 gives 1.02.
                                    gc.GLJJJJXS = 1 + (sCSZJL < 1000000 ? 0.035M : 0.02M);
                                }
                                else if (year == 2010)
                                {
                                    // In 2010 the month picks the table: up to July and September
                                    // use GFSZJ20092010, August uses WUYYJZCWJ842010, and October
                                    // to December use WUYYJZCWJ852010. The table value is cast to
                                    // int before dividing by 100.0M, so a value of 3 gives 1 +
                                    // 0.03 = 1.03.
                                    if (month == 9)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else if (month == 8)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ842010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else if (month < 8)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ852010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                }
                                else if (year > 2010)
                                {
                                    // After 2010 the coefficient changes only when CJSJ is set and
                                    // its year or month differs from JSRQ's. Here the table value
                                    // divided by 100 is stored as it is, so a value of 5 stores
                                    // 0.05. With CJSJ null or in the same month, gc.GLJJJJXS keeps
                                    // whatever it held.
                                    if (null != gc.aj.CJSJ && (year != gc.aj.CJSJ.Value.Year || month != gc.aj.CJSJ.Value.Month))
                                    {
                                        decimal xs = (decimal)(int)EnumRcjXxj.WUYYJZCWJ85.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        if (gc.GLJJJJXS != xs)
                                        {
                                            gc.GLJJJJXS = xs;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reached when RCJ equals xxj. DLYS and GWSC rows get here only
                                // past the JJFLID return above, that is, on DLYG projects for a
                                // row of another CJID with SCSZJL of 1000000 or more, and they are
                                // then reset to SzRCJ.
                                if (Hzcl.JJFLID == EnumJJFL.DLYS.GetEnumDisplayString() || Hzcl.JJFLID == EnumJJFL.GWSC.GetEnumDisplayString())
                                {
                                    Hzcl.GCJInputDDED = true;
                                    Hzcl.RCJ = Hzcl.SzRCJ;
                                }
                            }
                        }
                        else if (gc.ProtertyGcxx[0].ZCWJID == "HNST001")
                        {
                            // HNST001 opens with the same SCJ override, null-RCJ fill and people
                            // coefficient as HNJS001.
                            if (gc.aj.Cj.Contains(EnumCj.GJZYG) && Hzcl.CJID != (int)EnumCj.GJZYG && Hzcl.JJFLID != EnumJJFL.JSCSF.GetEnumDisplayString() && !((Hzcl.GLJJIsPeople ?? false)))
                            {
                                if (xxj != Hzcl.RCJ && Hzcl.RCJ == 0 && Hzcl.SCJ != null)
                                {
                                    Hzcl.GCJInputDDED = true;
                                    Hzcl.SCJ = (decimal)gc.ProtertyGcxx[0].SCSZJL;
                                }
                            }

                            decimal sCSZJL = gc.ProtertyGcxx[0].SCSZJL;
                            if (Hzcl.RCJ == null)
                            {
                                Hzcl.RCJ = xxj;
                            }

                            if (Hzcl.GLJJIsPeople ?? false)
                            {
                                gc.GLJJJJXS = sCSZJL < 1000000 ? 1 : 0.98M;
                                return;
                            }

                            // DLYS, GWSC and DISP rows are also kept out of this early return. On
                            // projects without DLYG, GCJInputDDED is raised before RCJ goes back
                            // to SzRCJ.
                            if (!String.IsNullOrEmpty(Hzcl.JJFLID) && Hzcl.JJFLID != EnumJJFL.QTJJGLF.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.DLYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.GWSC.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.DISP.GetEnumDisplayString())
                            {
                                if (gc.aj.Cj.Contains(EnumCj.DLYG))
                                {
                                    if (Hzcl.CJID == (int)EnumCj.DLYG || sCSZJL < 1000000)
                                    {
                                        Hzcl.GCJInputDDED = true;
                                        Hzcl.RCJ = Hzcl.SzRCJ;
                                        return;
                                    }
                                }
                                else
                                {
                                    Hzcl.GCJInputDDED = true;
                                    Hzcl.RCJ = Hzcl.SzRCJ;
                                    return;
                                }
                            }

                            if (xxj != Hzcl.RCJ)
                            {
                                int year = gc.aj.JSRQ.Year;
                                int month = gc.aj.JSRQ.Month;
                                int type = gc.aj.Cj.Contains(EnumCj.GJZYG) ? 0 : 1;
                                // JSRQ is compared by month. Any month before June 2024 takes
                                // 1.035 below SCSZJL 1000000 and 1.02 otherwise, then returns.
                                // From June 2024 on, the WUYYJZCWJ table is used under the same
                                // CJSJ month test as above, and the table value divided by 100 is
                                // stored.
                                if (new DateTime(year, month, 1) < new DateTime(2024, 6, 1))
                                {
                                    gc.GLJJJJXS = 1 + (sCSZJL < 1000000 ? 0.035M : 0.02M);
                                    return;
                                }

                                if (null != gc.aj.CJSJ && (year != gc.aj.CJSJ.Value.Year || month != gc.aj.CJSJ.Value.Month))
                                {
                                    decimal xs = (decimal)(int)EnumRcjXxj.WUYYJZCWJ.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    if (gc.GLJJJJXS != xs)
                                    {
                                        gc.GLJJJJXS = xs;
                                    }
                                }
                            }
                            else
                            {
                                // DLYS and GWSC rows bypass the JJFLID return above, so when RCJ
                                // equals xxj they are reset to SzRCJ here.
                                if (Hzcl.JJFLID == EnumJJFL.DLYS.GetEnumDisplayString() || Hzcl.JJFLID == EnumJJFL.GWSC.GetEnumDisplayString())
                                {
                                    Hzcl.GCJInputDDED = true;
                                    Hzcl.RCJ = Hzcl.SzRCJ;
                                }
                            }
                        }
                        else if (gc.ProtertyGcxx[0].ZCWJID == "HNST003")
                        {
                            #region 加费情况处理

                            // HNST003 flags every row it handles before any early return.
                            Hzcl.GCJInputDDED = true;

                            int type = gc.aj.Cj.Contains(EnumCj.GJZYG) ? 0 : 1;

                            if (gc.aj.Cj.Contains(EnumCj.GJZYG))
                            {
                                // GF09 == false needs a non-null false. Unlike the HNJS001 test,
                                // RCJ must be non-zero here (a null RCJ passes) for SCJ to take
                                // SCSZJL.
                                if (Hzcl.CJID != (int)EnumCj.GJZYG && Hzcl.GF09 == false)
                                {
                                    if (Hzcl.RCJ != 0 && Hzcl.SCJ != null)
                                    {
                                        Hzcl.GCJInputDDED = true;
                                        Hzcl.SCJ = (decimal)gc.ProtertyGcxx[0].SCSZJL;
                                    }
                                }
                            }

                            // bol records whether RCJ was non-zero before the fill below. The
                            // post-2010 coefficient step later requires GF09 to differ from it.
                            bool bol = Hzcl.RCJ != 0;

                            // Only a zero RCJ is replaced by xxj; a null RCJ stays null.
                            if (Hzcl.RCJ == 0)
                                Hzcl.RCJ = xxj;

                            // JSCSF rows fix the coefficient at 1 and stop, before the people and
                            // date rules.
                            if (Hzcl.JJFLID == EnumJJFL.JSCSF.GetEnumDisplayString())
                            {
                                gc.GLJJJJXS = 1;
                                return;
                            }

                            if (Hzcl.GLJJIsPeople ?? false)
                            {
                                decimal sCSZJL = gc.ProtertyGcxx[0].SCSZJL;

                                // People rows get 1 from June 2024 on. Earlier, they get 1 below
                                // SCSZJL 1000000 and 0.98 from there up.
                                if (new DateTime(gc.aj.JSRQ.Year, gc.aj.JSRQ.Month, 1) >= new DateTime(2024, 6, 1))
                                {
                                    gc.GLJJJJXS = 1;
                                    return;
                                }

                                gc.GLJJJJXS = sCSZJL < 1000000 ? 1 : 0.98M;
                                return;
                            }

                            // From June 2024 on, only rows outside DLYS, ZYS, GWSC and DISP are
                            // touched, and the call ends after this block. The coefficient is kept
                            // when RCJ differs from xxj and the row's own GLJJJJXS is neither gc's
                            // nor 1. Otherwise, a DLYG row on a DLYG project returns to 1 and
                            // SzRCJ, and every other row sets 1.1.
                            if (new DateTime(gc.aj.JSRQ.Year, gc.aj.JSRQ.Month, 1) >= new DateTime(2024, 6, 1))
                            {
                                if (Hzcl.JJFLID != EnumJJFL.DLYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.ZYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.GWSC.GetEnumDisplayString() &&
                                    Hzcl.JJFLID != EnumJJFL.DISP.GetEnumDisplayString())
                                {
                                    if (xxj != Hzcl.RCJ && gc.GLJJJJXS != Hzcl.GLJJJJXS && Hzcl.GLJJJJXS != 1)
                                    { }
                                    else if (gc.aj.Cj.Contains(EnumCj.DLYG))
                                    {
                                        if (Hzcl.CJID == (int)EnumCj.DLYG)
                                        {
                                            gc.GLJJJJXS = 1;
                                            Hzcl.RCJ = Hzcl.SzRCJ;
                                            return;
                                        }
                                        else
                                        {
                                            gc.GLJJJJXS = 1.1M;
                                        }
                                    }
                                    else
                                    {
                                        gc.GLJJJJXS = 1.1M;
                                    }
                                }
                            }
                            else
                            {
                                // This covers rows before June 2024 whose JJFLID is set and lies
                                // outside QTJJGLF, DLYS, ZYS, GWSC and DISP. On a DLYG project
                                // only a DLYG row resets to 1 and SzRCJ; other rows fall through.
                                // Without DLYG, the row resets when gc.GLJJJJXS already equals the
                                // row's GLJJJJXS, and falls through when they differ.
                                if (!String.IsNullOrEmpty(Hzcl.JJFLID) && Hzcl.JJFLID != EnumJJFL.QTJJGLF.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.DLYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.ZYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.GWSC.GetEnumDisplayString()
                                    && Hzcl.JJFLID != EnumJJFL.DISP.GetEnumDisplayString())
                                {
                                    if (gc.aj.Cj.Contains(EnumCj.DLYG))
                                    {
                                        if (Hzcl.CJID == (int)EnumCj.DLYG)
                                        {
                                            gc.GLJJJJXS = 1;
                                            Hzcl.RCJ = Hzcl.SzRCJ;
                                            return;
                                        }
                                    }
                                    else if (gc.GLJJJJXS != Hzcl.GLJJJJXS)
                                    { }
                                    else if (xxj != Hzcl.RCJ && gc.GLJJJJXS != Hzcl.GLJJJJXS && Hzcl.GLJJJJXS != 1)
                                    { }
                                    else
                                    {
                                        gc.GLJJJJXS = 1;
                                        Hzcl.RCJ = Hzcl.SzRCJ;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Rows with an empty or excluded JJFLID continue only when the
                                    // row's GLJJJJXS differs from gc's and is not 1. For example,
                                    // gc 1.02 with row 1.035 continues, while a row value of 1, or
                                    // one equal to gc's, returns with nothing more changed.
                                    if (gc.GLJJJJXS != Hzcl.GLJJJJXS && Hzcl.GLJJJJXS != 1)
                                    { }
                                    else
                                    {
                                        return;
                                    }
                                }

                                // These are the same 2010 month tables as HNJS001, but before 2010
                                // the rate is 1.035 whatever SCSZJL is.
                                if (xxj != Hzcl.RCJ)
                                {
                                    int year = gc.aj.JSRQ.Year;
                                    int month = gc.aj.JSRQ.Month;
                                    if (year < 2010)
                                    {
                                        gc.GLJJJJXS = 1 + 0.035M;
                                    }
                                    else if (year == 2010)
                                    {
                                        if (month == 9)
                                        {
                                            gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        }
                                        else if (month == 8)
                                        {
                                            gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ842010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        }
                                        else if (month < 8)
                                        {
                                            gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        }
                                        else
                                        {
                                            gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ852010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        }
                                    }
                                    else if (year > 2010)
                                    {
                                        // After 2010 this step also requires a ZGJCLLBID other
                                        // than 2249 and a GF09 different from bol. For example,
                                        // with GF09 null and bol true, the test holds.
                                        if (null != gc.aj.CJSJ && (year != gc.aj.CJSJ.Value.Year || month != gc.aj.CJSJ.Value.Month) && Hzcl.ZGJCLLBID != 2249 && Hzcl.GF09 != bol)
                                        {
                                            gc.GLJJJJXS = (decimal)(int)EnumRcjXxj.WUYYJZCWJ85.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                        }
                                    }
                                }
                            }

                            #endregion
                        }
                        else if (gc.ProtertyGcxx[0].ZCWJID == "HNST004")
                        {
                            // HNST004 follows HNST003 without the June 2024 split. People rows
                            // always get 1, and the coefficient step always uses the date tables.
                            Hzcl.GCJInputDDED = true;

                            int type = gc.aj.Cj.Contains(EnumCj.GJZYG) ? 0 : 1;

                            if (gc.aj.Cj.Contains(EnumCj.GJZYG))
                            {
                                if (Hzcl.CJID != (int)EnumCj.GJZYG && Hzcl.GF09 == false)
                                {
                                    if (Hzcl.RCJ != 0 && Hzcl.SCJ != null)
                                    {
                                        Hzcl.GCJInputDDED = true;
                                        Hzcl.SCJ = (decimal)gc.ProtertyGcxx[0].SCSZJL;
                                    }
                                }
                            }

                            bool bol = Hzcl.RCJ != 0;

                            if (Hzcl.RCJ == 0)
                                Hzcl.RCJ = xxj;

                            if (Hzcl.JJFLID == EnumJJFL.JSCSF.GetEnumDisplayString())
                            {
                                gc.GLJJJJXS = 1;
                                return;
                            }

                            if (Hzcl.GLJJIsPeople ?? false)
                            {
                                gc.GLJJJJXS = 1;
                                return;
                            }

                            // For rows whose JJFLID is set and lies outside the excluded set, only
                            // a DLYG row on a DLYG project is reset and returns. Every other such
                            // row, including those on projects without DLYG, goes on to the
                            // coefficient step.
                            if (!String.IsNullOrEmpty(Hzcl.JJFLID) && Hzcl.JJFLID != EnumJJFL.QTJJGLF.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.DLYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.ZYS.GetEnumDisplayString() && Hzcl.JJFLID != EnumJJFL.GWSC.GetEnumDisplayString()
                                && Hzcl.JJFLID != EnumJJFL.DISP.GetEnumDisplayString())
                            {
                                if (gc.aj.Cj.Contains(EnumCj.DLYG))
                                {
                                    if (Hzcl.CJID == (int)EnumCj.DLYG)
                                    {
                                        gc.GLJJJJXS = 1;
                                        Hzcl.RCJ = Hzcl.SzRCJ;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // This is the same gate as HNST003: continue only when the row's
                                // GLJJJJXS differs from gc's and is not 1, otherwise return.
                                if (gc.GLJJJJXS != Hzcl.GLJJJJXS && Hzcl.GLJJJJXS != 1)
                                { }
                                else
                                {
                                    return;
                                }
                            }

                            // The coefficient is recomputed only when RCJ differs from xxj.
                            // Because a zero RCJ was replaced by xxj above, such a row reaches the
                            // tables only if xxj differs from its RCJ.
                            if (xxj != Hzcl.RCJ)
                            {
                                int year = gc.aj.JSRQ.Year;
                                int month = gc.aj.JSRQ.Month;
                                if (year < 2010)
                                {
                                    gc.GLJJJJXS = 1 + 0.035M;
                                }
                                else if (year == 2010)
                                {
                                    if (month == 9)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else if (month == 8)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ842010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else if (month < 8)
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.GFSZJ20092010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                    else
                                    {
                                        gc.GLJJJJXS = 1 + (int)EnumRcjXxj.WUYYJZCWJ852010.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                }
                                else if (year > 2010)
                                {
                                    // This is identical to the HNST003 post-2010 rule, including
                                    // the ZGJCLLBID and GF09/bol tests; when any test fails,
                                    // gc.GLJJJJXS keeps its previous value.
                                    if (null != gc.aj.CJSJ && (year != gc.aj.CJSJ.Value.Year || month != gc.aj.CJSJ.Value.Month) && Hzcl.ZGJCLLBID != 2249 && Hzcl.GF09 != bol)
                                    {
                                        gc.GLJJJJXS = (decimal)(int)EnumRcjXxj.WUYYJZCWJ85.SelectItem(Hzcl.CJID, 0, type) / 100.0M;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion
    }
}
