// Written for TorveRex.Bizlogic: the economic check of the bid self-check (the title tagged
// CheckBSClassTag.EconCheck): the bill check of 009's engine (QingBiaoCommonHelper.QBPrepareByTBTool)
// run on the tender's and the bid's bills, its check points being those the area shows
// (GlobalQingBiao.gSet.showDQCheckInfo, items of the bill: ItemFrom "QD"), each keyed by its table.
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.QB.QingBiaoModel;

namespace TorveRex.Bizlogic.CheckBS
{
    [CheckBS("EconCheck")]
    public class EconCheckClass : CheckBSBase
    {
        static IEnumerable<QingBiao_Set_DQCheckInfoMx> CheckPoints()
        {
            return (GlobalQingBiao.gSet.showDQCheckInfo ?? new List<QingBiao_Set_DQCheckInfoMx>())
                .Where(s => s.IsVisibility && s.ItemFrom == "QD");
        }

        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            foreach (QingBiao_Set_DQCheckInfoMx item in CheckPoints())
            {
                list[item.Table] = item.Mc;
            }
            return list;
        }

        /// <summary>Runs the bill check of the tender's bill against the bid's; false when it fails.</summary>
        public override bool DoCheck(CheckParams checkParams)
        {
            try
            {
                if (checkDoProcess != null)
                {
                    checkDoProcess(CheckBSClassTag.EconCheck, "正在进行清单审核...", 30);
                }
                Helper.QingBiaoCommonHelper.GetShowQBCheckPoint(checkParams.DQInfo);
                ReturnInfo info = Alvorio.QB.QingBiaoHelper.QingBiaoCommonHelper.QBPrepareByTBTool(checkParams.ZBQDXML, checkParams.TBQDXML, checkParams.BDQDXML, checkParams.DQInfo, null, null, null, checkParams.XMType);
                GlobalQingBiao.gPro.IsEcoCheck = info.isSuccess;
                return info.isSuccess;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("EconCheckClass->DoCheck", ex);
                return false;
            }
        }

        /// <summary>Each check point: 1 when the bill check found nothing under it, else 0.</summary>
        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            foreach (QingBiao_Set_DQCheckInfoMx item in CheckPoints())
            {
                result[item.Table] = Alvorio.QB.QingBiaoHelper.QingBiaoCommonHelper.getCheckItemResultCnt(item.Table) == 0 ? 1 : 0;
            }
            return result;
        }
    }
}
