/*
 * Static helpers that build and adjust the measure item lists of each EnumAzlb category in two
 * list kinds, "1.3" and "0.8", working on shared state in App.Global, App.MainViewModel.DwGc and
 * the item dictionary entry for MainViewModel.InstanceMainVm.DEKID. SetListQd_Hun replaces project
 * lists with database template items sorted by a saved filter file. SetListQd aligns existing
 * lists with the GetMrqd defaults, recomputes JE, JSF and JSF_2 with a fee rate, reorders seasonal
 * and safety items, caps a keyed item and rounds. The four-parameter GetMrqdFromDekID derives a
 * guardrail list from a clone of the telecom list, GetBjmc supplies the template name the lookups
 * filter on, and CheckCs folds the safety fee name variants back into one name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.BLL;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    /// <summary>
    /// Regional variant of GzyczFunctions. It hides the base static methods with "new" and adds
    /// Zenbeno-only steps for building measure lists and adjusting safety and supervision fees.
    /// </summary>
    public class GzyczFunctions_Hun : GzyczFunctions
    {
        /// <summary>
        ///     获取1.3措施清单模型(湖南定制版)
        /// </summary>
        new public static List<ZaoJia_Qd_Qdxm> Get13Csqd_Hun(EnumAzlb azlb)
        {
            // GetMrqd supplies the default item list for azlb; only for the Ax list kind and the
            // guardrail category is one safety item changed before the list is returned.
            var oList = GetMrqd(azlb);
            if (App.Global.GFAstQdLB == "Ax" && azlb == EnumAzlb.火钢管网护栏)
            {
                //AstQdLBValue 0:含安全文明施工费 1:不含安全文明施工费
                var aqcs = oList.FirstOrDefault(p => p.MC == (App.Global.AstQdLBValue == EnumAstQdLB.含安全文明施工费 ? "安全文明施工费" : "安全文明施工费(不可竞争)"));
                // Whichever name the setting selects, the found item ends up with the
                // non-competitive name, IsSynzjf off and IsRootAnqwmsg on; when no item has the
                // selected name the list is returned unchanged.
                if (aqcs != null)
                {
                    aqcs.MC = "安全文明施工费(不可竞争)";
                    aqcs.IsSynzjf = false;
                    aqcs.IsRootAnqwmsg = true;
                }
            }
            return oList;
        }

        /// <summary>
        /// Replaces the items of each matching project measure list with copies of the database
        /// template for this category and list kind, then copies template values onto the matching
        /// stored measure entries of the current DEKID.
        /// </summary>
        public static void SetListQd_Hun(EnumAzlb azlb, bool is13)
        {
            // The telecom project category is folded into the telecom category before any lookup,
            // so both select the same template name and lists.
            if (azlb == EnumAzlb.电力通信工程)
                azlb = EnumAzlb.电力通信;
            global::Alvorio.WPF.ZaoJia.Model.ZaoJia_Qd__Qdlb.GetByCreatTime Get = new global::Alvorio.WPF.ZaoJia.Model.ZaoJia_Qd__Qdlb.GetByCreatTime();
            // Template rows are filtered by the name from GetBjmc and by list kind, "1.3" or
            // "0.8"; the items in List_2 are what the rest of the method uses.
            var dg = Get.GoSubmit(_ => _.BJMC == GetBjmc(azlb) && (is13 ? _.QDLB == "1.3" : _.QDLB == "0.8"));
            var lstSource = dg.List_2.ToList();
            // The filter file holds saved sort numbers keyed by category number, item name and
            // list kind number.
            var orgkey = FileOP.LoadObject<List<FilterKey>>(QdFilterFileName);
            // Items without a saved entry get increasing numbers from 1000000 in source order,
            // e.g. two unsaved items get 1000000 and 1000001, placing them after saved numbers
            // that stay below that.
            var minpxh = 1000000;
            foreach (var s in lstSource)
            {
                var p = orgkey.FirstOrDefault(_ => _.AZLB == (int)azlb && _.MC == s.MC && _.QDLB == (int)(is13 ? EnumQdLb.清单1_3 : EnumQdLb.清单0_8));
                s.PXH = p == null ? minpxh++ : p.PXH;
            }
            var listgc = App.Global.GfAstGzyczPd.Projects;
            foreach (var zxm in listgc)
            {
                // Project lists are matched on the same category, list kind and template name as
                // the template query.
                var lst = zxm.QDcss.Where(_ => _.AZLB == azlb && _.QDLB == (is13 ? "1.3" : "0.8") && _.BJMC == GetBjmc(azlb)).ToList();
                foreach (var qd in lst)
                {
                    // Clearing first leaves the current DEKID as the only key, and each list gets
                    // its own Deepcopy2 result for each template item.
                    qd.QDXMdict.Clear();
                    qd.QDXMdict.TryAdd(MainViewModel.InstanceMainVm.DEKID, lstSource.Select(s => Deepcopy2(s)).ToList());
                    // READONLY is only set here, never cleared, so a list already read-only stays
                    // so.
                    if (!qd.BJ && qd.MC != "安全文明施工费")  //湖南非定型化措施不可编辑
                        qd.READONLY = true;
                }
            }
            // Stored measure entries for the current DEKID, taken from the 1.3 or 0.8 collection
            // and narrowed to this category.
            var cssj = CsSjFunction.GetInstance().CsSjDict[MainViewModel.InstanceMainVm.DEKID];
            var lstold = (is13 ? cssj.CsQd13 : cssj.CsQd08).Where(_ => _.AZLB == azlb).ToList();
            foreach (var os in lstSource)
            {
                var dic = new Dictionary<string, List<ZaoJia_Qd_Qdxm>>
                {
                    {
                        MainViewModel.InstanceMainVm.DEKID, new List<ZaoJia_Qd_Qdxm>
                        {
                            os
                        }
                    }
                };
                // Template items with no stored entry of the same MC are skipped; only matching
                // entries are updated.
                var zxm = lstold.FirstOrDefault(p => p.MC == os.MC);
                if (zxm == null) continue;
                zxm.ID = os.ID;
                zxm.BJJE = os.BJJE;
                zxm.JE = os.JE;
                zxm.QDLB = os.QDLB;
                zxm.PXH = os.PXH;
                zxm.BJ = os.BJ;
                zxm.IsSynzjf = os.IsSynzjf;
                zxm.IsRootAnqwmsg = os.IsRootAnqwmsg;
                zxm.IsBjje = os.IsBjje;
                zxm.SFITEM = os.SFITEM;
                zxm.BJDW = os.BJDW;
                zxm.BDTemplateID = os.BDTemplateID;
                // Each updated entry gets a new dictionary holding the template item itself, not a
                // copy, so edits through either reference reach the same object.
                zxm.QDXMdict = dic;
            }
        }

        /// <summary>
        /// lst must be non-empty, since Last throws on an empty sequence. A value one above the
        /// last element's MC goes to Interactivity.SetValue, and lst.Count - 1 is read after that
        /// call.
        /// </summary>
        public static int GetQdIndex(ObservableCollection<AssessmentRecord> lst, bool is13, QdModel qdm)
        {
            int MC = lst.Last().MC;
            Interactivity.SetValue(lst, MC + 1);
            return lst.Count - 1;
        }

        /// <summary>
        /// For the guardrail category a 1.3 list qualifies when the first item list in its
        /// dictionary contains an item named "坐标计算"; other categories are matched by the template
        /// name from GetBjmc.
        /// </summary>
        public static QdModel GetMrqdFromDekID(ZaoJia_Property dwgc, string dekid, EnumAzlb azlb)
        {
            if (azlb == EnumAzlb.火钢管网护栏)
                return dwgc.AllQDs.FirstOrDefault(p => p.QDLB == "1.3" && p.AZLB == azlb && p.QDXMdict.Values.FirstOrDefault().FirstOrDefault(s => s.MC == "坐标计算") != null);
            // This overload maps the telecom project category to the telecom category; the
            // four-parameter overload maps the other way.
            if (azlb == EnumAzlb.电力通信工程) azlb = EnumAzlb.电力通信;
            return dwgc.AllQDs.FirstOrDefault(p => p.QDLB == "1.3" && p.AZLB == azlb && p.BJMC == GetBjmc(azlb));
        }

        /// <summary>
        /// Only the guardrail category is rebuilt here, through the template-replacing path in
        /// SetListQd_Hun.
        /// </summary>
        public static void SetListGcQd_Hun(ZaoJia_Property dwgc)
        {
            #region 定型化措施
            SetListQd_Hun(EnumAzlb.火钢管网护栏, true);
            #endregion
        }

        /// <summary>
        /// Rebuilds the 1.3 measure lists of eight categories in a fixed order; inside this class
        /// the unqualified SetListQd call reaches the hiding version below, not the base one.
        /// </summary>
        public static void SetListGcQd(ZaoJia_Property dwgc)
        {
            #region 定型化措施
            SetListQd(EnumAzlb.热力管网土木, true);
            SetListQd(EnumAzlb.锅炉, true);
            SetListQd(EnumAzlb.脱硝脱硫, true);
            SetListQd(EnumAzlb.架空送电线路, true);
            SetListQd(EnumAzlb.变电, true);
            SetListQd(EnumAzlb.输电线路, true);
            SetListQd(EnumAzlb.火电厂, true);
            SetListQd(EnumAzlb.火钢管网护栏, true);
            #endregion
        }

        /// <summary>
        /// Normalizes both safety fee name variants back to the plain name, over the current
        /// project's lists when toCs is true, else over every project's measure lists. Both
        /// variants lose IsSynzjf and only the non-competitive one gains IsRootAnqwmsg; only the
        /// first item of each variant name in each item list is changed, and both branches end in
        /// the same state.
        /// </summary>
        public static void CheckCs(bool toCs)
        {
            var listgc = toCs ? App.MainViewModel.DwGc.AllQDs : App.Global.GfAstGzyczPd.Projects.SelectMany(_ => _.QDcss);
            foreach (var qdm in listgc)
            {
                if (qdm.AZLB == EnumAzlb.火钢管网护栏)
                {
                    foreach (var qdx in qdm.QDXMdict)
                    {
                        var aqcs_1 = qdx.Value.FirstOrDefault(p => p.MC == "安全文明施工费(计列)");
                        if (aqcs_1 != null)
                        {
                            aqcs_1.IsSynzjf = false;
                            aqcs_1.MC = "安全文明施工费";
                        }
                        var aqcs_2 = qdx.Value.FirstOrDefault(p => p.MC == "安全文明施工费(不可竞争)");
                        if (aqcs_2 != null)
                        {
                            aqcs_2.IsSynzjf = false;
                            aqcs_2.IsRootAnqwmsg = true;
                            aqcs_2.MC = "安全文明施工费";
                        }
                    }
                }
                else
                {
                    foreach (var qdx in qdm.QDXMdict)
                    {
                        var aqcs2 = qdx.Value.FirstOrDefault(p => p.MC == "安全文明施工费(计列)");
                        var aqcs3 = qdx.Value.FirstOrDefault(p => p.MC == "安全文明施工费(不可竞争)");
                        if (aqcs2 != null)
                        {
                            aqcs2.IsSynzjf = false;
                            aqcs2.MC = "安全文明施工费";
                        }

                        if (aqcs3 != null)
                        {
                            aqcs3.IsSynzjf = false;
                            aqcs3.MC = "安全文明施工费";
                            aqcs3.IsRootAnqwmsg = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guardrail lists only gain missing template items and the split list is renumbered; lists
        /// of other categories are aligned with the GetMrqd defaults, get new amounts from the fee
        /// rate, have seasonal and safety items moved, a keyed item capped and final rounding
        /// applied.
        /// </summary>
        new public static void SetListQd(EnumAzlb azlb, bool is13, bool toCs = true)
        {
            var listgc = App.MainViewModel.DwGc.AllQDs.ToList();
            // The toCs argument is replaced: it becomes false for the guardrail category and true
            // for every other one.
            toCs = azlb != EnumAzlb.火钢管网护栏;

            if (azlb == EnumAzlb.火钢管网护栏)
            {
                // For the guardrail category the lists come from every project's measure lists,
                // not from the current project.
                listgc = App.Global.GfAstGzyczPd.Projects.SelectMany(_ => _.QDcss).Where(p => p.AZLB == azlb).ToList();
                get13QdRate_Hun();
                // With toCs false in this branch qdm is searched in the projects' lists; when none
                // has the requested list kind nothing more is done.
                var qdm = (toCs ? App.MainViewModel.DwGc.AllQDs : App.Global.GfAstGzyczPd.Projects.SelectMany(_ => _.QDcss))
                    .FirstOrDefault(p => p.AZLB == azlb && p.QDLB == (is13 ? "1.3" : "0.8"));
                if (qdm != null)
                {
                    var tmodel = GetMrqd(azlb, is13);
                    listgc = listgc.Where(p => p.QDLB == (is13 ? "1.3" : "0.8")).ToList();
                    var qcqd = tmodel.FirstOrDefault(p => p.MC == "坐标计算");
                    // Each list's existing "坐标计算" item is passed to Deepcopy with the template's
                    // one, and template items whose MC is missing from an item list are appended
                    // as Deepcopy3 results; items already present are left in place.
                    foreach (var qd in listgc)
                    {
                        foreach (var lst in qd.QDXMdict.Values)
                        {
                            var qd_qcqd = lst.FirstOrDefault(p => p.MC == "坐标计算");
                            if (qd_qcqd != null)
                            {
                                Deepcopy(qd_qcqd, qcqd);
                            }
                            var oList = GetMrqd(azlb, is13);
                            foreach (var os in oList)
                            {
                                if (lst.FirstOrDefault(p => p.MC == os.MC) == null)
                                {
                                    lst.Add(Deepcopy3(os));
                                }
                            }
                        }
                    }
                    var source = GetMrqd(azlb, is13);
                    // splitc must be found, since its QDcss is read below whether or not the
                    // template has a "坐标计算" item.
                    var splitc = is13 ? App.Global.GfAstGzyczPd.Azxms.FirstOrDefault() : App.Global.GfAstGzyczPd.Azxms.FirstOrDefault(p => p.QDLB == "0.8");
                    if (!is13)
                    {
                        source = source.OrderBy(p => SetSfitemSort(p.SFITEM, GzyczStaticStrings.CsQdStaticString)).ToList();
                    }
                    var qcqd2 = source.FirstOrDefault(p => p.MC == "坐标计算");
                    if (qcqd2 != null)
                    {
                        Interactivity.SetValue(splitc.QDcss, qcqd2);
                        source.Remove(qcqd2);
                    }
                    // After the insert each entry's MC is set to its position, so MC values run 0,
                    // 1, 2 and so on, which GetQdIndex builds on.
                    for (var index = 0; index < splitc.QDcss.Count; index++)
                        splitc.QDcss[index].MC = index;
                }
            }
            else
            {
                // For other categories splitc is the first Azxms entry outside the guardrail
                // category, also required to have QDLB "0.8" in 0.8 mode.
                var splitc = is13 ? App.Global.GfAstGzyczPd.Azxms.FirstOrDefault(p => p.AZLB != EnumAzlb.火钢管网护栏) : App.Global.GfAstGzyczPd.Azxms.FirstOrDefault(p => p.QDLB == "0.8" && p.AZLB != EnumAzlb.火钢管网护栏);
                var spum = GetMrqd(azlb, is13);
                var splitqd = listgc.Where(p => p.AZLB == azlb && p.QDLB == (is13 ? "1.3" : "0.8")).ToList();
                // rate is 1 in 0.8 mode. In 1.3 mode it is FYL/100, for example FYL 59 gives 0.59.
                // It stays 1 if no matching list exists.
                var rate = 1d;
                if (is13)
                {
                    get13QdRate();
                    var rateqd = splitqd.FirstOrDefault(p => p.AZLB == azlb && p.QDLB == (is13 ? "1.3" : "0.8"));
                    if (rateqd != null) rate = rateqd.FYL / 100;
                }

                // Walks the template and the list's first item list side by side; when the list
                // runs out at position index the remaining template items are appended as copies,
                // e.g. a 3-item list against a 5-item template gains template items 3 and 4.
                foreach (var qdm in splitqd)
                {
                    int index = 0, max = spum.Count;

                    for (; index < max; index++)
                    {
                        if (qdm.QDXMdict.FirstOrDefault().Value.Count == index)
                        {
                            // TryAdd adds an empty list for the DEKID only when that key is
                            // absent; the appends still go to the first entry.
                            qdm.QDXMdict.TryAdd(MainViewModel.InstanceMainVm.DEKID, new List<ZaoJia_Qd_Qdxm>());
                            for (int i = index; i < max; i++)
                            {
                                qdm.QDXMdict.FirstOrDefault().Value.Add(Deepcopy2(spum[i]));
                            }
                            break;
                        }
                        //项目排序时使用的都是mc,所以这边都要用mc去判断,mc可以认为是一个字段,目前仅在此未修改字段
                        if (qdm.QDXMdict.FirstOrDefault().Value[index].MC != spum[index].MC)
                        {
                            var qdxm = Deepcopy2(spum[index]);
                            qdm.QDXMdict.FirstOrDefault().Value.Insert(index, qdxm);
                            //0.8右键定额编辑用的mc
                            if (!is13)
                            {
                                // In 0.8 mode the children of an inserted editable item are
                                // replaced one by one with copies; iterating over ToList avoids
                                // changing the collection while enumerating it.
                                if (qdxm.BJ)
                                {
                                    foreach (var zxm in qdxm.ChildCommonQDs.ToList())
                                    {
                                        qdxm.ChildCommonQDs.Remove(zxm);
                                        qdxm.ChildCommonQDs.Add(Deepcopy2(zxm));
                                    }
                                }
                            }
                        }
                    }

                    // Every item list in the dictionary, not only the first, takes template values
                    // for items with the same MC.
                    foreach (var zqdm in qdm.QDXMdict.Values)
                    {
                        var source2 = spum;
                        if (!is13)
                            source2 = source2.OrderBy(p => SetSfitemSort2(p.SFITEM, GzyczStaticStrings.CsQdStaticString)).ToList();

                        foreach (var so in source2)
                        {
                            // In 1.3 mode gcIndex is PXH / 100 - 1, e.g. PXH 900 gives 8; in 0.8
                            // mode GetQdIndex runs for each template item, changing splitc.QDcss
                            // each time.
                            var gcIndex = is13 ? so.PXH / 100 - 1 : GetQdIndex(splitc.QDcss, is13, so);

                            var m_2 = zqdm.FirstOrDefault(p => p.MC == so.MC);
                            if (m_2 != null)
                            {
                                // SJB keeps the list's value when the template's SJB is null; the
                                // other fields take the template value, ChildCommonQDs by
                                // reference.
                                var tmpsjb = m_2.SJB;
                                m_2.BJ = so.BJ;
                                m_2.NAME_QDBJ = so.NAME_QDBJ;
                                m_2.ChildCommonQDs = so.ChildCommonQDs;
                                m_2.QDLB = so.QDLB;
                                m_2.BJJE = so.BJJE;
                                m_2.JE = so.JE;
                                m_2.JSF = so.JSF;
                                m_2.READONLY = so.READONLY;
                                m_2.DEKCODE = so.DEKCODE;
                                m_2.DEKNAME = so.DEKNAME;
                                m_2.BJDW = so.BJDW;
                                m_2.MC = so.MC;
                                m_2.dmkey = so.dmkey;
                                m_2.BJ_ZZSF = so.BJ_ZZSF;
                                m_2.BJ_WZQD = so.BJ_WZQD;
                                m_2.IsBjje = so.IsBjje;
                                m_2.PXH = so.PXH;
                                m_2.IsCskhf = so.IsCskhf;
                                m_2.SJB = so.SJB ?? tmpsjb;
                                m_2.SFDM = so.SFDM;
                                m_2.SFITEM = so.SFITEM;
                                m_2.YT = so.YT;
                            }
                        }
                    }
                }

                // zjfindex stays 0 in 1.3 mode; in 0.8 mode at least one matching list must exist,
                // since its FYL is read into the split entry's FYHSDLB.
                var zjfindex = 0;
                if (!is13)
                {
                    splitc.FYHSDLB = splitqd.FirstOrDefault().FYL;//连0.8时未对费用率进行处理
                    zjfindex = ZjfIndex(splitc.QDcss);
                }

                get08QdRate();

                foreach (var qdm in splitqd)
                {
                    foreach (var zqdm in qdm.QDXMdict.Values)
                    {
                        for (var j = 0; j < zqdm.Count; j++)
                        {
                            var qdxm = zqdm[j];
                            // The three names below end with continue, so their amounts are not
                            // recalculated in this loop.
                            switch (qdxm.MC)
                            {
                                case "安全文明施工费(计列)":
                                    qdxm.MC = "安全文明施工费";
                                    // The plain-named safety item moves only when zjfindex is
                                    // nonzero and differs from j. The removed position is j, or j
                                    // + 1 when j is past zjfindex, e.g. j 5 and zjfindex 2 remove
                                    // position 6.
                                    if (zjfindex != j && zjfindex != 0)
                                    {
                                        Interactivity.SetValue(zqdm, qdxm, zjfindex);

                                        var ind = j;
                                        if (j > zjfindex) ind++;
                                        Interactivity.Remove(zqdm, zqdm[ind]);
                                    }
                                    continue;
                                case "雨季施工增加费":
                                    // Rain and winter items are placed at the index
                                    // getIndexFromPxh finds for the PXH held in the global
                                    // settings; int.Parse throws FormatException when a setting is
                                    // not an integer.
                                    Interactivity.SetValue(zqdm, qdxm, getIndexFromPxh(zqdm, int.Parse(App.Global.YjzjPxh)));
                                    continue;
                                case "冬季施工增加费":
                                    Interactivity.SetValue(zqdm, qdxm, getIndexFromPxh(zqdm, int.Parse(App.Global.DjzjPxh)));
                                    continue;
                            }
                            if (!is13 && qdxm.MC == "夜间施工增加费" && qdxm.QDLB == "清单0.8" && qdxm.SFDM == "AST13070507")
                            {
                                var xz = qdxm.JSF_2;

                                // In 0.8 mode the night fee is reduced by rate times itself. With
                                // rate 1 this leaves 0, and the removed amount is credited to the
                                // 1.3 list's YJZJJE when one is present.
                                qdxm.JSF_2 = decimal.Round(qdxm.JSF_2 - xz * (decimal)rate, 6);
                                // Only the first 1.3 list receives YJZJJE, and its value is
                                // overwritten, not added to.
                                var yjqd13 = splitqd.FirstOrDefault(_ => _.QDLB == "1.3");
                                if (yjqd13 != null) yjqd13.YJZJJE = xz - qdxm.JSF_2;
                            }
                            qdxm.IsTargetJse = true;
                            if (is13)
                            {
                                // In 1.3 mode JE is JSF scaled by rate only when BJ_ZZSF is set,
                                // e.g. JSF 200 with rate 0.59 gives 118; other items keep JE equal
                                // to JSF.
                                var isxz = qdxm.BJ_ZZSF == EnumBJ_ZZSF.是;
                                qdxm.JE = qdxm.JSF * (isxz ? (decimal)rate : 1);
                                if (qdxm.MC == "利用坐标架生产") qdxm.JE = 0;
                                // jsf adds the BJJE percentage markup when BJ is set. For example,
                                // JE 100 with BJJE 5 gives 105. JSF_2 is rescaled by jsf/JSF, and
                                // is left as is when JSF is 0.
                                var jsf = qdxm.JE * (qdxm.BJ ? (decimal)(1 + qdxm.BJJE / 100) : 1);
                                qdxm.JSF_2 = qdxm.JSF == 0 ? qdxm.JSF_2 : decimal.Round(jsf * qdxm.JSF_2 / qdxm.JSF, 6);
                                // jsfOld keeps the two-place amount before the rate step, for the
                                // formula text below.
                                var jsfOld = Math.Round(qdxm.JSF_2, 2);
                                // The night fee is scaled by rate; other items lose HL percent
                                // times rate, e.g. JSF_2 100, HL 10 and rate 0.59 give 100 - 5.9 =
                                // 94.1, and the 5.9 is added to YJZJJE. In 1.3 mode every list in
                                // splitqd has QDLB "1.3", so the lookup finds the first one.
                                if (qdxm.MC == "夜间施工增加费")
                                {
                                    qdxm.JSF_2 = decimal.Round(qdxm.JSF_2 * (decimal)rate, 6);
                                }
                                else
                                {
                                    var xz = qdxm.JSF_2;

                                    qdxm.JSF_2 = decimal.Round(qdxm.JSF_2 - xz * (decimal)qdxm.HL / 100 * (decimal)rate, 6);
                                    splitqd.FirstOrDefault(_ => _.QDLB == "1.3").YJZJJE += xz - qdxm.JSF_2;
                                }

                                // FBFX is rebuilt as formula text that keeps the QDNC prefix when
                                // present, else uses the list kind, followed by the reduction, the
                                // amounts before and after, the markup factor and FYL divided by
                                // rate as a percentage.
                                qdxm.FBFX = string.Format(
                                    "{0}:{1}*([{2}+{3}*税率X/100]/[{4}*税率X/100])+X*({5}-[{6}+{7}*税率X/100]/[{8}*{9}*税率X/100]);",
                                    qdxm.FBFX.StartsWith("QDNC") ? "QDNC" : qdxm.QDLB, Math.Round(jsfOld - Math.Round(qdxm.JSF_2, 2), 2),
                                    jsfOld,
                                    Math.Round(qdxm.JSF_2, 2),
                                    jsfOld - Math.Round(qdxm.JSF_2, 2)
                                    , qdxm.BJ ? "1+" + qdxm.BJJE / 100 : "1",
                                    jsfOld, ((double)splitqd[0].FYL / rate).ToString("f2") + "%",
                                    Math.Round(qdxm.JSF_2, 2),
                                    ((double)splitqd[0].FYL / rate).ToString("f2") + "%"
                                    );
                            }
                            else
                            {
                                // In 0.8 mode rate stays 1, so JE is JSF times 1.03 except for
                                // "其他项目", e.g. JSF 200 gives 206, and JSF_2 is only rounded on the
                                // next step.
                                var isxz = qdxm.BJ_ZZSF == EnumBJ_ZZSF.是;
                                qdxm.JE = qdxm.JSF * (isxz ? (decimal)rate : 1) * (qdxm.MC == "其他项目" ? 1 : 1.03m);
                                if (qdxm.MC == "利用坐标架生产") qdxm.JE = qdxm.JSF;

                                qdxm.JSF_2 = decimal.Round(qdxm.JSF_2 * (isxz ? (decimal)rate : 1), 6);
                                var jsfOld = Math.Round(qdxm.JSF_2, 2);
                                qdm.YJZJJE += decimal.Round(qdxm.JSF * (decimal)rate - qdxm.JSF_2, 6, MidpointRounding.AwayFromZero);//根据湖南修改

                                // With rate 1 this is JSF_2 times 1.0103 minus JSF / 100 for items
                                // other than "其他项目", e.g. JSF and JSF_2 both 200 give 202.06 - 2 =
                                // 200.06.
                                qdxm.JSF_2 = decimal.Round(qdxm.JSF_2 * (qdxm.MC == "其他项目" ? 1 : (decimal)(1 + 1.03 / 100)) - qdxm.JSF * (decimal)rate / 100, 6);
                                qdxm.FBFX = string.Format(
                                    "{0}:{1}*(1.03+1);",
                                    qdxm.FBFX.StartsWith("QDNC08") ? "QDNC08" : qdxm.QDLB, Math.Round(jsfOld, 2)
                                    );
                            }
                        }
                        // The reordering below runs only in 0.8 mode, and which variant runs
                        // depends on whether any item has CheckSysQd set.
                        if (is13) continue;
                        var tmpindex = 0;
                        var tmplist = zqdm.ToList();
                        if (tmplist.FirstOrDefault(_ => _.CheckSysQd) == null)
                        {
                            var zjfindex2 = ZjfIndex(splitc.QDcss);
                            for (var j = 0; j < zqdm.Count; j++)
                            {
                                var qdxm = zqdm[j];
                                // The local _OrderByCs moves the winter item, and the rain item
                                // only when OperateName is "1.9", to its configured PXH position
                                // and steps j back one so the loop visits that position again.
                                _OrderByCs(qdxm, zqdm, ref j);
                                switch (qdxm.MC)
                                {
                                    case "夜间施工增加费":
                                        _SetWindex(j, zqdm, zjfindex2, ref tmpindex);
                                        break;
                                    case "行车干扰施工增加费":
                                        _SetWindex(j, zqdm, zjfindex2, ref tmpindex);
                                        break;
                                    case "安全生产费":
                                        _SetWindex(j, zqdm, zjfindex2, ref tmpindex);
                                        break;
                                }

                                void _OrderByCs(ZaoJia_Qd_Qdxm qm, List<ZaoJia_Qd_Qdxm> qdxms,
                                    ref int ii)
                                {
                                    if (DatabaseOperator.OperateName == "1.9")
                                    {
                                        if (qm.MC == "雨季施工增加费")
                                        {
                                            Interactivity.SetValue(qdxms, qm,
                                                getIndexFromPxh(qdxms, int.Parse(App.Global.YjzjPxh)));
                                            ii--;
                                        }
                                    }

                                    if (qm.MC == "冬季施工增加费")
                                    {
                                        Interactivity.SetValue(qdxms, qm,
                                            getIndexFromPxh(qdxms, int.Parse(App.Global.DjzjPxh)));
                                        ii--;
                                    }
                                }

                                // tmpindex starts at 0 and only decreases, so each move lowers the
                                // skip position by one; e.g. with zjfindex2 4 the first item at j
                                // 3 stays in place. Otherwise the item goes to SetValue without an
                                // index and the item at zjfindex2 + 1 is removed.
                                void _SetWindex(int i, List<ZaoJia_Qd_Qdxm> sqdm, int zjfi,
                                    ref int ii)
                                {
                                    if (i == zjfindex2 + ii - 1) return;
                                    Interactivity.SetValue(sqdm, sqdm[i]);
                                    ii--;
                                    Interactivity.Remove(sqdm, sqdm[zjfindex2 + 1]);
                                }
                            }
                        }
                        else
                        {
                            // These moves act on tmplist, the copy made by ToList. zjfindex grows
                            // by one for each night item and for each traffic or safety item
                            // without CheckSysQd.
                            for (var j = 0; j < zqdm.Count; j++)
                            {
                                var qdxm = zqdm[j];
                                switch (qdxm.MC)
                                {
                                    case "夜间施工增加费":
                                        if (qdxm.CheckSysQd)
                                        {
                                            Interactivity.RemoveAt(tmplist, j);
                                            Interactivity.SetValue(tmplist, qdxm, 0);
                                            zjfindex++;
                                        }
                                        else
                                        {
                                            zjfindex++;
                                            Interactivity.RemoveAt(tmplist, j);
                                            Interactivity.SetValue(tmplist, qdxm, zjfindex);
                                        }
                                        break;
                                    case "行车干扰施工增加费":
                                    case "安全生产费":
                                        if (qdxm.CheckSysQd)
                                        {
                                            Interactivity.RemoveAt(tmplist, j);
                                            Interactivity.SetValue(tmplist, qdxm, 0);
                                        }
                                        else
                                        {
                                            zjfindex++;
                                            Interactivity.RemoveAt(tmplist, j);
                                            Interactivity.SetValue(tmplist, qdxm, zjfindex);
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    #region 监理费
                    if (is13 || true)////但是将08清单模型添加了监理费, 和定额计算时的1.3清单模型一起算了
                    {
                        // The keyed item is the one whose SFDM equals the first list's SFDM, so at
                        // least one list must exist here; with OperateName "1.9" in 0.8 mode only
                        // 1.3 lists are summed and the key becomes "AST13070507".
                        var pxzjf = splitqd.FirstOrDefault(p => p.AZLB == azlb && p.QDLB == (is13 ? "1.3" : "0.8"));
                        var _splitqd = splitqd;
                        var key = pxzjf.SFDM;
                        if (!is13 && DatabaseOperator.OperateName == "1.9")
                        {
                            _splitqd = _splitqd.Where(t => t.QDLB == "1.3").ToList();
                            key = "AST13070507";
                        }

                        var jldf = pxzjf.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == key);
                        if (jldf != null)
                        {
                            var jldfjsf = 0m;
                            // The sum takes the keyed item's JE from each list except the first,
                            // with the BJJE markup only in 1.3 mode when BJ is set, e.g. two later
                            // lists with JE 100 and 200 give 300 in 0.8 mode.
                            foreach (var qd in _splitqd)
                            {
                                var lastj = qd.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == key);
                                if (qd != _splitqd.FirstOrDefault())
                                {
                                    if (is13)
                                        jldfjsf += decimal.Round(lastj.JE * (decimal)(1 + lastj.BJJE / 100 * (lastj.BJ ? 1 : 0)), 6);
                                    else jldfjsf += decimal.Round((decimal)(lastj.JE), 6);
                                    continue;
                                }
                            }
                            // JSF and JSF_2 keep 4 places in 1.3 mode and 6 in 0.8, while JE keeps
                            // 4 in both.
                            jldf.JSF = decimal.Round(jldfjsf, is13 ? 4 : 6);
                            jldf.JSF_2 = decimal.Round(jldf.JSF, is13 ? 4 : 6);
                            jldf.JE = decimal.Round(jldf.JSF, 4);

                            // The total is capped at the summed JE of the AST13070508 items. A
                            // cap is applied only when such items exist.
                            var tmpmax = splitqd.Sum(p => p.QDXMdict[MainViewModel.InstanceMainVm.DEKID].FirstOrDefault(ip => ip.SFDM == "AST13070508")?.JE);
                            // Each list must have an entry for the current DEKID, since the
                            // dictionary indexer throws KeyNotFoundException otherwise.
                            if (splitqd.Any(p => p.QDXMdict[MainViewModel.InstanceMainVm.DEKID].Any(ip => ip.SFDM == "AST13070508")))
                                jldf.JSF = jldf.JE = (jldf.JSF <= tmpmax) ? jldf.JSF : (decimal)tmpmax;
                        }
                        #region 其他项目费
                        // Each list's AST13070508 item is raised to the summed JSF of items whose
                        // FBFX contains "固定值x" when that sum is larger, e.g. JSF 80 against a sum
                        // of 100 sets JSF, JSF_2 and JE to 100; a larger JSF is kept.
                        foreach (var qd in splitqd)
                        {
                            var lst = qd.QDXMdict.Values.FirstOrDefault();
                            var otherxm = lst.FirstOrDefault(t => t.SFDM == "AST13070508");
                            if (otherxm == null) continue;
                            if (qd.QDLB== "0.8")otherxm.QDLB = "0.8";
                            else if (qd.QDLB == "清单1.3") otherxm.QDLB = "清单1.3";
                            var listChildQd = lst.ToList().FindAll(t => t.FBFX.Contains("固定值x"));
                            decimal otherTotal = listChildQd.Sum(t => t.JSF);
                            decimal cha = otherxm.JSF - otherTotal;
                            if (cha < 0) otherxm.JSF = otherxm.JSF_2 = otherxm.JE = otherTotal;
                        }

                        #endregion
                    }
                    #endregion
                    // Final rounding away from zero, to 2 places in 1.3 mode and 6 in 0.8, on each
                    // list's first item list only; e.g. 2.345 becomes 2.35 in 1.3 mode.
                    foreach (var splitqdm in splitqd.Select(t => t.QDXMdict.Values.FirstOrDefault()))
                    {
                        foreach (var model in splitqdm)
                        {
                            model.JE = decimal.Round(model.JE, is13 ? 2 : 6, MidpointRounding.AwayFromZero);
                            model.JSF = decimal.Round(model.JSF, is13 ? 2 : 6, MidpointRounding.AwayFromZero);
                            model.JSF_2 = decimal.Round(model.JSF_2, is13 ? 2 : 6, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the guardrail category with toCs true a new list is built from the telecom one;
        /// otherwise the current project's first 1.3 list of the category is returned, with telecom
        /// mapped to telecom project.
        /// </summary>
        public static QdModel GetMrqdFromDekID(ZaoJia_Property dwgc, string dekid, EnumAzlb azlb, bool toCs = true)
        {
            if (azlb == EnumAzlb.火钢管网护栏 && toCs)
            {
                // The guardrail list is built on a copy of the telecom list, so the list the project holds stays as it is.
                var psqdm = MvvmData.DeClone(GetMrqdFromDekID(dwgc, dekid, EnumAzlb.电力通信工程));
                psqdm.AZLB = EnumAzlb.火钢管网护栏;
                foreach (var qdm in psqdm.QDXMdict.Values)
                {
                    // Each item list must contain an item with SFDM "AST13070507", since
                    // FirstOrDefault returns null otherwise and the assignment throws.
                    qdm.FirstOrDefault(p => p.SFDM == "AST13070507").AZLB = EnumAzlb.火钢管网护栏;
                    if (qdm.FirstOrDefault(p => p.MC == "坐标计算") == null)
                    {
                        qdm.Add(new ZaoJia_Qd_Qdxm(GzyczStaticStrings.CsQdStaticString, string.Empty)
                        {
                            AZLB = EnumAzlb.火钢管网护栏,
                            MC = "坐标计算",
                            PXH = 900,
                            CheckSysQd = true,
                            QDLB = "1.3",
                            DEKCODE = "1-12-1-8",
                            DEKNAME =
                                       "利用坐标架生产复杂刀形塑铜绞线",
                            BJDW = "促",
                            BJ_WZQD = EnumBJ_WZQD.否,
                            BJ_ZZSF = EnumBJ_ZZSF.是,
                            SFDM = "ASTGG13070507",
                            SFITEM = "A!A!~13070507!坐 标 计 算!JSF~511.11~0.3~0.09~3.164831 ~0.004~0.005753 ~0.004 ~0.015 ~0.11~0.705283 ~0.158 ~0.44 ~0.19 ~0.92 ~0.69 ~0.39 ~1.01 ~1.06 ~$511.11!未计价材料费!COM!0!材料费!0.7052830 !0.010 ~0.0045 ~0.0129 ~0.04 ~0.0036 ~0.020!元!None.None.False.False!2.13!AST1307 !1.0!!机械费!3.1648310 !0.004 ~0.005753 ~0.004 ~0.015 ~0.11!元!None.None.False.False!2.11!AST1307 !1.0!!人工费!0.30 !0.30!元!None.None.False.False!2.1!AST1307 !1.0!!工程量单价!None!元!None.None.False.False!NONE!NONE!0.0!False!!材料费!0.15 !0.15!元!None.None.False.False!2.17!AST1307 !1.0!!机械费!0.09 !0.09!元!None.None.False.False!2.13!AST1307 !1.0!!$511.11!!2.1.1!1.0!False!True!False!False!False!False!0.00 !False!True!False!False!False!AST1307!False!!False!_c_PrjpxhKey!13030106~01010001;1~13040202~01010029;1~13040204~01010029;1!",
                            IsSynzjf = false,
                            NAME_QDBJ = "导线直线",
                            YT = 1
                        });
                    }
                }
                // New KEY and ID values keep the copy distinct from the telecom list it was cloned
                // from, and BDTemplateID is cleared.
                psqdm.KEY = Guid.NewGuid().ToString();
                psqdm.BDTemplateID = "";
                psqdm.ID = Guid.NewGuid().ToString();
                psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "安全文明施工费").YT = 1;
                psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "安全文明施工费").SFITEM +=
                    "~3!输电线路电缆敷设物资运输费86立方以内金额!EVDEBEX!0.15!0.16!0.18!0.20!0.24!0.34!0.40!0.44!0.47!0.53!0.53!0.55!0.82!0.96!1.08!1.26!1.51!1.55!1.76!1.89!2.16!2.46!2.69!3.98!4.26!5.10!5.87!6.78!7.17!7.31!8.49!8.80 !10.04 !10.64 !11.58 !12.88 !14.22 !15.18 !16.43!17.55!19.05!20.21!21.56!22.70!24.64!25.81!27.71!30.76!31.85!36.70!39.22!指标单位：1公里!0.1530365~0.02426 ~0.001098 ~0.007166 ~0.0069046~0.0122012~0.0079024!$10百元!$48.06230~0.363 !0.165 ~1.075 !1.036 !1.830 ~1.186 !2.08!1.39!1.88!1.94!2.86!5.81!4.67!0.745500870~0.118298093~0.005355479~0.034949006~0.033670854~0.059511243~0.038545756!$10百元!$234.23419~1.770690 !0.803860 ~5.243430 !5.052070 !8.927330~5.781110!10.15!12.39!9.18!9.41!13.95!14.69!10.02!0.0070514~0.0011719~0.0000594~0.0003625~0.0003618~0.0006740~0.0004306!m3!$10.066857~5.285406 ~4.781451 ~2.165993 ~0.395986 ~10.066857~0.763369#!计价材料费!LZCLF!1!00000!$10.06#!材料费合计!HJ!513!$10.07#!定额人工费!DERGF!521!$2.17#!定额机械费!DEJXF!523!$5.29#!费率!FYL!707!$57.37#!CXS!WXS!ZJFXS!0!GCYT!云南!ZCYT!云南!CGDT!云南!TXSGCQDDM!输电线路电缆敷设!BGRQ!2018-04-04!HSBZ!0!KTBZ!0!HXBZ!0!BZ!!JGBD!0!ZYJSYQ!1.1.4!SUTotalFF!444 !SUTotalF!1.61~1.69 !~6.46!~8.2125~2.74!QDFYL!56.356357887~61.66~58.935313655~59.666666667!DEFYBD!53.356657788!FYBDZDZ!53.356657789!FYBDZXZ!53.356657788!FYHSDLB!59.666666667!FYLDKZKS!4.0 !FYKZMRDJ!80 !JSF!0!BCZQDTS!2.15!ORIQDID!011f990d-3750-46b0-a536-61f961361562!TGSFDM1!1307 !TGSFDM2!1307 !SJF!10.07!BGZXQDFYL!0!BGZXQDFYLFLX!0!BGZXXS!0!PSGCYT!2!BJ!FALSE!DEFLIST!!FLXLB!!FLX!!RESBS!!SFCS!!MergedDWDESFDMs!12!!!";

                // List.Remove with null, when a name is not found, returns false without throwing,
                // so absent items are skipped.
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "三级市政工程附加费"));
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "内高原施工增加费"));
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "有害健康工作津贴"));
                // The "现场监理费用" item must exist; it is raised by 2 percent and rounded to two
                // places away from zero into JSF, JSF_2 and JE, e.g. 100 becomes 102.00.
                var qdx_jlf = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "现场监理费用");
                qdx_jlf.JSF += qdx_jlf.JSF * (decimal)0.02;
                qdx_jlf.JSF_2 = qdx_jlf.JSF = qdx_jlf.JE = decimal.Round(qdx_jlf.JSF, 2, MidpointRounding.AwayFromZero);

                // This item must exist; it becomes editable with a zero markup.
                var qddelxscsjl = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "施工辅助费(敷设光缆或电缆)");
                qddelxscsjl.BJ_WZQD = EnumBJ_WZQD.是;
                qddelxscsjl.BJ = true;
                qddelxscsjl.BJJE = 0;

                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "雨季施工增加费"));
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "冬季施工增加费"));
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "施工成果资料汇编整理费"));
                psqdm.QDXMdict.FirstOrDefault().Value.Remove(psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "工程排污费"));

                // The item renamed to SFDM "ASTGG13070508" must exist, and the lookup below finds
                // it through that code.
                psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(_ => _.MC == "根据人员意见和人员数量核算的考勤水电费").SFDM = "ASTGG13070508";
                var jldf = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == "ASTGG13070508");
                if (jldf != null)
                {
                    var jldfjsf = 0m;
                    var lastj = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == "ASTGG13070508");


                    // jxzxs is 106.61 divided by JSF + YJZJJE + DJZJ, rounded to 4 places, e.g. a
                    // sum of 100 gives 1.0661; a zero sum throws DivideByZeroException.
                    float jxzxs = (float)Math.Round((double)(106.61m / (lastj.JSF + lastj.YJZJJE + lastj.DJZJ)), 4);
                    var arjxzxs = jxzxs;
                    lastj.BJ = true;
                    lastj.BJJE = 0;
                    // The "基准里程" item and the first item whose SFDM contains a colon must exist.
                    // The formula factor is 1 - (YJZJJE + DJZJ) / JSF to 4 places, e.g. 10 over
                    // 100 gives 0.9000, so JSF must be nonzero.
                    var jz = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.MC == "基准里程");
                    var car = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM.Contains(":"));
                    jz.JE = jz.JSF = jz.JSF_2 = 3.5m;
                    lastj.FBFX = jz.SFDM + ":" + jz.JSF + ";" + car.SFDM + ":" + 3.5m + ";ZZCJF;ASTGG13070508:X" +
                                 "*" +
                                 decimal.Round(1 - (lastj.YJZJJE + lastj.DJZJ) / lastj.JSF, 4) + "+3.5*0.92*" + jxzxs +
                                 "*512/1000";
                    lastj.JSF = decimal.Round(jldfjsf - (lastj.YJZJJE + lastj.DJZJ), 2, MidpointRounding.AwayFromZero);
                    lastj.JSF_2 = decimal.Round(lastj.JSF, 2, MidpointRounding.AwayFromZero);
                    lastj.JE = decimal.Round(lastj.JSF, 2, MidpointRounding.AwayFromZero);

                    // tmpmax sums YJZJJE + DJZJ over every item of the first list; "ASTGG13070507"
                    // is the SFDM given to the "坐标计算" item added above, and that item is capped at
                    // tmpmax.
                    var tmpmax = psqdm.QDXMdict.FirstOrDefault().Value.Sum(p => p.YJZJJE + p.DJZJ);
                    jldf = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == "ASTGG13070507");
                    if (jldf != null)
                        jldf.JSF = jldf.JE = (jldf.JSF <= tmpmax) ? jldf.JSF : tmpmax;

                    // zjj2 is the first "制表机费" item and zjj the first one with BJ_ZZSF set; they
                    // may be the same object, in which case the second FBFX assignment wins.
                    var z = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.SFDM == "ASTGG13070507");
                    var zjj = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.MC == "制表机费" && p.BJ_ZZSF == EnumBJ_ZZSF.是);
                    var zjj2 = psqdm.QDXMdict.FirstOrDefault().Value.FirstOrDefault(p => p.MC == "制表机费");
                    // Above 500 the item is set to 500, otherwise to tmpmax, both rounded to two
                    // places, e.g. 620 gives 500.00 and 320.456 gives 320.46. The FBFX texts are
                    // written only when arjxzxs exceeds 1, roughly when the positive sum in jxzxs
                    // is below 106.61.
                    if (tmpmax > 500)
                    {
                        if (arjxzxs > 1)
                        {
                            zjj2.FBFX = z.SFDM + ":500.00000;ASTGG13070507:X*" +
                                                decimal.Round(1 - (500 + jldfjsf - (lastj.YJZJJE + lastj.DJZJ)) / z.JSF,
                                                    2, MidpointRounding.AwayFromZero);
                            zjj.FBFX = z.SFDM + ":50.00000;ASTGG13070507:X*" +
                                                decimal.Round(1 - (50 + jldfjsf - (lastj.YJZJJE + lastj.DJZJ)) / z.JSF,
                                                    2, MidpointRounding.AwayFromZero);
                        }
                        z.JSF = decimal.Round(500, 2, MidpointRounding.AwayFromZero);
                        z.JSF_2 = decimal.Round(z.JSF, 2, MidpointRounding.AwayFromZero);
                        z.JE = decimal.Round(z.JSF, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (arjxzxs > 1)
                        {
                            zjj2.FBFX = z.SFDM + ":500.00000;ASTGG13070507:X*" + "1";
                            zjj.FBFX = z.SFDM + ":50.00000;ASTGG13070507:X*" + "1";
                        }

                        z.JSF = decimal.Round(tmpmax, 2, MidpointRounding.AwayFromZero);
                        z.JSF_2 = decimal.Round(z.JSF, 2, MidpointRounding.AwayFromZero);
                        z.JE = decimal.Round(z.JSF, 2, MidpointRounding.AwayFromZero);
                    }
                }

                return psqdm;
            }
            else
            {
                // Here the mapping runs opposite to the three-parameter overload, and both
                // branches below run the same query.
                if (azlb == EnumAzlb.电力通信) azlb = EnumAzlb.电力通信工程;

                if (azlb == EnumAzlb.电力通信工程)
                {
                    var qdm = dwgc.AllQDs.FirstOrDefault(p => p.QDLB == "1.3" && p.AZLB == azlb && p.BJMC == GetBjmc(azlb));
                    return qdm;
                }
                else
                {
                    return dwgc.AllQDs.FirstOrDefault(p => p.QDLB == "1.3" && p.AZLB == azlb && p.BJMC == GetBjmc(azlb));
                }
            }
        }

        /// <summary>
        /// Only the Ax list kind uses fixed names, with guardrail and transmission line sharing
        /// one; otherwise, and for unlisted categories, the enum name is used, with both telecom
        /// categories giving the telecom project name.
        /// </summary>
        private static string GetBjmc(EnumAzlb a)
        {
            if (App.Global.GFAstQdLB == "Ax")
            {
                if (a == EnumAzlb.火钢管网护栏)
                {
                    return "杆塔基础,转角桩及横担组立工程";
                }
                if (a == EnumAzlb.输电线路)
                {
                    return "杆塔基础,转角桩及横担组立工程";
                }
                if (a == EnumAzlb.架空送电线路)
                {
                    return "杆塔基础组立工程";
                }
                if (a == EnumAzlb.热力管网土木)
                {
                    return "热力管网土木工程";
                }
                if (a == EnumAzlb.电力通信 || a == EnumAzlb.电力通信工程) a = EnumAzlb.电力通信工程;
                return a.ToString();
            }
            else
            {
                if (a == EnumAzlb.电力通信 || a == EnumAzlb.电力通信工程) a = EnumAzlb.电力通信工程;
                return a.ToString();
            }
        }

        public static ZaoJia_Qd_Qdxm Get08Csqd(EnumAzlb azlb)
        {
            var bjmc = GetBjmc(azlb);
            // The guardrail category uses its own name and other categories append "工程" to the
            // GetBjmc result, e.g. 变电 becomes "变电工程" outside the Ax list kind; null is returned
            // when List_1 is empty.
            bjmc = azlb == EnumAzlb.火钢管网护栏 ? "火钢管网护栏" : (bjmc + "工程");
            var cs08lst = new global::Alvorio.WPF.ZaoJia.Model.ZaoJia_Qd__Qdlb.GetByCreatTime().GoSubmit(_ => _.BJMC == bjmc && _.MC == "安全文明施工及临时设施费");
            var model = cs08lst.List_1.FirstOrDefault();
            return model == null ? null : model.ToZaoJia_Qd_Qdxm();
        }
    }
}
