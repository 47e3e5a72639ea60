/*
 * Row predicates for two result lists, each keeping a row when the current text of its search box
 * appears in any of several string fields. Rate rows (RcjDj) are checked against txtRCJKey, and
 * bid price rows (TbDj) against txtTBDJKey. Null fields are skipped, and the first field that
 * matches returns true. The match uses string.Contains, which is ordinal and case-sensitive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
    public partial class CtrKZJResult : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Reads txtRCJKey.Text on every call, so the result follows whatever is in the box when
        /// filtering runs. For example, the key "12" keeps a row whose ShowLaborUnitPrice is
        /// "12.50" even when its names do not match, while "A" will not match "a". An empty key
        /// keeps any row that has at least one non-null checked field, because Contains("") is
        /// true.
        /// </summary>
        bool RcjDjFilter(Alvorio.QB.QingBiaoModel.QingBiao_Data_KzjBj_RcjDj a) { if (a.DanWeiGCName != null && a.DanWeiGCName.Contains(txtRCJKey.Text)) { return true; } if (a.QingDanName != null && a.QingDanName.Contains(txtRCJKey.Text)) { return true; } if (a.QingDanNO != null && a.QingDanNO.Contains(txtRCJKey.Text)) { return true; } if (a.ShowLaborUnitPrice != null && a.ShowLaborUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowMachineUnitPrice != null && a.ShowMachineUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowMaterialUnitPrice != null && a.ShowMaterialUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowOverheadUnitPrice != null && a.ShowOverheadUnitPrice.Contains(txtRCJKey.Text)) { return true; } return a.XiangMuTZ != null && a.XiangMuTZ.Contains(txtRCJKey.Text); }
        /// <summary>
        /// Checks the same eight fields, in the same order, against the same box as RcjDjFilter, so
        /// both return the same answer for any row.
        /// </summary>
        bool RcjDjFilter2(Alvorio.QB.QingBiaoModel.QingBiao_Data_KzjBj_RcjDj a) { if (a.DanWeiGCName != null && a.DanWeiGCName.Contains(txtRCJKey.Text)) { return true; } if (a.QingDanName != null && a.QingDanName.Contains(txtRCJKey.Text)) { return true; } if (a.QingDanNO != null && a.QingDanNO.Contains(txtRCJKey.Text)) { return true; } if (a.ShowLaborUnitPrice != null && a.ShowLaborUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowMachineUnitPrice != null && a.ShowMachineUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowMaterialUnitPrice != null && a.ShowMaterialUnitPrice.Contains(txtRCJKey.Text)) { return true; } if (a.ShowOverheadUnitPrice != null && a.ShowOverheadUnitPrice.Contains(txtRCJKey.Text)) { return true; } return a.XiangMuTZ != null && a.XiangMuTZ.Contains(txtRCJKey.Text); }
        /// <summary>
        /// Matches the name, number, feature text, unit name, unit and total price strings and the
        /// percentage text against txtTBDJKey. The price and percentage fields are compared as
        /// display strings, so "3.5" finds "13.50" but not "3.50%" written as "3,5".
        /// </summary>
        bool TbDjFilter(Alvorio.QB.QingBiaoModel.QingBiao_Data_KzjBj_TbDj a) { if (a.QingDanName != null && a.QingDanName.Contains(txtTBDJKey.Text)) { return true; } if (a.QingDanNO != null && a.QingDanNO.Contains(txtTBDJKey.Text)) { return true; } if (a.XiangMuTZ != null && a.XiangMuTZ.Contains(txtTBDJKey.Text)) { return true; } if (a.DanWeiGCName != null && a.DanWeiGCName.Contains(txtTBDJKey.Text)) { return true; } if (a.ZongHeUnitPrice != null && a.ZongHeUnitPrice.Contains(txtTBDJKey.Text)) { return true; } if (a.ZongHeTotalPrice != null && a.ZongHeTotalPrice.Contains(txtTBDJKey.Text)) { return true; } return a.ShowUnitPercent != null && a.ShowUnitPercent.Contains(txtTBDJKey.Text); }
        /// <summary>
        /// Same fields, order and search box as TbDjFilter.
        /// </summary>
        bool TbDjFilter2(Alvorio.QB.QingBiaoModel.QingBiao_Data_KzjBj_TbDj a) { if (a.QingDanName != null && a.QingDanName.Contains(txtTBDJKey.Text)) { return true; } if (a.QingDanNO != null && a.QingDanNO.Contains(txtTBDJKey.Text)) { return true; } if (a.XiangMuTZ != null && a.XiangMuTZ.Contains(txtTBDJKey.Text)) { return true; } if (a.DanWeiGCName != null && a.DanWeiGCName.Contains(txtTBDJKey.Text)) { return true; } if (a.ZongHeUnitPrice != null && a.ZongHeUnitPrice.Contains(txtTBDJKey.Text)) { return true; } if (a.ZongHeTotalPrice != null && a.ZongHeTotalPrice.Contains(txtTBDJKey.Text)) { return true; } return a.ShowUnitPercent != null && a.ShowUnitPercent.Contains(txtTBDJKey.Text); }
    }
}
