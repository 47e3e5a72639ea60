/*
 * Part of the control-price result control: it releases designer components on disposal and, when
 * checking is enabled, colours the grid cells in columns 4 to 6 red for each row whose column 4
 * value exceeds its column 5 value.
 */
using DSkin.Controls;
using Alvorio.ZTB.QingBiao.InterfaceModel;
using TalreNex.Controls;
using TorveRex.Common.Entity.ZTBDataStructure.KZJResult;
using TorveRex.Common.Model;
using TorveRex.Common.Model.CommonMethod;
using TorveRex.Common.Model.KZJResult;
using TorveRex.PlugIn.PlugInModel;
using TorveRex.Pro.ProForm;
using Alvorio.QB.InterfaceModel.WebApi.Result;
using TorveRex.Pro.UCPersonControl;
using log4net;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.InterfaceModel.Data;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 控制价结果编制UC，该UC控制整块招标控制价编制功能
    /// </summary>
    public partial class CtrKZJResult : DSkinUserControl
    {
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no designer components were created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public virtual void ChangeDataColor()
        {
            // Highlighting applies only when ShowKZJCheckItem returns true.
            if (!ShowKZJCheckItem())
            {
                return;
            }
            foreach (DSkinGridListRow gridTBDJRow in gridTBDJ.Rows)
            {
                if (Convert.ToDouble(gridTBDJRow.Cells[4].Value) - Convert.ToDouble(gridTBDJRow.Cells[5].Value) > 0)
                {
                    // Cells without a hosted child control are skipped.
                    if (gridTBDJRow.Cells[4].CellControl.Controls.Count > 0)
                    {
                        gridTBDJRow.Cells[4].CellControl.Controls[0].ForeColor = Color.Red;
                    }
                    if (gridTBDJRow.Cells[5].CellControl.Controls.Count > 0)
                    {
                        gridTBDJRow.Cells[5].CellControl.Controls[0].ForeColor = Color.Red;
                    }
                    if (gridTBDJRow.Cells[6].CellControl.Controls.Count > 0)
                    {
                        gridTBDJRow.Cells[6].CellControl.Controls[0].ForeColor = Color.Red;
                    }
                }
            }
        }
    }
}
