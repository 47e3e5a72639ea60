/*
 * Extends undo and redo so that codes 42, 43, 47, 44 and 45 go to local handlers and every other
 * code falls through to the base class. Undo and redo dispatch the same way, so the handlers get
 * no direction flag. DoAzfyChange rewrites its entry in place: it turns a code 45 record into a
 * code 44 one, and after restoring the old tree it can turn a code 44 record back into 45. Each
 * conversion resets successful GcLf messages.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.Provice.ZenbeNo.View
{
    /// <summary>
    /// 撤回重做
    /// </summary>
    public partial class UnReFunctions_Hun : Alvorio.WPF.ZaoJia.View.UnReFunctions
    {

        /// <summary>
        /// Codes 42, 43 and 47 all receive ClassOldBsGl, while 44 and 45 both receive dicOldAzfy.
        /// </summary>
        public override bool DoUnDo(UnReDataEx data)
        {
            switch (data.ObjExLb)
            {
                case 42:
                    return DoBsChange(data, ClassOldBsGl);
                case 43:
                    return DoBsItemChange(data, ClassOldBsGl);
                case 47:
                    return DoBsStateChange(data, ClassOldBsGl);
                case 44:
                    return DoAzfyChange(data, dicOldAzfy);
                case 45:
                    return DoAzfyRestore(data, dicOldAzfy);
                default:
                    return base.DoUnDo(data);
            }
        }

        public override bool DoReDo(UnReDataEx data)
        {
            switch (data.ObjExLb)
            {
                case 42:
                    return DoBsChange(data, ClassOldBsGl);
                case 43:
                    return DoBsItemChange(data, ClassOldBsGl);
                case 47:
                    return DoBsStateChange(data, ClassOldBsGl);
                case 44:
                    return DoAzfyChange(data, dicOldAzfy);
                case 45:
                    return DoAzfyRestore(data, dicOldAzfy);
                default:
                    return base.DoReDo(data);
            }
        }

        /// <summary>
        /// Flips one fee record between code 45 and code 44 by rewriting data in place, so the next
        /// undo or redo of the same entry takes the other branch. It returns true from the 45
        /// branch and the SetAzfyTreeOldFile result from the 44 branch, and false if that branch
        /// throws.
        /// </summary>
        private bool DoAzfyChange(UnReDataEx data, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord>> dicOldAzfy)
        {
            // Only the first begin entry decides the branch; the first entry with code 45 then
            // supplies the old and new data.
            if (data.listBegin[0].ObjExLb == 45)
            {
                UnReDataEx beginData = (from o in data.listBegin
                                        where o.ObjExLb == 45
                                        select o).FirstOrDefault();
                Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord item = beginData.OldData as Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord;
                // For code 45, NewData may hold an AzfyRecord array or a single AzfyRecord; the
                // first array record is used when present, otherwise the old record.
                Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[] azArr = beginData.NewData as Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[];
                Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord az = azArr != null ? azArr[0] : item;
                Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord newAzfy = beginData.NewData as Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord;
                // The rewritten entry is stored under code 44, so the next call on it goes to the
                // else branch.
                int ObjExLb = 44;
                // Both values are computed with az as the first argument, so they differ only in
                // the second record, new versus old.
                double newBsVal = CommonMethods.GetAzfyBsfValOut(az, newAzfy);
                double oldBsVal = CommonMethods.GetAzfyBsfValOut(az, item);
                Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[] oldAzfys = new Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[1]
                {
                    az
                };
                data.OldData = oldAzfys;
                data.NewData = newAzfy;
                data.OldBsVal = oldBsVal;
                data.NewBsVal = newBsVal;
                data.ObjExLb = ObjExLb;
                // listBegin is replaced by a single code 44 entry that keeps the original old and
                // new data, with OperationLb 0.
                System.Collections.Generic.List<UnReDataEx> beginList = new System.Collections.Generic.List<UnReDataEx>();
                beginList.Add(new UnReDataEx
                {
                    ObjExLb = ObjExLb,
                    OldData = beginData.OldData,
                    NewData = beginData.NewData,
                    OperationLb = 0
                });
                data.listBegin = beginList;
                // Successful GcLf messages are set to None under ListExMsgLock, so they no longer
                // report Success after the change.
                System.Collections.Generic.List<ExpandModel> list = CommonMethods.ClassViewModel.ListExMsg.Where((ExpandModel o) => o.BtnId == ProjectCommon.BtnId_GcLf && o.ResultCode == ProjectResultCode.Success).ToList();
                if (list.Any())
                {
                    lock (CommonMethods.ClassViewModel.ListExMsgLock)
                    {
                        list.ForEach(delegate (ExpandModel o)
                        {
                            o.ResultCode = ProjectResultCode.None;
                        });
                    }
                }
            }
            else
            {
                try
                {
                    // The tree is restored from dicOldAzfy first; the record is converted only if
                    // that succeeds and the first begin entry has code 44.
                    bool flag = CommonMethods.SetAzfyTreeOldFile(dicOldAzfy);
                    if (flag && data.listBegin[0].ObjExLb == 44)
                    {
                        UnReDataEx firstBegin = data.listBegin[0];
                        Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[] newAzfys = firstBegin.NewData as Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord[];
                        // The first element of the array held in NewData is used as the current
                        // record.
                        Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord azfy_Gl = newAzfys[0];
                        Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord oldData = firstBegin.OldData as Alvorio.Provice.ZenbeNo.Core.Model.AzfyRecord;
                        double azfyBsfValOut = CommonMethods.GetAzfyBsfValOut(azfy_Gl, oldData);
                        double azfyBsfValOut2 = CommonMethods.GetAzfyBsfValOut(azfy_Gl, azfy_Gl);
                        // The entry converts only when the stored NewBsVal equals the value
                        // computed for azfy_Gl against itself, using exact double equality. A
                        // stored 12.5 against a computed 12.5 converts, while 12.4 leaves data
                        // unchanged.
                        if (data.NewBsVal == azfyBsfValOut2)
                        {
                            data.NewData = oldData;
                            // Code 45 sends the next call back to the first branch, with azfy_Gl
                            // as the old data and the earlier old record as the new data.
                            data.ObjExLb = 45;
                            data.OldBsVal = azfyBsfValOut;
                            data.NewBsVal = azfyBsfValOut2;
                            System.Collections.Generic.List<UnReDataEx> restoreList = new System.Collections.Generic.List<UnReDataEx>();
                            restoreList.Add(new UnReDataEx
                            {
                                ObjExLb = 45,
                                OldData = azfy_Gl,
                                NewData = oldData,
                                OperationLb = 0
                            });
                            data.listBegin = restoreList;
                            // This is the same reset of successful GcLf messages as in the code 45
                            // branch.
                            System.Collections.Generic.List<ExpandModel> list2 = CommonMethods.ClassViewModel.ListExMsg.Where((ExpandModel o) => o.BtnId == ProjectCommon.BtnId_GcLf && o.ResultCode == ProjectResultCode.Success).ToList();
                            if (list2.Any())
                            {
                                lock (CommonMethods.ClassViewModel.ListExMsgLock)
                                {
                                    list2.ForEach(delegate (ExpandModel o)
                                    {
                                        o.ResultCode = ProjectResultCode.None;
                                    });
                                }
                            }
                        }
                    }
                    return flag;
                }
                catch (Exception ex)
                {
                    // Any exception is logged and reported as a failed step rather than
                    // propagated.
                    CommonMethods.WriteLog(ex);
                    return false;
                }
            }
            // Only the code 45 branch reaches this line, and it reports success unconditionally.
            return true;
        }
    }
}
