/*
 * Refreshes a project's signature-ratio list (ListQfb). It reads a percentage setting, filters the
 * client's QuoteGroup rows by it, may add one named row, and finally prunes entries unknown to the
 * client.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.Provice.ZenbeNo.Core.CoreFunctions
{
    /// <summary>
    /// 湖南的
    /// </summary>
    public class JjcxFunctions_Hun: JjcxFunctions
    {
        public override void AddQfbl(GcInquiryList JjcxCurrent, ZaoJia_Property dwgc)
        {
            //修改签章百分比
            JjcxCurrent.emqfzdbfb = Common.CoreConstant.GetCommoncontrolManagement(dwgc.PROJECT_CODE, Common.CategoryCode.extbidder).zdbfb;
            // A null or 0 setting keeps every row. A value of 5 keeps only rows whose FLOAT_RATIO
            // is 5.
            var emqfzdbfb = JjcxCurrent.emqfzdbfb;
            List<QuoteGroup> qfblbList = Common.CommFunction.Client.ExportSignatureRatio();
            var QfblbListCopy = (from var in qfblbList
                                 where emqfzdbfb == null || emqfzdbfb == 0 || var.FLOAT_RATIO == emqfzdbfb
                                 select var).ToList<QuoteGroup>();
            // The row is added only when no entry's TBJZG_CODE matches the tender code. If no
            // filtered row has that KEY_NAME, nothing is added.
            if (!JjcxCurrent.ListQfb.Select(x => x.TBJZG_CODE).Contains(dwgc.TENDER_CODE))
            {
                QuoteGroup quoteGroup = (from var in QfblbListCopy
                                         where var.KEY_NAME == "招标代理机构印鉴".Replace(" ", "")
                                         select var).FirstOrDefault();
                if (quoteGroup != null)
                    JjcxCurrent.ListQfb.Add(quoteGroup);
            }
            // Pruning checks the unfiltered list, not QfblbListCopy. It assigns a new collection,
            // so holders of the old instance see no later changes.
            JjcxCurrent.ListQfb = new System.Collections.ObjectModel.ObservableCollection<QuoteGroup>(JjcxCurrent.ListQfb.Where(x => qfblbList.Exists(y => y.KEY_NAME == x.KEY_NAME)).ToList());
        }
    }
}
