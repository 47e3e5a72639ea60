/*
 * Customises the bid information confirmation dialog for certain template codes. For one template,
 * loading skips the dialog entirely by returning OK at once. CompareTBBJ either passes without a
 * check, defers to the base check, or, for one template quoted as a total price, does a price
 * comparison. That comparison sums the itemized price JSON saved with the form and checks the sum
 * against the confirmed bid total in KBYLB. A mismatch or a missing JSON file is reported in a
 * message box and makes the check return false.
 */
using Alvorio.CommonLib;
using Alvorio.CtlSkin.Controls;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Data;
using TorveRex.Data.Oracle;
using TorveRex.UI.GenBiaoShu;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.SelriRex
{
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// For the matching template the base load never runs. Setting DialogResult on a form shown
        /// with ShowDialog closes it, so the caller gets OK without any user input.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGJNQYCGZGYSTYFB")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            base.BiaoShuInfoConfirm_Load(sender, e);
        }
        /// <summary>
        /// Returns true when the totals agree or no check applies, and false only after a message
        /// has been shown.
        /// </summary>
        public override bool CompareTBBJ()
        {
            // This template is accepted without comparing anything.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGJNQYCGTYFB")
            {
                return true;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGJNCGTYFB_FZ")
            {
                // Without a DisplayType '72' form, or when the quote type is not a total price,
                // there is nothing to compare and the check passes.
                if (TBContext.ProjectFileInfo.ExecuteToInt("Select count(*) From TBFileForm Where DisplayType = '72'") > 0)
                {
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("中节能报价类型") == "总价")
                    {
                        string fileCatalog = TBContext.ProjectFileInfo.ExecuteToString("Select FileCatalog From TBFileForm Where DisplayType = '72'");
                        string fileName = TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where DisplayType = '72'");
                        // TemplateSavaPath is joined to the catalog with no separator in between,
                        // so it has to end with one for this path to resolve.
                        string filePath = TBContext.TemplateSavaPath + fileCatalog + @"\fxbj.json";
                        if (File.Exists(filePath))
                        {
                            string strPdfMsg = "";
                            // The JSON is read back as a table whose value column holds each
                            // item's price.
                            DataTable dt = JSONHelper.DeserializeObject<DataTable>(File.ReadAllText(filePath));
                            string tbzj = "";
                            decimal totalPrice = 0M;
                            // Every row's value is added up; for values 120.5 and 79.5 the decimal
                            // sum is 200.0, and that text is what the message shows for the JSON
                            // side.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                totalPrice += Convert.ToDecimal(dt.Rows[i]["value"]);
                            }

                            // The sum and the confirmed value are compared as numbers, so "100" and
                            // "100.00" count as equal.
                            tbzj = totalPrice.ToString();

                            string tbzj2 = "";
                            string key2 = "";
                            // Only the first row marked Tbzj is used; with no such row tbzj2 stays
                            // empty and the check fails.
                            foreach (DataRowView item in this.KBYLB.DefaultView)
                            {
                                if (item["AttributeBeiZhu"].ToString() == "Tbzj")
                                {
                                    tbzj2 = item["value"].ToString();
                                    key2 = item["Key"].ToString();
                                    break;
                                }
                            }
                            decimal tbzj2Value;
                            // A confirmed value that does not parse as a number fails the same way
                            // as an unequal one, and the message names the KBYLB key, the
                            // confirmed value and the JSON total.
                            if (!decimal.TryParse(tbzj2, out tbzj2Value) || tbzj2Value != totalPrice)
                            {
                                strPdfMsg += key2 + "与" + fileName + "中的不一致\r\n";
                                strPdfMsg += "标书信息确认：" + tbzj2 + "\r\n";
                                strPdfMsg += fileName + "：" + tbzj + "\r\n";
                            }
                            if (!string.IsNullOrEmpty(strPdfMsg))
                            {
                                MsgBoxA.ShowInformation(strPdfMsg);
                                return false;
                            }
                            return true;
                        }
                        // Reached only when fxbj.json is missing: the form row exists but its
                        // saved price data does not, so the user is asked to rebuild that node.
                        MsgBoxA.ShowInformation("【" + fileName + "】节点存在问题，请尝试重新制作！\r\n");
                        return false;
                    }
                    return true;
                }
                return true;
            }
            // Every other template code uses the inherited comparison.
            return base.CompareTBBJ();
        }
    }
}
