/*
 * Holds five on/off switches, each tagged with a BHMC attribute that names a string key. Every
 * switch defaults to true, so all start enabled until something sets them false.
 */
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public class FlagSettings : ModelBase
    {
        [BHMC("XGDJ")]
        public bool IsXgdjEnabled { get; set; } = true;

        [BHMC("TBXG")]
        public bool IsTbxgEnabled { get; set; } = true;

        [BHMC("ZcDeMc")]
        public bool IsZcDeMcEnabled { get; set; } = true;

        [BHMC("cboEditMcForZgcl")]
        public bool IsEditMcForZgclEnabled { get; set; } = true;


        /// <summary>
        /// 第一次导入材料，材料名称能否编辑
        /// </summary>
        [BHMC("DyClIsCanEdit")]
        public bool DyClIsCanEdit { get; set; } = true;

    }
}
