/*
 * Recomputes the Hj column of the fg_Tfxs grid from each row's RgMcl, Xs and TrmSd cells and the
 * TfTxtTrmsd input. This runs whenever any of four numeric inputs in the first group changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.Tsfzs
{
    /// <summary>
    /// Tsfzs.xaml 的交互逻辑
    /// </summary>
    public partial class TsfzsView: Window
    {
        private bool isClose = false;//窗体是否已关闭

        public TsfzsView()
        {
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            isClose = true;
        }

        #region 土方比例正算
        /// <summary>
        /// 每行数据录入完后，重新计算合价
        /// </summary>
        private void CalcFgTfHj()
        {
            // Nothing is recomputed while Gb_TfxsZs is hidden or collapsed, so edits made then
            // show up only after a later change made while it is visible.
            if (Gb_TfxsZs.Visibility != Visibility.Visible)
                return;
            int rowCount = fg_Tfxs.Rows.Count;
            // Row 0 of fg_Tfxs is skipped; cells are read by column name through the grid indexer.
            for (int i = 1; i < rowCount; i++)
            {
                // Rows whose TrmSd fails Utilities.IsDecimal keep their previous Hj.
                if (Utilities.IsDecimal(fg_Tfxs[i, "TrmSd"], "定额厚度列"))
                {
                    // Hj = RgMcl × 1000 × Xs × TfTxtTrmsd / TrmSd, so RgMcl 0.5, Xs 2, TfTxtTrmsd
                    // 30 and TrmSd 20 give 1500. A zero TrmSd or Xs sets Hj to 0, which also keeps
                    // the divisor off zero.
                    if (fg_Tfxs[i, "TrmSd"].ValObjToDouble() != 0 && fg_Tfxs[i, "Xs"].ValObjToDouble() != 0)
                        fg_Tfxs[i, "Hj"] = fg_Tfxs[i, "RgMcl"].ValObjToDouble() * 1000 * fg_Tfxs[i, "Xs"].ValObjToDouble()*TfTxtTrmsd.Value/fg_Tfxs[i, "TrmSd"].ValObjToDouble();
                    else
                        fg_Tfxs[i, "Hj"] = 0;
                }
            }
        }


        /// <summary>
        /// 土方比例窗体编辑定额厚度，计算
        /// </summary>
        private void TfTxtTrmsd_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            // Each of the four handlers reruns the whole grid from the current control and cell
            // values; the event arguments are not read.
            CalcFgTfHj();
        }
        /// <summary>
        /// 土方比例窗体编辑点else系数，计算
        /// </summary>
        private void TfTxtXf_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgTfHj();
        }
        /// <summary>
        /// 土方比例窗体编辑换算系数，计算
        /// </summary>
        private void TfTxtHs_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgTfHj();
        }
        /// <summary>
        /// 土方比例窗体编辑石塘高度，计算
        /// </summary>
        private void TfTxtSt_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgTfHj();
        }
        #endregion
        #region 石方比例正算
        /// <summary>
        /// 石方比例窗体编辑类别，计算
        /// </summary>
        private void Cbo_SfLb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// 每行数据录入完后，重新计算合价
        /// </summary>
        private void CalcFgSfHj()
        { }
        /// <summary>
        /// 石方比例窗体编辑定额厚度，计算
        /// </summary>
        private void TxtTrmsd_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgSfHj();
        }
        /// <summary>
        /// 石方比例窗体编辑点else系数，计算
        /// </summary>
        private void TxtXf_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgSfHj();
        }
        /// <summary>
        /// 石方比例窗体编辑石塘高度，计算
        /// </summary>
        private void TxtSt_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgSfHj();
        }
        /// <summary>
        /// 石方比例窗体编辑碾方，计算
        /// </summary>
        private void TxtMf_ValueChanged(object sender, ActiproSoftware.Windows.PropertyChangedRoutedEventArgs<double?> e)
        {
            CalcFgSfHj();
        }

        #endregion
    }
}
