/*
 * Prepares imported assessment records for loading into the current project. It first checks the
 * project's inquiry lists whose FENBUBH is 0, and if a bill row in their grid matches a record
 * code, it prompts the user and may return false. Otherwise it replaces each record's four child
 * lists with empty ones and calls ChaZhgyData. It then gives records and children fresh IDs,
 * blanks "0.00" texts, links children to their parent and sets Zyrgf and Cllrgf on the ZcfList and
 * ZlfList entries. It then returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using C1.WPF.FlexGrid;
using Alvorio.AlvorioException;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Context;
using Alvorio.WPF.ZaoJia.Common.Utils;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Ribbon;

namespace Alvorio.Provice.ZenbeNo.Ribbon.BianZhi
{
    public class DataToGc_Hun : DataToGc
    {
        public bool LoadExcelQd_Hun(List<AssessmentRecord> LstObjZhys)
        {
            #region 检查清单中的某一条是否已经导入
            int BtFbcch = 0;

            List<GcInquiryList> ListLstZJJjcxLst = CurrGD.CurrProject.ListJjcx.Where(m => m.FENBUBH == BtFbcch).ToList();
            List<AssessmentRecord> ListTzZhys;

            if (ListLstZJJjcxLst.Count > 0)
            {
                for (int i = 0; i < ListLstZJJjcxLst.Count; i++)
                {
                    if (ListLstZJJjcxLst[i] != null && ListLstZJJjcxLst[i].TzZhys != null && ListLstZJJjcxLst[i].TzZhys.Count > 0)
                    {
                        ListTzZhys = ListLstZJJjcxLst[i].TzZhys;
                        FlexGrid ObjFgQD = ListLstZJJjcxLst[i].FgQD;

                        if (ListTzZhys.Count > 0 && ObjFgQD != null)
                        {
                            for (int j = 0; j < ObjFgQD.Rows.Count; j++)
                            {
                                //清单项 在当前特征单专业 中体现
                                bool storeInfo = ListTzZhys.Exists(o => o.f_gclxlsh == ObjFgQD.GetCellText(j, 1));

                                // A row matches when its column 1 text equals any record's
                                // f_gclxlsh. The dialog opens once for each matching row. A result
                                // of 0 ends the import with false, and any other result lets the
                                // scan go on.
                                if (storeInfo)
                                {
                                    DialogView dg = new DialogView();
                                    dg.ShowMessageRefuse("存在工程量清单", 0, ListTzZhys[0].f_gclxlsh);
                                    if (dg.GetRes() == 0)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion 检查清单中的某一条的特征单 是否已经导入

            #region //查询原始数据 是否已导入
            #region 先清除原始数据

            foreach (AssessmentRecord ObjTemp in LstObjZhys)
            {
                if (LstObjZhys.Count > 0)
                {
                    // Each query keeps only elements missing from the list it reads, and there are
                    // none, so each of these four lists becomes a new empty list.
                    ObjTemp.ListQdRcj = (from o in ObjTemp.ListQdRcj where !ObjTemp.ListQdRcj.Contains(o) select o).ToList();
                    ObjTemp.ListPerRcj = (from o in ObjTemp.ListPerRcj where !ObjTemp.ListPerRcj.Contains(o) select o).ToList();
                    ObjTemp.ZcfList = (from o in ObjTemp.ZcfList where !ObjTemp.ZcfList.Contains(o) select o).ToList();
                    ObjTemp.ZlfList = (from o in ObjTemp.ZlfList where !ObjTemp.ZlfList.Contains(o) select o).ToList();

                    var ListTemp = LstObjZhys.Cast<dynamic>().ToList();
                    // This runs once per record, and each call gets the full input list rather
                    // than only the current record.
                    ObjTemp.ChaZhgyData(ref ListTemp, true);
                }
            }
            #endregion 先清除原始数据

            // FirstOrDefault gives null if every record is named "措施项目". That includes an empty input list.
            AssessmentRecord ObjZy = LstObjZhys.FirstOrDefault(o => o.ProjectName.ToString() != "措施项目");
            #endregion

            #region 赋值止
            foreach (AssessmentRecord ObjTempZY in LstObjZhys)
            {
                // Every record gets a new ID, even one whose JjcxList is null and that skips the
                // rest of the loop body.
                ObjTempZY.ID = Guid.NewGuid();

                if (ObjTempZY.JjcxList == null)
                {
                    continue;
                }
                foreach (GcRecordEntry ObjQdRcj in ObjTempZY.ListQdRcj)
                {
                    ObjQdRcj.ID = Guid.NewGuid();
                    ObjQdRcj.Ywzy = 0;
                    ObjQdRcj.Ywzy3 = 0;
                    ObjQdRcj.Je1 = 0;
                    ObjQdRcj.Gcl = 0;

                    // Amount, note or quantity text that is exactly "0.00" is shown as empty;
                    // other zero texts such as "0" stay as they are.
                    if (ObjQdRcj.Je == "0.00")
                    {
                        ObjQdRcj.Je = "";
                    }

                    if (ObjQdRcj.Jstjsm == "0.00")
                    {
                        ObjQdRcj.Jstjsm = "";
                    }

                    if (ObjQdRcj.Sl == "0.00")
                    {
                        ObjQdRcj.Sl = "";
                    }

                    ObjQdRcj.parent = ObjTempZY;
                }

                foreach (ZaoJia_GC_PerRCJ ObjPerRcj in ObjTempZY.ListPerRcj)
                {
                    ObjPerRcj.ID = Guid.NewGuid();
                    ObjPerRcj.parent = ObjTempZY;
                    ObjPerRcj.f_gclxlsh = "";
                    ObjPerRcj.Ywzy = 0;

                    if (ObjPerRcj.Jsgz == "0.00")
                    {
                        ObjPerRcj.Jsgz = "";
                    }
                }

                foreach (AssessmentRecord ObjZhys in ObjTempZY.ZcfList)
                {
                    // The ordering compares Rcjquota as text, so quotas "10", "9" and "0" come out
                    // as "9" then "10", and the "0" is dropped.
                    IEnumerable<ZaoJia_GC_PerRCJ> LstTemp = from o in ObjZhys.ListPerRcj where o.Rcjquota != "0" orderby o.Rcjquota descending select o;

                    for (int i = 0; i < ObjZhys.ListQdRcj.Count; i++)
                    {
                        ZaoJia_GC_PerRCJ ObjTempRcj;

                        try
                        {
                            // When there are more bill entries than nonzero quotas, ElementAt
                            // throws for the extra indexes, and those entries keep their current
                            // Zyrgf and Cllrgf values.
                            ObjTempRcj = LstTemp.ElementAt(i);
                        }
                        catch
                        {
                            continue;
                        }

                        // These conversions sit outside the try, so a non-numeric Rcjquota or
                        // Rjcllgrgf text ends the method with an exception.
                        ObjZhys.ListQdRcj[i].Zyrgf = Convert.ToDecimal(ObjTempRcj.Rcjquota);
                        ObjZhys.ListQdRcj[i].Cllrgf = Convert.ToDecimal(ObjTempRcj.Rjcllgrgf);
                    }
                }

                foreach (AssessmentRecord ObjZhys in ObjTempZY.ZlfList)
                {
                    for (int i = 0; i < ObjZhys.ListQdRcj.Count; i++)
                    {
                        // Entries under ZlfList children have both Zyrgf and Cllrgf reset to zero
                        // instead of taking quota values.
                        ObjZhys.ListQdRcj[i].Zyrgf = 0;
                        ObjZhys.ListQdRcj[i].Cllrgf = 0;
                    }
                }
            }
            #endregion
            // The method gets here unless a duplicate prompt returned 0.
            return true;
        }
    }
}
