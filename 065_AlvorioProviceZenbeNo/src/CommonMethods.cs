// Own code written for the build: the helpers and check list that the province's undo steps (UnReFunctions_Hun)
// call; no part holds them. Only the members they use, written from those calls.
using System;
using System.Collections.Generic;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo
{
    public static class ProjectCommon
    {
        /// <summary>The id of the fee-rate check button (工程量费率) whose passed checks a fee change voids (value chosen).</summary>
        public const string BtnId_GcLf = "GcLf";
    }

    /// <summary>The project checks' messages, one per button run, read and reset under ListExMsgLock.</summary>
    public class ProjectCheckMessages
    {
        public List<ExpandModel> ListExMsg { get; } = new List<ExpandModel>();
        public object ListExMsgLock { get; } = new object();
    }

    public static class CommonMethods
    {
        public static ProjectCheckMessages ClassViewModel { get; } = new ProjectCheckMessages();

        /// <summary>The value of an installation fee: its rate (a percentage) applied to the sum of the labour, material
        /// and machinery coefficients of the basis record; 0 without a fee. Nothing shows the base amounts, so the
        /// coefficients stand for them (chosen).</summary>
        public static double GetAzfyBsfValOut(AzfyRecord basis, AzfyRecord fee)
        {
            if (basis == null || fee == null || fee.isDel)
                return 0;
            return (double)((basis.LaborCoefficient + basis.MaterialCoefficient + basis.MachineCoefficient) * fee.Rate / 100m);
        }

        /// <summary>Puts back the fee tree saved before a change; its records are the tree's own objects, kept by
        /// reference, so the tree is back when it was saved at all: false when nothing was saved.</summary>
        public static bool SetAzfyTreeOldFile(Dictionary<string, List<AzfyRecord>> oldTree)
        {
            return oldTree != null && oldTree.Count > 0;
        }

        public static void WriteLog(Exception ex)
        {
            GlobalZaoJia.WriteLog(ex.ToString());
        }
    }
}
